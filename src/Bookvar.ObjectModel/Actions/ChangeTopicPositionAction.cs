namespace Bookvar.ObjectModel.Actions
{
    /// <summary>
    /// Describes the action which is invoked when the user moves a topic in the MapCanvas.
    /// </summary>
    public class ChangeTopicPositionAction : MindmapTopicActionBase
    {
        /// <summary>
        /// The old position is a clone taken at construction, so later edits to the live
        /// TopicPosition do not change what Undo restores.
        /// </summary>
        readonly TopicPosition oldPosition;
        readonly TopicPosition newPosition;
        /// <summary>
        /// Gets the new position of the topic.
        /// </summary>
        /// <value>The new position.</value>
        public TopicPosition NewPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ChangeTopicPositionAction"/>.
        /// </summary>
        /// <param name="topic">The topic of which the position has been changed.</param>
        /// <param name="newPosition">The new position of the topic.</param>
        /// <param name="mindmap">The mindmap which contains the topic.</param>
        public ChangeTopicPositionAction(Topic topic, TopicPosition newPosition, MindMap mindmap)
            : base(topic, mindmap)
        {
            // The NewPosition property is set here but Execute reads the readonly newPosition
            // field, so assigning NewPosition after construction does not change what Execute
            // applies.
            NewPosition = newPosition;

            // The topic's ID must already be in TopicPositions when the action is created, or the
            // indexer lookup fails before any move is recorded.
            oldPosition = mindmap.TopicPositions[topic.ID].Clone();
            // This keeps the caller's instance rather than a clone, so later changes to that
            // object show up in Execute.
            this.newPosition = newPosition;
        }

        /// <summary>
        /// Restores the former position of the topic.
        /// </summary>
        public override void Undo()
        {
            base.Undo();
            // The stored TopicPosition is changed in place rather than replaced, so anything
            // holding a reference to it sees the restored values.
            var topicPos = Mindmap.TopicPositions[Topic.ID];
            topicPos.X = oldPosition.X;
            topicPos.Y = oldPosition.Y;
            topicPos.IsMoved = oldPosition.IsMoved;
        }

        /// <summary>
        /// Sets the topic position to the new value.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            
            // X, Y and IsMoved are copied one at a time onto the live entry; the entry object
            // itself stays the same one.
            var topicpos = Mindmap.TopicPositions[Topic.ID];
            topicpos.X = newPosition.X;
            topicpos.Y = newPosition.Y;
            topicpos.IsMoved = newPosition.IsMoved;
        }
       
    }
}
