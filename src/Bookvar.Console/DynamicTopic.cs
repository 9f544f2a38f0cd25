namespace Bookvar.Console
{
    using Bookvar.ObjectModel;
    using Bookvar.UI;

    /// <summary>
    /// A topic as scripts see it: its model, its name, and its subtopics as a collection whose
    /// edits change the map. A new DynamicTopic(name) is a new topic to add.
    /// </summary>
    public class DynamicTopic
    {
        private readonly TopicContentPresenter presenter;
        private readonly Topic topic;

        public DynamicTopic(TopicContentPresenter presenter)
        {
            this.presenter = presenter;
            topic = presenter.Topic;
        }

        public DynamicTopic(string name)
        {
            topic = new Topic(name);
        }

        public Topic Topic
        {
            get { return topic; }
        }

        public string Name
        {
            get { return topic.Name; }
            set { topic.Name = value; }
        }

        /// <summary>
        /// Gets the subtopics for editing; a topic not on the map yet has none to edit.
        /// </summary>
        public DynamicTopicCollection SubTopics
        {
            get { return presenter != null ? new DynamicTopicCollection(presenter) : null; }
        }

        /// <summary>
        /// Two wrappers of one topic are equal, so a subtopic read from one SubTopics can be
        /// removed through another.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as DynamicTopic;
            return other != null && other.topic == topic;
        }

        public override int GetHashCode()
        {
            return topic.GetHashCode();
        }

        public override string ToString()
        {
            return topic.Name;
        }
    }
}
