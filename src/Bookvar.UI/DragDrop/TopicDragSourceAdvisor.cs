/*
 * Lets any element inside a topic's presenter start a move drag. The data carries the presenter
 * itself and the grab point converted into the presenter's coordinates. The presenter's opacity is
 * halved until FinishDrag restores it.
 */
using System.Windows;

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
            return TopicContentPresenter.FromElement(dragElement) != null;
        }

        public DataObject GetDataObject(UIElement draggedElement, Point offsetPoint)
        {
            TopicContentPresenter presenter = TopicContentPresenter.FromElement(draggedElement);
            var data = new DataObject();
            data.SetData(BookvarDataFormats.Topic.Name, presenter);
            // The offset arrives relative to the pressed child, and TranslatePoint re-expresses it
            // relative to the presenter. Example: a press at (5, 5) in a text block placed at (10,
            // 8) inside the presenter gives (15, 13).
            data.SetData(BookvarDataFormats.OffsetPoint.Name, draggedElement.TranslatePoint(offsetPoint, presenter));
            presenter.Opacity = 0.5;
            return data;
        }

        public void FinishDrag(UIElement draggedElement, DragDropEffects finalEffects)
        {
            TopicContentPresenter.FromElement(draggedElement).Opacity = 1;
        }
    }
}
