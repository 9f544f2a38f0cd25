using System.Windows;
using System.Windows.Media;
using Bookvar.ObjectModel;

namespace Bookvar.ServiceModel
{
    /// <summary>
    /// Draws marks over the topics of the map panel.
    /// </summary>
    public interface IAdornerService
    {
        IAdorner AdornTopic(Topic topic);

        IAdorner AdornTopic(Topic topic, Color color);

        IAdorner AdornTopic(Topic topic, UIElement adorningElement);

        IAdorner AdornTopic(Topic topic, UIElement adorningElement, AdornerPosition position, AdornerPlacement placement);

        void AddAdorner(IAdorner adorner);

        void RemoveAdorner(IAdorner adorner);
    }

    /// <summary>
    /// A mark drawn over a topic; it is handed back to the adorner service to remove it.
    /// </summary>
    public interface IAdorner
    {
        UIElement AdornedElement { get; }
    }

    /// <summary>
    /// The corner of the topic at which an adorning element is placed.
    /// </summary>
    public enum AdornerPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    /// <summary>
    /// Whether the adorning element lies inside the topic's corner, centred over it, or outside.
    /// </summary>
    public enum AdornerPlacement
    {
        Inside,
        Over,
        Outside
    }
}
