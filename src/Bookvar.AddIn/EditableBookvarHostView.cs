namespace Bookvar.AddIn
{
    using Bookvar.ObjectModel;

    /// <summary>
    /// The view through which an editable Bookvar add-in is expected to be
    /// displayed.
    /// </summary>
    public abstract class EditableBookvarHostView : IBookvarAddin
    {
        #region IBookvarAddin Members

        /// <summary>
        /// Executes the add-in.
        /// </summary>
        /// <param name="topic">
        /// The topic.
        /// </param>
        /// <returns>
        /// The edited topic.
        /// </returns>
        public abstract Topic Execute(Topic topic);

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
