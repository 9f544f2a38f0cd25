using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Bookvar.UI.DragDrop
{
    /// <summary>
    /// Defines the behaviors of a drag source.
    /// </summary>
    public interface IDragSourceAdvisor
    {
        /// <summary>
        /// The source element.
        /// </summary>
        UIElement SourceElement { get; set; }

        /// <summary>
        /// The supported drag-drop effects.
        /// </summary>
        DragDropEffects SupportedEffects { get; }

        /// <summary>
        /// Gets the data of the element being dragged.
        /// </summary>
        /// <param name="draggedElement">The element being dragged.</param>
        /// <param name="offsetPoint">The offset-point, relative to the element being dragged.</param>
        /// <returns>The data object.</returns>
        DataObject GetDataObject(UIElement draggedElement, Point offsetPoint);

        /// <summary>
        /// An operation can call this method to finish, meaning to 
        /// perform the final actions on the part of the drag-source,
        /// regarding the dragged element. The result may be a move,
        /// or copy.
        /// </summary>
        /// <param name="draggedElement">The element being dragged.</param>
        /// <param name="finalEffects">The DragDropEffects of the drag operation.</param>
        void FinishDrag(UIElement draggedElement, DragDropEffects finalEffects);

        /// <summary>
        /// Show if the UIElement can be dragged or not
        /// </summary>
        bool IsDraggable(UIElement dragElement);

        /// <summary>
        /// When true, the drag uses the element the input event originated on rather than the
        /// element the advisor is attached to; this choice changes which element reaches
        /// IsDraggable, GetDataObject and FinishDrag.
        /// </summary>
        bool UseOriginalSource { get; }

    }
}
