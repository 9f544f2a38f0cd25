using System.Windows;
using Bookvar.ServiceModel;

namespace Bookvar.UI.Adorners
{
    /// <summary>
    /// Places an element at a corner of a topic: inside the corner, centred over it, or outside it.
    /// </summary>
    public class TopicAdorner : AdornerContainer
    {
        private readonly AdornerPosition position;
        private readonly AdornerPlacement placement;

        public TopicAdorner(UIElement adornedElement, UIElement child, AdornerPosition position, AdornerPlacement placement)
            : base(adornedElement, child)
        {
            this.position = position;
            this.placement = placement;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            Child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Size adorned = AdornedElement.RenderSize;
            Size size = Child.DesiredSize;
            bool right = position == AdornerPosition.TopRight || position == AdornerPosition.BottomRight;
            bool bottom = position == AdornerPosition.BottomLeft || position == AdornerPosition.BottomRight;
            double cornerX = right ? adorned.Width : 0;
            double cornerY = bottom ? adorned.Height : 0;
            // Inside keeps the element within the topic, Outside puts it beyond the corner, Over
            // centres it on the corner.
            double shift = placement == AdornerPlacement.Inside ? 1 : placement == AdornerPlacement.Outside ? 0 : 0.5;
            double x = right ? cornerX - size.Width * shift : cornerX - size.Width * (1 - shift);
            double y = bottom ? cornerY - size.Height * shift : cornerY - size.Height * (1 - shift);
            Child.Arrange(new Rect(new Point(x, y), size));
            return finalSize;
        }
    }
}
