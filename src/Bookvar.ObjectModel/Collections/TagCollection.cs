using System;
using System.Collections.ObjectModel;

namespace Bookvar.ObjectModel.Collections
{
    /// <summary>
    /// The tags offered by a published list.
    /// </summary>
    [Serializable]
    public class TagCollection : ObservableCollection<string>
    {
    }
}
