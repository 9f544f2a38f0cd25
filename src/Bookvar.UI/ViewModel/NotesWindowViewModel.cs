/*
 * Model of the notes window, adding a SetNote command to the undo and redo every view model has.
 * SetNote hands the topic and the edited text to a ChangeNoteAction run through the action
 * service.
 */
using System.Windows.Documents;
using System.Windows.Input;
using Bookvar.ObjectModel;
using Bookvar.UI.Actions;
using Bookvar.UI.Commands;

namespace Bookvar.UI.ViewModel
{
    /// <summary>
    /// The notes window's model: SetNote takes the edited note (a TextRange) as its parameter.
    /// </summary>
    public class NotesWindowViewModel : TopicViewModelBase
    {
        public NotesWindowViewModel(Topic topic)
            : base(topic)
        {
        }

        protected override void InitializeCommands()
        {
            base.InitializeCommands();
            // The base commands are added first, so the list holds undo, redo, then SetNote.
            Commands.Add(new SetNoteCommand(this));
        }

        private sealed class SetNoteCommand : CommandModel
        {
            private readonly NotesWindowViewModel viewModel;

            public SetNoteCommand(NotesWindowViewModel viewModel)
                : base(BookvarCommands.SetNote)
            {
                this.viewModel = viewModel;
            }

            protected internal override void OnExecute(object sender, ExecutedRoutedEventArgs e)
            {
                // The parameter is cast, not tested: a parameter of any type other than TextRange
                // throws InvalidCastException, while null is passed on as null.
                ActionService.Execute(new ChangeNoteAction(viewModel.Topic, (TextRange)e.Parameter));
            }
        }
    }
}
