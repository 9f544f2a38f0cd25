using System;

namespace Bookvar.ObjectModel.Actions
{
    /// <summary>
    /// Base class of the undoable actions on a topic; it tracks the action's state so that the
    /// action service knows whether it can be undone or redone.
    /// </summary>
    public abstract class TopicActionBase : IAction
    {
        private readonly Topic topic;
        private ActionState state = ActionState.New;

        protected TopicActionBase(Topic topic)
        {
            if (topic == null) throw new ArgumentNullException("topic");
            this.topic = topic;
        }

        public Topic Topic
        {
            get { return topic; }
        }

        public ActionState State
        {
            get { return state; }
        }

        public virtual bool CanUndo
        {
            get { return state == ActionState.Executed; }
        }

        public virtual bool CanRedo
        {
            get { return state == ActionState.Undone; }
        }

        public virtual void Execute()
        {
            state = ActionState.Executed;
        }

        public virtual void Undo()
        {
            state = ActionState.Undone;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases what a derived action holds; the base holds nothing to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            state = ActionState.New;
        }
    }
}
