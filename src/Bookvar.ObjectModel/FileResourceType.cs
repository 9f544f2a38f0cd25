namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Represents the type of a <see cref="IFileResource"/>.
    /// </summary>
    public enum FileResourceType
    {
        /// <summary>A resource type</summary>
        Resource,
        /// <summary>A attachment type</summary>
        Attachment
    }
}
