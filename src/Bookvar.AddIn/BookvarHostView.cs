namespace Bookvar.AddIn
{
    using Bookvar.ObjectModel;

    /// <summary>
    /// The view through which a Bookvar add-in is expected to be displayed.
    /// </summary>
    public abstract class BookvarHostView : IBookvarAddin
    {
        #region IBookvarAddin Members

        /// <summary>
        /// Executes the add-in.
        /// </summary>
        /// <param name="topic">
        /// The topic.
        /// </param>
        public abstract void Execute(Topic topic);

        /// <summary>
        /// Gets information about the Bookvar add-in.
        /// </summary>
        /// <returns>
        /// An object detailing information about the add-in.
        /// </returns>
        public abstract AddinInfo GetInfo();

        #endregion
    }
}
