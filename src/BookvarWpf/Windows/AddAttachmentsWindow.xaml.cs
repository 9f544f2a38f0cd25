/*
 * Lets the user manage a topic's attachments through a view model, with file dialogs supplying
 * paths to its commands. The constructor binds the file list's items and selection to the view
 * model, so the selected attachment is shared with it. The Add and Save As click handlers store
 * the chosen path as their button's command parameter, or null when the dialog is cancelled.
 */
using System;
using System.IO;
using Bookvar.ObjectModel;
using Bookvar.UI.ViewModel;
using System.Windows;
using Bookvar.UI.SystemObjectCommands;
using System.Windows.Controls;
using System.Windows.Data;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using DialogResult = System.Windows.Forms.DialogResult;

namespace BookvarWpf.Windows
{
    public partial class AddAttachmentsWindow
    {
        #region Fields

        private readonly AttachmentsWindowViewModel viewModel;

        #endregion

        #region Constructors

        public AddAttachmentsWindow(Topic topic, MindMap mindmap)
        {
            InitializeComponent();

            viewModel = new AttachmentsWindowViewModel(mindmap, topic);
            ViewModelBase.AddCommandAndInputBindings(this, viewModel);
            
            fileList.SetBinding(ItemsControl.ItemsSourceProperty, viewModel.CreateTopicAttachmentsBinding());
            // Two-way, so picking a row sets SelectedAttachment, which Save As reads for the file
            // extension.
            fileList.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("SelectedAttachment") { Source = viewModel, Mode = BindingMode.TwoWay });
        }

        #endregion

        /// <summary>
        /// A button raises Click before running its command, so the path set here is in place when
        /// the command executes.
        /// </summary>
        private void OnAddClicked(object sender, RoutedEventArgs e)
        {
            // Cleared first, so a cancelled dialog leaves the command nothing to do.
            ((Button)sender).CommandParameter = null;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Any file type (*.*)|*.*";
            // The open dialog starts in the user's Personal folder and accepts any file type.
            ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ((Button)sender).CommandParameter = ofd.FileName;
            }
        }

        /// <summary>
        /// Invoked when [save as clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnSaveAsClicked(object sender, RoutedEventArgs e)
        {
            ((Button)sender).CommandParameter = null;
            var sfd = new SaveFileDialog();
            string extension = Path.GetExtension(viewModel.SelectedAttachment.FileName);
            // For a selected attachment named report.pdf the filter becomes *.pdf|*.pdf, so the
            // save dialog offers only that extension.
            sfd.Filter = "*" + extension + "|*" + extension;

            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ((Button)sender).CommandParameter = sfd.FileName;
            }
        }
    }
}
