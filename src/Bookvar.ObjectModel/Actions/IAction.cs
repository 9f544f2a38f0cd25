using System;

namespace Bookvar.ObjectModel.Actions
{
    /// <summary>
    /// Defines methods for actions
    /// </summary>
    public interface IAction : IDisposable
    {
        /// <summary>
        /// Executes this action.
        /// </summary>
        void Execute();
        /// <summary>
        /// Reverts the result of this action
        /// </summary>
        void Undo();
        /// <summary>
        /// Gets a value indicating whether an action can be undone.
        /// </summary>
        /// <value><c>true</c> if action can be undone; otherwise, <c>false</c>.</value>
        bool CanUndo { get; }
        /// <summary>
        /// Gets a value indicating whether an action can be redone.
        /// </summary>
        /// <value><c>true</c> if action can be redone; otherwise, <c>false</c>.</value>
        bool CanRedo { get; }
    }
}
