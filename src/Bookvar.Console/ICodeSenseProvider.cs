namespace Bookvar.Console
{
    using System.Collections.Generic;

    /// <summary>
    /// Tells what members a value of the console has, for the members popup.
    /// </summary>
    public interface ICodeSenseProvider
    {
        /// <summary>
        /// Gets the member names of the value of the expression; none when it cannot be evaluated.
        /// </summary>
        IList<string> GetMemberNames(string expression);
    }
}
