/*
 * Drives drag and drop through two attached properties: setting an advisor on an element hooks
 * that element's preview mouse or drag events. On a source, a left press records the candidate
 * element and point, and a later move with the button still down and past the drag distance builds
 * the data, runs the blocking DoDragDrop and lets the advisor finish. On a target, enter creates a
 * feedback adorner, over moves it, and leave or drop removes it. The pending drag and the single
 * feedback are static fields shared by all elements.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Bookvar.UI.DragDrop
{
    /// <summary>
    /// Attaches drag sources and drop targets to elements through their advisors: a press and a
    /// move past the system's drag distance starts a drag of the advisor's data; the target shows
    /// the advisor's feedback under the pointer and hands it the drop.
    /// </summary>
    public static class DragDropManager
    {
        /// <summary>
        /// The change callback wires the element as soon as an advisor is set and stores the
        /// element in the advisor's SourceElement.
        /// </summary>
        public static readonly DependencyProperty DragSourceAdvisorProperty = DependencyProperty.RegisterAttached(
            "DragSourceAdvisor", typeof(IDragSourceAdvisor), typeof(DragDropManager), new FrameworkPropertyMetadata(OnDragSourceAdvisorChanged));

        public static readonly DependencyProperty DropTargetAdvisorProperty = DependencyProperty.RegisterAttached(
            "DropTargetAdvisor", typeof(IDropTargetAdvisor), typeof(DragDropManager), new FrameworkPropertyMetadata(OnDropTargetAdvisorChanged));

        /// <summary>
        /// Press position relative to the source element. Later moves are compared with it to reach
        /// the drag threshold.
        /// </summary>
        private static Point startPoint;
        /// <summary>
        /// Element chosen on press, or null when the press was not on anything draggable. It is
        /// cleared once a drag starts, so one press yields at most one drag.
        /// </summary>
        private static UIElement draggedElement;
        /// <summary>
        /// At most one feedback adorner exists at a time, across all targets.
        /// </summary>
        private static FeedbackAdorner feedback;

        public static void SetDragSourceAdvisor(DependencyObject element, IDragSourceAdvisor advisor)
        {
            element.SetValue(DragSourceAdvisorProperty, advisor);
        }

        public static IDragSourceAdvisor GetDragSourceAdvisor(DependencyObject element)
        {
            return (IDragSourceAdvisor)element.GetValue(DragSourceAdvisorProperty);
        }

        public static void SetDropTargetAdvisor(DependencyObject element, IDropTargetAdvisor advisor)
        {
            element.SetValue(DropTargetAdvisorProperty, advisor);
        }

        public static IDropTargetAdvisor GetDropTargetAdvisor(DependencyObject element)
        {
            return (IDropTargetAdvisor)element.GetValue(DropTargetAdvisorProperty);
        }

        private static void OnDragSourceAdvisorChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            // The cast means the property may only be set on a UIElement. The new value is used
            // directly, so it must be a non-null advisor.
            var source = (UIElement)element;
            var advisor = (IDragSourceAdvisor)e.NewValue;
            advisor.SourceElement = source;
            // Preview events tunnel from the root, so the source sees presses and moves on its
            // nested content before that content handles them.
            source.PreviewMouseLeftButtonDown += OnSourcePreviewMouseLeftButtonDown;
            source.PreviewMouseMove += OnSourcePreviewMouseMove;
        }

        private static void OnDropTargetAdvisorChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var target = (UIElement)element;
            ((IDropTargetAdvisor)e.NewValue).TargetElement = target;
            // Without AllowDrop the element receives no drag events at all.
            target.AllowDrop = true;
            target.PreviewDragEnter += OnTargetDragEnter;
            target.PreviewDragOver += OnTargetDragOver;
            target.PreviewDragLeave += OnTargetDragLeave;
            target.PreviewDrop += OnTargetDrop;
        }

        private static void OnSourcePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var source = (UIElement)sender;
            IDragSourceAdvisor advisor = GetDragSourceAdvisor(source);
            // With UseOriginalSource, the element actually pressed (possibly a nested child) is
            // the candidate. The as cast yields null for sources that are not UIElements, such as
            // a Run inside text, and those are not dragged.
            var element = (advisor.UseOriginalSource ? e.OriginalSource : sender) as UIElement;
            draggedElement = element != null && advisor.IsDraggable(element) ? element : null;
            // The start point is recorded even when nothing draggable was pressed.
            startPoint = e.GetPosition(source);
        }

        private static void OnSourcePreviewMouseMove(object sender, MouseEventArgs e)
        {
            var source = (UIElement)sender;
            if (draggedElement == null || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            Vector moved = e.GetPosition(source) - startPoint;
            // The drag waits while both axes stay under their minimums; one axis reaching its
            // minimum is enough. Example: with minimums of 4, a move of (3, -2) returns, while (5,
            // 0) starts the drag.
            if (System.Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                System.Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }
            IDragSourceAdvisor advisor = GetDragSourceAdvisor(source);
            UIElement element = draggedElement;
            // Cleared before DoDragDrop so that moves during or after the modal drag cannot start
            // a second one.
            draggedElement = null;
            // The offset is the pointer position inside the dragged element, that is, where it was
            // grabbed. Targets subtract it to place feedback and drops.
            DataObject data = advisor.GetDataObject(element, e.GetPosition(element));
            // DoDragDrop blocks until the drop or cancel and returns the effect performed.
            // FinishDrag then runs with that result.
            DragDropEffects effects = System.Windows.DragDrop.DoDragDrop(source, data, advisor.SupportedEffects);
            advisor.FinishDrag(element, effects);
        }

        private static void OnTargetDragEnter(object sender, DragEventArgs e)
        {
            IDropTargetAdvisor advisor = GetDropTargetAdvisor((DependencyObject)sender);
            if (!advisor.IsValidDataObject(e.Data))
            {
                // An effect of None shows the no-drop cursor, and no feedback is created for data
                // the advisor rejects.
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                return;
            }
            // Any earlier feedback is removed first, so a repeated enter still leaves only one
            // adorner.
            RemoveFeedback();
            UIElement feedbackElement = advisor.GetVisualFeedback(e.Data);
            // GetAdornerLayer returns null when no adorner layer lies above the target. The drag
            // then shows no feedback, but the drop still works.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(advisor.TargetElement);
            if (feedbackElement != null && layer != null)
            {
                feedback = new FeedbackAdorner(advisor.TargetElement, feedbackElement, layer);
            }
            e.Handled = true;
        }

        private static void OnTargetDragOver(object sender, DragEventArgs e)
        {
            IDropTargetAdvisor advisor = GetDropTargetAdvisor((DependencyObject)sender);
            if (!advisor.IsValidDataObject(e.Data))
            {
                e.Effects = DragDropEffects.None;
            }
            else if (feedback != null)
            {
                // The feedback's top-left is placed where the dragged element's top-left would be.
                // Example: pointer at (120, 80) in the target with a grab offset of (20, 10) moves
                // it to (100, 70).
                feedback.MoveTo(e.GetPosition(advisor.TargetElement) - (Vector)advisor.GetOffsetPoint(e.Data));
            }
            e.Handled = true;
        }

        private static void OnTargetDragLeave(object sender, DragEventArgs e)
        {
            // Leaving drops the feedback, and a later enter creates it again.
            RemoveFeedback();
            e.Handled = true;
        }

        private static void OnTargetDrop(object sender, DragEventArgs e)
        {
            IDropTargetAdvisor advisor = GetDropTargetAdvisor((DependencyObject)sender);
            // Feedback is removed before the data check, so it never outlives a drop.
            RemoveFeedback();
            if (advisor.IsValidDataObject(e.Data))
            {
                // The drop point is given in the target element's coordinates.
                advisor.OnDropCompleted(e, e.GetPosition(advisor.TargetElement));
            }
            e.Handled = true;
        }

        private static void RemoveFeedback()
        {
            if (feedback != null)
            {
                feedback.Remove();
                feedback = null;
            }
        }

        /// <summary>
        /// Shows the drop feedback over the target at the pointer.
        /// </summary>
        private sealed class FeedbackAdorner : Adorner
        {
            private readonly UIElement child;
            private readonly AdornerLayer layer;
            private Point position;

            public FeedbackAdorner(UIElement target, UIElement child, AdornerLayer layer)
                : base(target)
            {
                this.child = child;
                this.layer = layer;
                // Not hit-testable, so the feedback under the pointer does not intercept the drag
                // events meant for the target.
                IsHitTestVisible = false;
                AddVisualChild(child);
                // The adorner adds itself to the layer on construction. Remove takes it off again.
                layer.Add(this);
            }

            public void MoveTo(Point point)
            {
                position = point;
                // Update makes the layer ask for GetDesiredTransform again, so the new position
                // takes effect.
                layer.Update(AdornedElement);
            }

            public void Remove()
            {
                layer.Remove(this);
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
                // The child keeps its own size at the origin; its place comes only from the
                // translation in GetDesiredTransform.
                child.Measure(constraint);
                return child.DesiredSize;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                child.Arrange(new Rect(child.DesiredSize));
                return finalSize;
            }

            public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
            {
                var group = new GeneralTransformGroup();
                group.Children.Add(base.GetDesiredTransform(transform));
                // Added after the layer's own transform, the translation shifts the feedback by
                // position in the target's coordinates.
                group.Children.Add(new TranslateTransform(position.X, position.Y));
                return group;
            }
        }
    }
}
