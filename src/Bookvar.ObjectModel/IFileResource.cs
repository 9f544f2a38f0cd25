using System;
using System.Diagnostics.CodeAnalysis;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Describes a resource of a topic.
    /// </summary>
    public interface IFileResource
    {
        /// <summary>
        /// Gets the ID of the resource.
        /// </summary>
        /// <value>The ID.</value>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID")]
        Guid ID { get; }
        /// <summary>
        /// Gets the type of the resource.
        /// </summary>
        /// <value>The type.</value>
        FileResourceType FileResourceType { get; }
        /// <summary>
        /// Gets the file name of the resource.
        /// </summary>
        /// <value>The name of the file.</value>
        string FileName { get; }
    }
}
