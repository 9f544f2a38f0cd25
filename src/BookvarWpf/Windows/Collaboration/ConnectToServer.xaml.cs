using System;
using System.Windows;
using System.Windows.Controls;
using Assergs.Windows;

namespace BookvarWpf.Windows.Collaboration
{
    public partial class ConnectToServer : ToolWindow
    {
        public event EventHandler<ConnectClickedEventArgs> ConnectClicked;

        protected void OnConnectEvent(ConnectClickedEventArgs args)
        {
            // Dialog that raises ConnectClicked with the trimmed name and host text when its
            // connect handler runs. The null check skips raising when nothing is subscribed,
            // avoiding a NullReferenceException.
            if (ConnectClicked != null)
            {
                ConnectClicked(this, args);
            }
        }

        public ConnectToServer()
        {
            InitializeComponent();
        }

        private void OnConnectClicked(object sender, EventArgs args)
        {
            // Trimming drops surrounding whitespace, so an entry of spaces alone arrives as an
            // empty string.
            OnConnectEvent(new ConnectClickedEventArgs(NameTextBox.Text.Trim(), HostTextBox.Text.Trim()));
        }
    }
}
