namespace Bookvar.Console
{
    using System.Collections.ObjectModel;
    using Bookvar.ApplicationModel;
    using Bookvar.ObjectModel;
    using Bookvar.UI;

    /// <summary>
    /// Every edit goes to the parent topic's SubTopics, so the map on screen follows and a
    /// collaboration session shares it, and to this collection's own list, which starts with the
    /// shown subtopics. Indexes are SubTopics indexes.
    /// </summary>
    public class DynamicTopicCollection : Collection<DynamicTopic>
    {
        private readonly TopicContentPresenter parent;
        private readonly MindMapPanel panel = BookvarApplication.Current.ServiceLayer.GetService<MindMapPanel>();

        public DynamicTopicCollection(TopicContentPresenter parent)
        {
            this.parent = parent;
            foreach (Topic subTopic in parent.Topic.SubTopics)
            {
                base.InsertItem(Count, new DynamicTopic(panel.FindTopicContentPresenter(subTopic.ID)));
            }
        }

        protected override void ClearItems()
        {
            this.parent.Topic.SubTopics.Clear();
            base.ClearItems();
            this.panel.Mindmap.OnTopicChanged(this.parent.Topic);
        }

        protected override void InsertItem(int index, DynamicTopic item)
        {
            // The topic goes to SubTopics, the wrapper to this list.
            item.Topic.Parent = this.parent.Topic;
            this.parent.Topic.SubTopics.Insert(index, item.Topic);
            base.InsertItem(index, item);
            this.panel.Mindmap.OnTopicChanged(this.parent.Topic);
        }

        protected override void RemoveItem(int index)
        {
            this.parent.Topic.SubTopics.RemoveAt(index);
            base.RemoveItem(index);
            this.panel.Mindmap.OnTopicChanged(this.parent.Topic);
        }

        protected override void SetItem(int index, DynamicTopic item)
        {
            item.Topic.Parent = this.parent.Topic;
            this.parent.Topic.SubTopics[index] = item.Topic;
            base.SetItem(index, item);
            this.panel.Mindmap.OnTopicChanged(this.parent.Topic);
        }
    }
}
