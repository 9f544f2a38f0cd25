/*
 * Hosts a single element as the only visual child of an adorner and gives it the adorned element's
 * rendered size, so the child covers the topic exactly. Subclasses reach the element through Child
 * and may replace the layout.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Bookvar.ServiceModel;

namespace Bookvar.UI.Adorners
{
    /// <summary>
    /// Lays an element over the whole of a topic, such as a frame around it.
    /// </summary>
    public class AdornerContainer : Adorner, IAdorner
    {
        private readonly UIElement child;

        public AdornerContainer(UIElement adornedElement, UIElement child)
            : base(adornedElement)
        {
            this.child = child;
            AddVisualChild(child);
        }

        protected UIElement Child
        {
            get { return child; }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return child;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // The child is measured against the adorned element's size rather than the constraint,
            // and the adorner reports that same size.
            child.Measure(AdornedElement.RenderSize);
            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            child.Arrange(new Rect(AdornedElement.RenderSize));
            return finalSize;
        }
    }
}
