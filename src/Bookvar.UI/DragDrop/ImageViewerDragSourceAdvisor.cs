/*
 * Lets the image list start copy drags: only an Image whose DataContext is an ImageInfo qualifies.
 * The data holds a LiveImageInfo made of that ImageInfo, the shown source and the on-screen size,
 * plus the grab offset. The image's opacity is halved in GetDataObject and restored to 1 in
 * FinishDrag.
 */
using System.Windows;
using System.Windows.Controls;
using Bookvar.ObjectModel;
using Bookvar.UI.ViewModel.LiveImages;

namespace Bookvar.UI.DragDrop
{
    /// <summary>
    /// Drags a found picture out of the image list; it is dimmed while it is dragged.
    /// </summary>
    public class ImageViewerDragSourceAdvisor : IDragSourceAdvisor
    {
        public UIElement SourceElement { get; set; }

        public DragDropEffects SupportedEffects
        {
            get { return DragDropEffects.Copy; }
        }

        public bool UseOriginalSource
        {
            // The pressed Image itself, not the list that holds the advisor, becomes the
            // candidate.
            get { return true; }
        }

        public bool IsDraggable(UIElement dragElement)
        {
            var image = dragElement as Image;
            return image != null && image.DataContext is ImageInfo;
        }

        public DataObject GetDataObject(UIElement draggedElement, Point offsetPoint)
        {
            var image = (Image)draggedElement;
            var data = new DataObject();
            // The data is stored under the format names, and MindMapDropTargetAdvisor reads it
            // back under the same names.
            data.SetData(BookvarDataFormats.LiveImageInfo.Name,
                new LiveImageInfo((ImageInfo)image.DataContext, image.Source, new Size(image.ActualWidth, image.ActualHeight)));
            data.SetData(BookvarDataFormats.OffsetPoint.Name, offsetPoint);
            image.Opacity = 0.5;
            return data;
        }

        public void FinishDrag(UIElement draggedElement, DragDropEffects finalEffects)
        {
            // Opacity is restored whatever the outcome, whether copied or cancelled.
            draggedElement.Opacity = 1;
        }
    }
}
