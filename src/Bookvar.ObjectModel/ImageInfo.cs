using System;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// A picture found by the image search: its thumbnail (Url), the full image and its size.
    /// </summary>
    [Serializable]
    public class ImageInfo
    {
        public string Url { get; set; }
        public Uri ImageUri { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}
