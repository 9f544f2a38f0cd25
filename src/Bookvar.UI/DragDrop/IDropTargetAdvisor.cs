using System.Windows;

namespace Bookvar.UI.DragDrop
{
    /// <summary>
    /// Defines the behaviors of a drop target.
    /// </summary>
    public interface IDropTargetAdvisor
    {
        /// <summary>
        /// The target element.
        /// </summary>
        UIElement TargetElement { get; set; }

        /// <summary>
        /// Decides whether incoming data can be dropped here; feedback and drop handling rely on
        /// data that passed this check.
        /// </summary>
        bool IsValidDataObject(IDataObject obj);
        /// <summary>
        /// Handles the finished drop; dropPoint is the position where the data was released.
        /// </summary>
        void OnDropCompleted(DragEventArgs args, Point dropPoint);

        /// <summary>
        /// Returns a UIElement which is used as visual feedback
        /// during the drop operation.
        /// </summary>
        /// <param name="obj">Data object of the drop operation</param>
        UIElement GetVisualFeedback(IDataObject obj);

        /// <summary>
        /// Gets the offset point of the drop operation.
        /// </summary>
        /// <param name="obj">Data object of the drop operation</param>
        Point GetOffsetPoint(IDataObject obj);
    }
}
