using System;
using System.Collections.ObjectModel;

namespace Bookvar.ObjectModel.Collections
{
    /// <summary>
    /// The open mind maps.
    /// </summary>
    [Serializable]
    public class MindmapCollection : ObservableCollection<MindMap>
    {
    }
}
