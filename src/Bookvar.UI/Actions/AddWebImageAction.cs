using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Bookvar.ApplicationModel;
using Bookvar.ObjectModel;
using Bookvar.ServiceModel;

namespace Bookvar.UI.Actions
{
    /// <summary>
    /// Adds a picture found on the web to the selected topic (the main topic when none is
    /// selected), at the size it was shown.
    /// </summary>
    public class AddWebImageAction : AddFileResourceAction
    {
        public AddWebImageAction(ImageInfo imageInfo, Size imageSize, ImageSource imageSource)
            : base(TargetTopic(), CurrentMindMap(), new Resource { ResourceType = ResourceType.Image, FileName = Path.GetFileName(imageInfo.ImageUri.LocalPath) },
                   EncodePicture((BitmapSource)imageSource, imageSize))
        {
        }

        private static MindMap CurrentMindMap()
        {
            return BookvarApplication.Current.ServiceLayer.GetService<IMindmapService>().CurrentMindMap;
        }

        private static Topic TargetTopic()
        {
            MindMapPanel panel = BookvarApplication.Current.ServiceLayer.GetService<MindMapPanel>();
            return panel.SelectedTopic ?? panel.MainTopicPresenter.Topic;
        }

        /// <summary>
        /// Scales the picture to the shown size and encodes it as PNG.
        /// </summary>
        private static byte[] EncodePicture(BitmapSource source, Size size)
        {
            BitmapSource picture = source;
            if (size.Width > 0 && size.Height > 0 && source.PixelWidth > 0 && source.PixelHeight > 0)
            {
                picture = new TransformedBitmap(source, new ScaleTransform(size.Width / source.PixelWidth, size.Height / source.PixelHeight));
            }
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(picture));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
