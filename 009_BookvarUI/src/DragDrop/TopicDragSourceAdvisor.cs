using System.Windows;
using System.Windows.Media;

namespace Bookvar.UI.DragDrop
{
    /// <summary>
    /// Drags a topic of the map panel, to move it.
    /// </summary>
    public class TopicDragSourceAdvisor : IDragSourceAdvisor
    {
        public UIElement SourceElement { get; set; }

        public DragDropEffects SupportedEffects
        {
            get { return DragDropEffects.Move; }
        }

        public bool UseOriginalSource
        {
            get { return true; }
        }

        public bool IsDraggable(UIElement dragElement)
        {
            return FindPresenter(dragElement) != null;
        }

        public DataObject GetDataObject(UIElement draggedElement, Point offsetPoint)
        {
            TopicContentPresenter presenter = FindPresenter(draggedElement);
            var data = new DataObject();
            data.SetData(BookvarDataFormats.Topic.Name, presenter);
            data.SetData(BookvarDataFormats.OffsetPoint.Name, draggedElement.TranslatePoint(offsetPoint, presenter));
            presenter.Opacity = 0.5;
            return data;
        }

        public void FinishDrag(UIElement draggedElement, DragDropEffects finalEffects)
        {
            FindPresenter(draggedElement).Opacity = 1;
        }

        private static TopicContentPresenter FindPresenter(DependencyObject element)
        {
            while (element != null && !(element is TopicContentPresenter))
            {
                element = VisualTreeHelper.GetParent(element);
            }
            return (TopicContentPresenter)element;
        }
    }
}
