using System.Windows.Input;
using Bookvar.ApplicationModel;
using Bookvar.ServiceModel;

namespace Bookvar.UI.Commands
{
    /// <summary>
    /// A command of a view model: the routed command it answers, what it does and when it can.
    /// </summary>
    public abstract class CommandModel
    {
        private readonly RoutedCommand command;

        protected CommandModel(RoutedCommand command)
        {
            this.command = command;
        }

        public RoutedCommand Command
        {
            get { return command; }
        }

        /// <summary>
        /// Gets the program's action service, which executes and undoes the actions of commands.
        /// </summary>
        protected static IActionService ActionService
        {
            get { return BookvarApplication.Current.ServiceLayer.GetService<IActionService>(); }
        }

        protected internal virtual void OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        protected internal abstract void OnExecute(object sender, ExecutedRoutedEventArgs e);
    }
}
