/*
 * Base for view models: a command list built on first use, change notification through
 * SetFieldValue, and a helper that turns the commands into command and input bindings on an
 * element. Derived models add commands by overriding InitializeCommands and calling the base
 * first, which puts undo and redo at the head of every list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Bookvar.UI.Commands;

namespace Bookvar.UI.ViewModel
{
    /// <summary>
    /// A view model: its commands, bound to a window with AddCommandAndInputBindings, and change
    /// notification for its properties. Every view model answers undo and redo.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        private List<CommandModel> commands;

        public event PropertyChangedEventHandler PropertyChanged;

        public IList<CommandModel> Commands
        {
            get
            {
                // The list is assigned before InitializeCommands runs, so overrides that read
                // Commands get this list instead of starting the build again.
                if (commands == null)
                {
                    commands = new List<CommandModel>();
                    InitializeCommands();
                }
                return commands;
            }
        }

        protected virtual void InitializeCommands()
        {
            Commands.Add(new ActionHistoryCommand(ApplicationCommands.Undo, true));
            Commands.Add(new ActionHistoryCommand(ApplicationCommands.Redo, false));
        }

        protected void SetFieldValue<T>(string propertyName, ref T field, T value)
        {
            // An equal value changes nothing and raises no PropertyChanged; the default comparer
            // uses Equals, so for reference types it depends on how they define equality.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                // The handler is copied first so an unsubscribe on another thread can't leave it
                // null between the check and the call.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// Binds the view model's commands, and their key gestures, to the element.
        /// </summary>
        public static void AddCommandAndInputBindings(UIElement element, ViewModelBase viewModel)
        {
            // Reading Commands here builds the list if this is its first use.
            foreach (CommandModel model in viewModel.Commands)
            {
                element.CommandBindings.Add(new CommandBinding(model.Command, model.OnExecute, model.OnCanExecute));
                // Each key gesture of the command becomes its own InputBinding, so the keys work
                // on this element too.
                foreach (InputGesture gesture in model.Command.InputGestures)
                {
                    element.InputBindings.Add(new InputBinding(model.Command, gesture));
                }
            }
        }

        /// <summary>
        /// Undo or redo through the action service.
        /// </summary>
        private sealed class ActionHistoryCommand : CommandModel
        {
            /// <summary>
            /// True for undo, false for redo.
            /// </summary>
            private readonly bool undo;

            public ActionHistoryCommand(RoutedCommand command, bool undo)
                : base(command)
            {
                this.undo = undo;
            }

            protected internal override void OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
            {
                // With no action service the command is disabled, which also keeps OnExecute from
                // running against a null service.
                e.CanExecute = ActionService != null && (undo ? ActionService.CanUndo : ActionService.CanRedo);
            }

            protected internal override void OnExecute(object sender, ExecutedRoutedEventArgs e)
            {
                if (undo)
                {
                    ActionService.Undo();
                }
                else
                {
                    ActionService.Redo();
                }
            }
        }
    }
}
