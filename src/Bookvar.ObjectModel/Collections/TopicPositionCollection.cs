using System;

namespace Bookvar.ObjectModel.Collections
{
    /// <summary>
    /// The positions of a map's topics, indexed by topic ID.
    /// </summary>
    [Serializable]
    public class TopicPositionCollection : ObservableKeyedCollection<Guid, TopicPosition>
    {
        protected override Guid GetKeyForItem(TopicPosition item)
        {
            return item.TopicID;
        }
    }
}
