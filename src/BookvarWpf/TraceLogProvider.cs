using System.Diagnostics;
using Bookvar.ObjectModel;

namespace BookvarWpf
{
    /// <summary>
    /// Writes the program's log messages to the trace listeners.
    /// </summary>
    public class TraceLogProvider : ILogProvider
    {
        public void Log(string msg)
        {
            Trace.WriteLine(msg, "Bookvar");
        }
    }
}
