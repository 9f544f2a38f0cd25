/*
 * Edits a topic's rich-text note. An existing note is copied into the editor through an in-memory
 * XamlPackage stream, and on OK the editor's whole content is handed to the button's command
 * before the window closes.
 */
using Bookvar.ObjectModel;
using Assergs.Windows;
using Bookvar.UI.ViewModel;
using System.Windows;
using System.Windows.Markup;
using System.IO;
using System.Windows.Documents;
using System.Windows.Threading;

namespace BookvarWpf.Windows
{
    public partial class AddNotesWindow
    {
        #region Fields

        private readonly NotesWindowViewModel viewModel;

        #endregion

        #region Constructors

        public AddNotesWindow(Topic topic)
        {
            InitializeComponent();

            viewModel = new NotesWindowViewModel(topic);
            ViewModelBase.AddCommandAndInputBindings(this, viewModel);

            if (topic.Note != null)
            {
                using(MemoryStream ms = new MemoryStream())
                {
                    topic.Note.Save(ms, DataFormats.XamlPackage);
                    TextRange textRange = new TextRange(notes.Document.ContentStart, notes.Document.ContentEnd);
                    textRange.Load(ms, DataFormats.XamlPackage);
                    // The caret goes to the end so typing continues after the existing text.
                    notes.CaretPosition = notes.Document.ContentEnd;
                }
            }
            Loaded += (sender, args) =>
                          {
                              // Focus waits for Loaded, so the editor takes keyboard input once
                              // the window is shown.
                              notes.Focus();
                          };
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Click is raised before the button's command runs, so the range set here is the command's
        /// parameter.
        /// </summary>
        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            ((System.Windows.Controls.Primitives.ButtonBase)sender).CommandParameter =
                new TextRange(notes.Document.ContentStart, notes.Document.ContentEnd);
            ToolWindow.CloseCommand.Execute(null, this);
        }

        #endregion
    }
}
