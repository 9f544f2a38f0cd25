using Bookvar.ObjectModel.Actions;

namespace Bookvar.ServiceModel
{
    /// <summary>
    /// Executes the user's actions and keeps them for undo and redo.
    /// </summary>
    public interface IActionService
    {
        bool CanUndo { get; }

        bool CanRedo { get; }

        void Execute(IAction action);

        void Undo();

        void Redo();
    }
}
