using System.Diagnostics.CodeAnalysis;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Describes an addin to Bookvar
    /// </summary>
    public interface IBookvarAddin
    {
        /// <summary>
        /// Gets the information of this addin
        /// </summary>
        /// <value>This addins's info</value>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        AddinInfo GetInfo();
    }
}
