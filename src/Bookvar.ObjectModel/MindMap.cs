using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Bookvar.ObjectModel.Actions.Collaboration;
using Bookvar.ObjectModel.Collections;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// A mind map: its main topic, floating topics and the positions of its topics.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MindMap
    {
        [DataMember(Name = "Key")]
        private Guid key;
        [DataMember(Name = "MainTopic")]
        private MainTopic mainTopic;
        [DataMember(Name = "FloatingTopics")]
        private TopicCollection floatingTopics;
        [DataMember(Name = "TopicPositions")]
        private TopicPositionCollection topicPositions;
        [NonSerialized]
        private string fileName;

        [field: NonSerialized]
        public event EventHandler<ActionEventArgs> ActionHappened;

        public MindMap()
            : this("Main Topic")
        {
        }

        public MindMap(string name)
        {
            key = Guid.NewGuid();
            mainTopic = new MainTopic(name);
        }

        public Guid Key
        {
            get { return key; }
        }

        public MainTopic MainTopic
        {
            get { return mainTopic; }
            set { mainTopic = value; }
        }

        public TopicCollection FloatingTopics
        {
            get { return floatingTopics ?? (floatingTopics = new TopicCollection()); }
            set { floatingTopics = value; }
        }

        public TopicPositionCollection TopicPositions
        {
            get { return topicPositions ?? (topicPositions = new TopicPositionCollection()); }
            set { topicPositions = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Gets or sets the content of the map's pictures and attachments by ID; it is carried
        /// only while the map is sent to a user who joins a collaboration session.
        /// </summary>
        [DataMember]
        public Dictionary<Guid, byte[]> FileContents { get; set; }

        /// <summary>
        /// Finds a topic of the map (main topic tree or floating topics) by ID; null if none.
        /// </summary>
        public Topic FindTopic(Guid topicId)
        {
            var pending = new Stack<Topic>(FloatingTopics);
            pending.Push(MainTopic);
            while (pending.Count > 0)
            {
                Topic topic = pending.Pop();
                if (topic.ID == topicId)
                {
                    return topic;
                }
                foreach (Topic subTopic in topic.SubTopics)
                {
                    pending.Push(subTopic);
                }
            }
            return null;
        }

        /// <summary>
        /// Shares a change of a topic made outside the action service, as that service shares its
        /// own: a TopicChangedAction with the topic and its position.
        /// </summary>
        public void OnTopicChanged(Topic topic)
        {
            OnActionHappened(new TopicChangedAction(topic, TopicPositions.Contains(topic.ID) ? TopicPositions[topic.ID] : null));
        }

        /// <summary>
        /// Raises ActionHappened, which collaboration listens to.
        /// </summary>
        public void OnActionHappened(ActionBase action)
        {
            EventHandler<ActionEventArgs> handler = ActionHappened;
            if (handler != null)
            {
                handler(this, new ActionEventArgs(action));
            }
        }
    }
}
