namespace Bookvar.Console
{
    using System.Collections.ObjectModel;
    using Bookvar.ObjectModel;
    using Bookvar.UI;

    /// <summary>
    /// Every edit goes straight to the parent topic's SubTopics instead of this collection's own
    /// list. Indexes are SubTopics indexes.
    /// </summary>
    public class DynamicTopicCollection : Collection<DynamicTopic>
    {
        private readonly TopicContentPresenter parent;

        public DynamicTopicCollection(TopicContentPresenter parent)
        {
            this.parent = parent;
        }

        protected override void ClearItems()
        {
            this.parent.Topic.SubTopics.Clear();
        }

        protected override void InsertItem(int index, DynamicTopic item)
        {
            // Only item.Topic is stored, not the wrapper itself.
            this.parent.Topic.SubTopics.Insert(index, item.Topic);
        }

        protected override void RemoveItem(int index)
        {
            this.parent.Topic.SubTopics.RemoveAt(index);
        }

        protected override void SetItem(int index, DynamicTopic item)
        {
            this.parent.Topic.SubTopics[index] = item.Topic;
        }
    }
}
