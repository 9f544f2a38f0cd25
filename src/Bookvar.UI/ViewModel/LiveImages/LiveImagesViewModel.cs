/*
 * Registers a command on the live-images view model under BookvarCommands.AddImage. When the
 * command runs, it turns its LiveImageInfo parameter into an AddWebImageAction and executes that
 * action through ActionService.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Bookvar.ObjectModel.Actions;
using Bookvar.UI.Actions;
using Bookvar.UI.Adorners;
using Bookvar.UI.Commands;
using Bookvar.UI.Converters;
using Bookvar.UI.DragDrop;

namespace Bookvar.UI.ViewModel.LiveImages
{
    public class LiveImagesViewModel: ViewModelBase
    {
        private class AddLiveImageCommand : CommandModel
        {

            public AddLiveImageCommand()
                : base(BookvarCommands.AddImage)
            {
            }
            protected internal override void OnExecute(object sender, ExecutedRoutedEventArgs e)
            {
                // The command parameter must be a LiveImageInfo; a parameter of any other type
                // makes this cast throw.
                LiveImageInfo info = (LiveImageInfo)e.Parameter;
                AddWebImageAction action = new AddWebImageAction(info.ImageInfo, info.ImageSize, info.ThumbnailSource);

                ActionService.Execute(action);
            }

            protected internal override void OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
            {
                // The command is always enabled, and marking the event handled stops it from
                // routing to other CanExecute handlers.
                e.CanExecute = true;
                e.Handled = true;

            }
        }

        protected override void InitializeCommands()
        {
            // The base commands are set up first, and this command is added alongside them.
            base.InitializeCommands();
            this.Commands.Add(new AddLiveImageCommand());

        }

    }

}
