namespace Bookvar.ObjectModel
{
    /// <summary>
    /// This is the ExecutionMode model
    /// </summary>
    public enum ExecutionMode
    {
        /// <summary>
        /// Actions are applied and sent on to the other users
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Actions are applied without being sent on to others
        /// </summary>
        Private=1,
    }
}
