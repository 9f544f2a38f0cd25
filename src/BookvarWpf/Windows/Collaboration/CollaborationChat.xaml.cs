/*
 * Shows chat lines that come from its presenter and hands typed messages to that presenter, which
 * it creates on itself after the XAML is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Bookvar.ObjectModel;

namespace BookvarWpf.Windows.Collaboration
{
    /// <summary>
    /// The chat of a collaboration session: each message in its user's colour.
    /// </summary>
    public partial class CollaborationChat : ICollaborationChatView
    {
        private readonly ICollaborationChatPresenter presenter;

        public CollaborationChat()
        {
            InitializeComponent();
            presenter = new CollaborationChatPresenter(this);
        }

        public void UserSaid(CollaborationUser user, string message)
        {
            messages.Items.Add(new TextBlock { Text = user.Name + ": " + message, Foreground = new SolidColorBrush(user.UserColor) });
            // Scrolls to the line just added, so the newest message stays visible.
            messages.ScrollIntoView(messages.Items[messages.Items.Count - 1]);
        }

        private void OnSendClicked(object sender, RoutedEventArgs e)
        {
            string message = messageBox.Text.Trim();
            // Blank or whitespace-only input is dropped and left in the box; only a sent message
            // clears the box.
            if (message.Length > 0)
            {
                presenter.SendMessage(message);
                messageBox.Clear();
            }
        }
    }
}
