namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Describes an exporter.
    /// </summary>
    public interface IExporter
    {
        /// <summary>
        /// Gets the name of the file to which the mindmap should be exported to.
        /// </summary>
        string FileName { get; set; }
        /// <summary>
        /// Perform the export operation of a singe mindmap to a
        /// specific file format.
        /// </summary>
        void Export();
    }
}
