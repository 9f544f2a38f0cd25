using System;
using System.Runtime.Serialization;

namespace Bookvar.ObjectModel.Actions.Collaboration
{
    /// <summary>
    /// A map edit: the changed topic (with its subtopics) and its position, applied by ID to
    /// the receiving side's map.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TopicChangedAction : ActionBase
    {
        public TopicChangedAction(Topic topic, TopicPosition position)
        {
            Topic = topic;
            Position = position;
        }

        [DataMember]
        public Topic Topic { get; set; }

        [DataMember]
        public TopicPosition Position { get; set; }

        /// <summary>
        /// Gets or sets the content of the pictures and attachments of the topic and its
        /// subtopics by ID, which the receiving side stores before the change is applied.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.Dictionary<Guid, byte[]> FileContents { get; set; }

        public override void Execute(IExecutionContext context)
        {
            MindMap map = context.Mindmap;
            Topic target = map.FindTopic(Topic.ID);
            if (target == null)
            {
                return;
            }
            target.Name = Topic.Name;
            target.Hyperlink = Topic.Hyperlink;
            target.Note = Topic.Note;
            Replace(target.Resources, Topic.Resources);
            Replace(target.Attachments, Topic.Attachments);
            target.SubTopics.Clear();
            foreach (Topic subTopic in Topic.SubTopics)
            {
                subTopic.Parent = target;
                target.SubTopics.Add(subTopic);
            }
            if (Position != null)
            {
                if (map.TopicPositions.Contains(target.ID))
                {
                    TopicPosition current = map.TopicPositions[target.ID];
                    current.X = Position.X;
                    current.Y = Position.Y;
                    current.IsMoved = Position.IsMoved;
                }
                else
                {
                    map.TopicPositions.Add(Position.Clone());
                }
            }
            context.HighlightTopic(target, PublisherGuid);
        }

        private static void Replace<T>(System.Collections.ObjectModel.Collection<T> target, System.Collections.ObjectModel.Collection<T> items)
        {
            target.Clear();
            foreach (T item in items)
            {
                target.Add(item);
            }
        }
    }
}
