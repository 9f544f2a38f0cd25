using System.Windows;
using System.Windows.Media;
using Bookvar.ObjectModel;

namespace Bookvar.UI.ViewModel.LiveImages
{
    /// <summary>
    /// A found picture as shown: its search result, the loaded picture and its shown size.
    /// </summary>
    public class LiveImageInfo
    {
        public LiveImageInfo(ImageInfo imageInfo, ImageSource thumbnailSource, Size imageSize)
        {
            ImageInfo = imageInfo;
            ThumbnailSource = thumbnailSource;
            ImageSize = imageSize;
        }

        public ImageInfo ImageInfo { get; private set; }
        public ImageSource ThumbnailSource { get; private set; }
        public Size ImageSize { get; private set; }
    }
}
