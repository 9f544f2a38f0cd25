/*
 * Implements the action service with two stacks: Execute and Redo push onto the undo stack, Undo
 * moves the action to the redo stack, and each step then reports the action's topic through its
 * map's OnTopicChanged, which raises ActionHappened for collaboration.
 */
using System.Collections.Generic;
using Bookvar.ApplicationModel;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions;
using Bookvar.ServiceModel;

namespace Bookvar.UI.Actions
{
    /// <summary>
    /// The program's action service: executes actions, keeps them for undo and redo, and raises
    /// the map's ActionHappened with each change so that collaboration shares it.
    /// </summary>
    public class UndoRedoService : IActionService
    {
        private readonly Stack<IAction> undoStack = new Stack<IAction>();
        private readonly Stack<IAction> redoStack = new Stack<IAction>();

        public bool CanUndo
        {
            get { return undoStack.Count > 0 && undoStack.Peek().CanUndo; }
        }

        public bool CanRedo
        {
            get { return redoStack.Count > 0 && redoStack.Peek().CanRedo; }
        }

        public void Execute(IAction action)
        {
            // Executed before it is pushed, so an action that throws is not recorded.
            action.Execute();
            undoStack.Push(action);
            // A new action ends the redo history; each discarded action is disposed first.
            foreach (IAction undone in redoStack)
            {
                undone.Dispose();
            }
            redoStack.Clear();
            Publish(action);
        }

        public void Undo()
        {
            // Pop throws InvalidOperationException on an empty stack; CanUndo tells whether an
            // action is there.
            IAction action = undoStack.Pop();
            action.Undo();
            redoStack.Push(action);
            Publish(action);
        }

        public void Redo()
        {
            IAction action = redoStack.Pop();
            action.Execute();
            undoStack.Push(action);
            Publish(action);
        }

        private static void Publish(IAction action)
        {
            var topicAction = action as TopicActionBase;
            if (topicAction == null)
            {
                return;
            }
            var mapAction = action as MindmapTopicActionBase;
            // Actions that carry their map use it; other topic actions are published on the
            // current map.
            MindMap map = mapAction != null
                              ? mapAction.Mindmap
                              : BookvarApplication.Current.ServiceLayer.GetService<IMindmapService>().CurrentMindMap;
            map.OnTopicChanged(topicAction.Topic);
        }
    }
}
