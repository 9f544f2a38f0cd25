using System.Windows;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Helper class which logs messages
    /// </summary>
    public static class Logger
    {
        private static ILogProvider logProvider;
        /// <summary>
        /// Gets or sets the log provider.
        /// </summary>
        /// <value>The log provider.</value>
        public static ILogProvider LogProvider
        {
            get { return logProvider; }
            set { logProvider = value; }
        }
         /// <summary>
        /// Logs the specified MSG.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        public static void Log(string msg)
        {
            // With no provider set, the message goes to a modal MessageBox, which blocks the
            // calling thread and needs a UI thread.
            if (logProvider != null)
            {
                logProvider.Log(msg);
            }
            else
            {
                MessageBox.Show(msg);
            }
        }
    }
}
