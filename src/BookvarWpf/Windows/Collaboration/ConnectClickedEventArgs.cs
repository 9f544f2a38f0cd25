using System;

namespace BookvarWpf.Windows.Collaboration
{
    /// <summary>
    /// The user name and host typed into the connect window.
    /// </summary>
    public class ConnectClickedEventArgs : EventArgs
    {
        public ConnectClickedEventArgs(string userName, string host)
        {
            UserName = userName;
            Host = host;
        }

        public string UserName { get; private set; }

        public string Host { get; private set; }
    }
}
