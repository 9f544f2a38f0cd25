namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Defines methods for a class, which should log messages to the
    /// user interface.
    /// </summary>
    public interface ILogProvider
    {
        /// <summary>
        /// Logs the specified MSG.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        void Log(string msg);
    }
}
