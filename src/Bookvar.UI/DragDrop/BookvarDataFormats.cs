using System.Windows;

namespace Bookvar.UI.DragDrop
{
    /// <summary>
    /// The data formats of what is dragged inside the program.
    /// </summary>
    public static class BookvarDataFormats
    {
        public static readonly DataFormat Topic = DataFormats.GetDataFormat("Bookvar.Topic");
        public static readonly DataFormat ImageInfo = DataFormats.GetDataFormat("Bookvar.ImageInfo");
        public static readonly DataFormat LiveImageInfo = DataFormats.GetDataFormat("Bookvar.LiveImageInfo");
        public static readonly DataFormat OffsetPoint = DataFormats.GetDataFormat("Bookvar.OffsetPoint");
    }
}
