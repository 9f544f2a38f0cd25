/*
 * Builds drag-and-drop visuals shared by drop targets, leaving the acceptance test and the drop
 * handling to subclasses. GetVisualFeedback checks the dragged data against topic, file-drop,
 * image-info and live-image formats in that order, and the first format present wins. It builds an
 * element showing that data, then returns a half-transparent rectangle painted with that element.
 * GetOffsetPoint reads a point the drag source may have stored alongside the data.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Bookvar.Common;
using Bookvar.ObjectModel;
using Bookvar.UI.ViewModel.LiveImages;
using Bookvar.UI.Converters;

namespace Bookvar.UI.DragDrop
{
    public abstract class DropTargetAdvisorBase: IDropTargetAdvisor
    {
        private UIElement targetUIElement;

        #region IDropTargetAdvisor Members

        public UIElement TargetElement
        {
            get { return targetUIElement; }
            set { targetUIElement = value; }
        }

        public UIElement GetVisualFeedback(IDataObject obj)
        {
            UIElement feedback = null;
            if (obj.GetDataPresent(BookvarDataFormats.Topic.Name))
            {
                // The topic entry is expected to be a TopicContentPresenter; any other object
                // gives null here, and the method then returns null.
                feedback = obj.GetData(BookvarDataFormats.Topic.Name) as TopicContentPresenter;
            }
            else if (obj.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])obj.GetData(DataFormats.FileDrop);
                if (files != null && files.Length > 0)
                {
                    Image img = new Image();
                    // Only the first dropped file is shown. Image files are loaded directly, and
                    // any other file gets an image from the file-name converter.
                    if (FileUtility.IsImage(files[0]))
                    {

                        img.Source = (ImageSource)(new ImageSourceConverter()).ConvertFrom(files[0]);

                    }
                    else
                    {
                        img.Source = (ImageSource)BookvarConverter<FileNameToImageSourceConverter>.Instance.ConvertFrom(files[0]);
                    }
                    // The image is arranged at its source's size so that its ActualWidth and
                    // ActualHeight are set before the rectangle below is sized from them.
                    img.Arrange(new Rect(new Size(img.Source.Width, img.Source.Height)));
                    feedback = img;
                }
            }
            else if (obj.GetDataPresent(BookvarDataFormats.ImageInfo.Name))
            {
                ImageInfo info = (ImageInfo)obj.GetData(BookvarDataFormats.ImageInfo.Name);
                if (info != null)
                {
                    Image img = new Image();
                    img.Stretch = Stretch.Fill;
                    img.Source = (ImageSource)(new ImageSourceConverter()).ConvertFrom(info.ImageUri);
                    // The image is stretched and arranged to the width and height stored in the
                    // ImageInfo, not to the size of its source.
                    img.Arrange(new Rect(new Size(info.Width, info.Height)));
                    feedback = img;
                }
            }
            else if (obj.GetDataPresent(BookvarDataFormats.LiveImageInfo.Name))
            {
                LiveImageInfo info = (LiveImageInfo)obj.GetData(BookvarDataFormats.LiveImageInfo.Name);
                if (info != null)
                {
                    Image img = new Image();
                    img.Source = info.ThumbnailSource;
                    // Only Width and Height are set here, with no arrange, so ActualWidth stays 0
                    // and the rectangle takes its size from these values.
                    img.Height = info.ImageSize.Height;
                    img.Width = info.ImageSize.Width;
                    feedback = img;

                }
            }

            if (feedback != null)
            {

                FrameworkElement elementFeedback = feedback as FrameworkElement;

                // Feedback that is not a FrameworkElement gives no visual, and the method returns
                // null. The VisualBrush paints a copy of the element, and because the rectangle is
                // not hit-testable, drag events still reach the target beneath.
                if (elementFeedback != null)
                {
                    // return UI associated with the data
                    return new Rectangle()
                               {
                                   Width = elementFeedback.ActualWidth > 0 ? elementFeedback.ActualWidth : elementFeedback.Width,
                                   Height = elementFeedback.ActualHeight > 0 ? elementFeedback.ActualHeight : elementFeedback.Height,
                                   Fill = new VisualBrush(elementFeedback),
                                   Opacity = 0.5,
                                   IsHitTestVisible = false,
                               };
                }
            }
            return null;
        }

        public Point GetOffsetPoint(IDataObject obj)
        {
            if (obj.GetDataPresent(BookvarDataFormats.OffsetPoint.Name))
            {
                return (Point)obj.GetData(BookvarDataFormats.OffsetPoint.Name);
            }
            else
            {
                // When the drag source stored no offset, the origin is used.
                return new Point(0, 0);
            }
        }

        /// <summary>
        /// Subclasses decide which dragged data they accept and what a drop does.
        /// </summary>
        public abstract bool IsValidDataObject(IDataObject obj);

        public abstract void OnDropCompleted(DragEventArgs args, Point dropPoint);

        #endregion
    }
}
