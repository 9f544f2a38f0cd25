using System;
using System.Collections.ObjectModel;

namespace Bookvar.ObjectModel.Collections
{
    /// <summary>
    /// The subtopics of a topic, or the floating topics of a map.
    /// </summary>
    [Serializable]
    public class TopicCollection : ObservableCollection<Topic>
    {
    }
}
