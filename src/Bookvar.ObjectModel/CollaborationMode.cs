namespace Bookvar.ObjectModel
{
    /// <summary>
    /// The CollaborationMode determines whether your application
    /// should behave according to user views (<see cref="CollaborationMode.Server"/> and <see cref="CollaborationMode.Client"/>)
    /// or not (<see cref="CollaborationMode.None"/>)
    /// </summary>
    public enum CollaborationMode
    {
        /// <summary>
        /// Collaboration is not applied
        /// </summary>
        None = 0,
        /// <summary>
        /// Collaboration is enabled and your application is used as server. 
        /// </summary>
        Server = 1,
        /// <summary>
        /// Collaboration is enabled and your application is used as client. 
        /// </summary>
        Client = 2

    }
}
