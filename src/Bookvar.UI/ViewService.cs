/*
 * Manages zoom, centering and mouse-drag panning for a mind map panel shown in a ScrollViewer,
 * with zoom held by a RangeBase. The constructor binds a scale transform on the panel to the
 * range's value, so moving the range rescales the map, and every zoom change recenters on the
 * selected topic. InitializeDragBehavior must be called to enable panning: a mouse press on the
 * panel background starts a drag, and move and up handlers then exist only for that drag.
 * Centering can animate through two helper dependency properties on ScrollViewer whose change
 * callbacks scroll the viewer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Bookvar.ObjectModel;
using Bookvar.ServiceModel;

namespace Bookvar.UI
{
    public class ViewService: IViewService
    {
        /// <summary>
        /// ScrollViewer's own offsets cannot be animated, so this property is registered on
        /// ScrollViewer and its callback passes each animated value to ScrollToHorizontalOffset.
        /// </summary>
        public static readonly DependencyProperty AnimatableHorizontalOffsetProperty =
            DependencyProperty.Register("AnimatableHorizontalOffset", typeof(double), typeof(ScrollViewer),
                                        new UIPropertyMetadata(0.0, ChangeHorizontalOffset));

        public static readonly DependencyProperty AnimatableVerticalOffsetProperty =
            DependencyProperty.Register("AnimatableVerticalOffset", typeof(double), typeof(ScrollViewer),
                                        new UIPropertyMetadata(0.0, ChangeVerticalOffset));

        /// <summary>
        /// Holds the press position in panel coordinates while a drag is active and is null
        /// otherwise; IsDragging reads it.
        /// </summary>
        private Point? startDragPoint;

        private readonly MindMapPanel mindmapPanel;
        private readonly RangeBase range;
        private readonly ScrollViewer scrollViewer;

        private static void ChangeHorizontalOffset(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ScrollViewer viewer = (ScrollViewer)sender;
            viewer.ScrollToHorizontalOffset((double)args.NewValue);
        }

        private static void ChangeVerticalOffset(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ScrollViewer viewer = (ScrollViewer)sender;
            viewer.ScrollToVerticalOffset((double)args.NewValue);
        }

        public bool IsDragging
        {
            get { return startDragPoint.HasValue; }
        }

        #region Constructors

        public ViewService(MindMapPanel mindmapPanel, RangeBase range, ScrollViewer scrollViewer)
        {
            this.mindmapPanel = mindmapPanel;
            this.range = range;
            this.scrollViewer = scrollViewer;

            // The zoom binding and the ValueChanged handler are in place as soon as the service is
            // constructed.
            InitializeZoomTransform();
        }

        #endregion

        #region Initialization

        private void InitializeZoomTransform()
        {
            ScaleTransform scaleTransform = new ScaleTransform();
            Binding binding = new Binding("Value");
            binding.Source = range;
            BindingOperations.SetBinding(scaleTransform, ScaleTransform.ScaleXProperty, binding);

            binding = new Binding("Value");
            binding.Source = range;
            BindingOperations.SetBinding(scaleTransform, ScaleTransform.ScaleYProperty, binding);

            // A transform already on the panel is kept by grouping it with the zoom scale, with
            // the zoom applied second.
            if (mindmapPanel.LayoutTransform != null)
            {
                TransformGroup group = new TransformGroup();
                group.Children.Add(mindmapPanel.LayoutTransform);
                group.Children.Add(scaleTransform);
                mindmapPanel.LayoutTransform = group;
            }
            else
            {
                mindmapPanel.LayoutTransform = scaleTransform;
            }

            // Every zoom change recenters the view; see OnZoomChanged.
            range.ValueChanged += OnZoomChanged;
        }

        #endregion

        #region IViewService members

        public double Zoom
        {
            get { return range.Value; }
            set { range.Value = value; }
        }

        public void CenterTopic(Topic topic)
        {
            CenterTopic(topic, false);
        }

        public void CenterTopic(Topic topic, bool useAnimation)
        {
            CenterTopicPresenter(mindmapPanel.FindTopicContentPresenter(topic.ID), useAnimation);
        }

        /// <summary>
        /// Only the mouse-down handler stays attached; the move and up handlers are attached for
        /// each drag and detached when it ends, so they never pile up.
        /// </summary>
        public void InitializeDragBehavior()
        {
            mindmapPanel.PreviewMouseDown += OnMindMapPreviewMouseDown;
        }

        #endregion

        #region Event Handlers

        private void OnMindMapPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Presses whose source is the panel itself, the empty background, start a pan; presses
            // whose source is any other element are left alone.
            if (e.Source == mindmapPanel)
            {
                this.startDragPoint = e.GetPosition(mindmapPanel);
                mindmapPanel.CaptureMouse();
                // The scroll-all cursor appears only when the content is larger than the viewport
                // in either direction, that is, when there is something to pan.
                mindmapPanel.Cursor = scrollViewer.ExtentWidth > scrollViewer.ViewportWidth || scrollViewer.ExtentHeight > scrollViewer.ViewportHeight
                                          ? Cursors.ScrollAll
                                          : Cursors.Arrow;
                e.Handled = true;

                mindmapPanel.PreviewMouseMove += OnMindMapPreviewMouseMove;
                mindmapPanel.PreviewMouseUp += OnMindMapPreviewMouseUp;
            }
        }

        private void OnMindMapPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (this.startDragPoint.HasValue && this.mindmapPanel.IsMouseCaptured)
            {
                Point currentPosition = e.GetPosition(mindmapPanel);
                // Scrolls by the pointer's travel in the opposite direction. For example, a start
                // X of 100 and a current X of 80 add 20 to the offset, so the content follows the
                // pointer.
                scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + (startDragPoint.Value.X - currentPosition.X));
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + (startDragPoint.Value.Y - currentPosition.Y));
                e.Handled = true;
            }
        }

        private void OnMindMapPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the drag by clearing the start point, restoring the cursor, releasing mouse
            // capture and detaching the handlers added at mouse-down.
            if (this.startDragPoint.HasValue)
            {
                this.startDragPoint = null;
                this.mindmapPanel.Cursor = Cursors.Arrow;
                this.mindmapPanel.ReleaseMouseCapture();
                e.Handled = true;

                mindmapPanel.PreviewMouseMove -= OnMindMapPreviewMouseMove;
                mindmapPanel.PreviewMouseUp -= OnMindMapPreviewMouseUp;
            }
        }

        #endregion

        #region Helper methods

        private void CenterTopicPresenter(TopicContentPresenter presenter, bool useAnimation)
        {
            if (presenter != null)
            {
                double destinationHorizontalOffset = 0;
                double destinationVerticalOffset = 0;
                // An axis that cannot scroll keeps a destination offset of 0.
                if (scrollViewer.ScrollableWidth > 0)
                {
                    double topicCenterX = presenter.X + presenter.ActualWidth/2;
                    // The presenter's X is in unscaled panel coordinates, so it is multiplied by
                    // the zoom before half the viewer width is subtracted. For example, X 400,
                    // width 100 and zoom 1.5 give a center of 450, scaled to 675, and in a
                    // 600-wide viewer that gives an offset of 375.
                    destinationHorizontalOffset = topicCenterX*range.Value - scrollViewer.ActualWidth/2;
                }
                if (scrollViewer.ScrollableHeight > 0)
                {
                    double topicCenterY = presenter.Y + presenter.ActualHeight/2;
                    destinationVerticalOffset = topicCenterY*range.Value - scrollViewer.ActualHeight/2;
                }
                if (useAnimation)
                {
                    DoubleAnimation horizontalMoving = CreateMovingAnimation(scrollViewer.HorizontalOffset,
                                                                             destinationHorizontalOffset);
                    // Animating the helper property runs its change callback on each frame, which
                    // scrolls the viewer step by step.
                    scrollViewer.BeginAnimation(AnimatableHorizontalOffsetProperty, horizontalMoving);

                    DoubleAnimation verticalMoving = CreateMovingAnimation(scrollViewer.VerticalOffset,
                                                                           destinationVerticalOffset);
                    scrollViewer.BeginAnimation(AnimatableVerticalOffsetProperty, verticalMoving);
                }
                else
                {
                    scrollViewer.ScrollToHorizontalOffset(destinationHorizontalOffset);
                    scrollViewer.ScrollToVerticalOffset(destinationVerticalOffset);
                }
            }
        }

        private static DoubleAnimation CreateMovingAnimation(double fromValue, double toValue)
        {
            // The move lasts 700 ms, and the speed drops over the last 70% of that time.
            DoubleAnimation movingAnimation = new DoubleAnimation(fromValue, toValue, TimeSpan.FromMilliseconds(700));
            movingAnimation.DecelerationRatio = 0.7;
            return movingAnimation;
        }

        #endregion

        private void OnZoomChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Centers the selected topic, or the main topic when nothing is selected, and does it
            // without animation so the view follows the zoom control at once.
            Topic subject = mindmapPanel.SelectedTopic ?? mindmapPanel.MainTopicPresenter.Topic;
            CenterTopic(subject, false);
        }
    }
}
