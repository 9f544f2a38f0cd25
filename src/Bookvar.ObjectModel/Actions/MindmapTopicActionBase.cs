namespace Bookvar.ObjectModel.Actions
{
    /// <summary>
    /// Base class of the actions on a topic that also change its map.
    /// </summary>
    public abstract class MindmapTopicActionBase : TopicActionBase
    {
        private readonly MindMap mindmap;

        protected MindmapTopicActionBase(Topic topic, MindMap mindmap)
            : base(topic)
        {
            this.mindmap = mindmap;
        }

        public MindMap Mindmap
        {
            get { return mindmap; }
        }
    }
}
