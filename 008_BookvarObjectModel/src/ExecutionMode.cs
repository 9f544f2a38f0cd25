namespace Bookvar.ObjectModel
{
    /// <summary>
    /// This is the ExecutionMode model
    /// </summary>
    public enum ExecutionMode
    {
        /// <summary>
        /// No execution is enabled
        /// </summary>
        None = 0,
        /// <summary>
        /// Execution is enabled
        /// </summary>
        Execution=1,
    }
}
