/*
 * Commands of the attachments window that move files between disk and a topic's attachments. Each
 * command reads the topic, the map and the selected attachment from the AttachmentsWindowViewModel
 * it is built with. Both take the disk path as the command parameter and do nothing when that path
 * is null, empty or not a string.
 */
using System.IO;
using System.Windows.Input;
using Bookvar.ApplicationModel;
using Bookvar.ObjectModel;
using Bookvar.ServiceModel;
using Bookvar.UI.Actions;
using Bookvar.UI.Commands;
using Bookvar.UI.ViewModel;

namespace Bookvar.UI.SystemObjectCommands
{
    /// <summary>
    /// Adds the file whose path is the parameter to the topic as an attachment.
    /// </summary>
    public class AddAttachmentCommand : CommandModel
    {
        /// <summary>
        /// The window's model; the command reads its topic and map at each run, not when it is
        /// built.
        /// </summary>
        private readonly AttachmentsWindowViewModel viewModel;

        public AddAttachmentCommand(AttachmentsWindowViewModel viewModel)
            : base(BookvarCommands.AddAttachment)
        {
            this.viewModel = viewModel;
        }

        protected internal override void OnExecute(object sender, ExecutedRoutedEventArgs e)
        {
            var fileName = e.Parameter as string;
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // The attachment is named by the file name alone, so a path ending in plan.pdf gives
            // an attachment named plan.pdf.
            var attachment = new Attachment(Path.GetFileName(fileName));
            // The whole file is read into memory and handed to the action together with the topic
            // and map.
            ActionService.Execute(new AddFileResourceAction(viewModel.Topic, viewModel.Mindmap, attachment, File.ReadAllBytes(fileName)));
        }
    }

    /// <summary>
    /// Saves the selected attachment to the file whose path is the parameter.
    /// </summary>
    public class SaveAttachmentAsCommand : CommandModel
    {
        private readonly AttachmentsWindowViewModel viewModel;

        public SaveAttachmentAsCommand(AttachmentsWindowViewModel viewModel)
            : base(BookvarCommands.SaveAttachmentAs)
        {
            this.viewModel = viewModel;
        }

        protected internal override void OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // With no attachment selected the command is disabled, so OnExecute can rely on
            // SelectedAttachment being set.
            e.CanExecute = viewModel.SelectedAttachment != null;
        }

        protected internal override void OnExecute(object sender, ExecutedRoutedEventArgs e)
        {
            var fileName = e.Parameter as string;
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            var persistence = BookvarApplication.Current.ServiceLayer.GetService<IPersistenceService>();
            // The content is loaded from the map's store by map key and attachment. File.Create
            // replaces any file already at the path.
            using (Stream content = persistence.LoadFileResourceFromPersistence(viewModel.Mindmap.Key, viewModel.SelectedAttachment))
            using (Stream file = File.Create(fileName))
            {
                // Both streams are closed by the using blocks once the copy ends, even when it
                // fails.
                Common.StreamUtility.CopyStream(content, file);
            }
        }
    }
}
