/*
 * Keeps a presenter for each topic of the main and floating trees, keyed by topic ID. It rebuilds
 * them all whenever the map, the floating topic list or any subtopic list changes. After each
 * rebuild, PlaceNewTopics adds positions for topics that have none. Changes to the position
 * collection or to one position only invalidate layout and drawing, so a moved topic redraws
 * without a rebuild. The selection survives a rebuild when its topic still exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Collections;
using Bookvar.UI.DragDrop;

namespace Bookvar.UI
{
    /// <summary>
    /// Shows a map: one TopicContentPresenter per topic, placed by the map's TopicPositions
    /// (topics without a position get one from a left-to-right tree layout), with lines from
    /// each topic to its subtopics. A click selects a topic; dragging a topic moves it.
    /// </summary>
    public class MindMapPanel : Panel
    {
        /// <summary>
        /// Horizontal step from a parent to its subtopics in the automatic layout.
        /// </summary>
        private const double ColumnWidth = 200;
        /// <summary>
        /// Vertical step between leaf topics in the automatic layout, also used as the gap below
        /// the lowest existing position.
        /// </summary>
        private const double RowHeight = 60;
        /// <summary>
        /// Left and top start of the automatic layout, and the extra space reserved right of and
        /// below the furthest topic when measuring.
        /// </summary>
        private const double Margin = 40;

        public static readonly DependencyProperty MindmapProperty = DependencyProperty.Register(
            "Mindmap", typeof(MindMap), typeof(MindMapPanel), new FrameworkPropertyMetadata(null, OnMindmapChanged));

        /// <summary>
        /// Presenters by topic ID; Children holds the same presenters for layout and rendering.
        /// </summary>
        private readonly Dictionary<Guid, TopicContentPresenter> presenters = new Dictionary<Guid, TopicContentPresenter>();
        /// <summary>
        /// Every collection subscribed to OnStructureChanged, kept so that Rebuild can unsubscribe
        /// them all before subscribing anew.
        /// </summary>
        private readonly List<TopicCollection> watchedCollections = new List<TopicCollection>();
        private TopicContentPresenter selectedPresenter;

        public event EventHandler SelectedTopicChanged;

        public MindMapPanel()
        {
            // A non-null background makes the empty parts of the panel hit-testable, so drops and
            // presses between topics reach it.
            Background = Brushes.White;
            DragDropManager.SetDragSourceAdvisor(this, new TopicDragSourceAdvisor());
            DragDropManager.SetDropTargetAdvisor(this, new MindMapDropTargetAdvisor());
        }

        public MindMap Mindmap
        {
            get { return (MindMap)GetValue(MindmapProperty); }
            set { SetValue(MindmapProperty, value); }
        }

        public TopicContentPresenter MainTopicPresenter { get; private set; }

        public Topic SelectedTopic
        {
            get { return selectedPresenter != null ? selectedPresenter.Topic : null; }
        }

        public TopicContentPresenter FindTopicContentPresenter(Guid topicId)
        {
            TopicContentPresenter presenter;
            presenters.TryGetValue(topicId, out presenter);
            return presenter;
        }

        /// <summary>
        /// Returns the presenter under a point of the panel, or null.
        /// </summary>
        public TopicContentPresenter FindTopicContentPresenter(Point point)
        {
            // Bounds come from each presenter's X, Y and actual size. When several contain the
            // point, the last in the dictionary's enumeration is returned.
            return presenters.Values.LastOrDefault(p => new Rect(p.X, p.Y, p.ActualWidth, p.ActualHeight).Contains(point));
        }

        public void SelectTopic(Topic topic)
        {
            // A null topic or an ID without a presenter clears the selection. The event is raised
            // in every case, even when nothing changed.
            TopicContentPresenter presenter = topic != null ? FindTopicContentPresenter(topic.ID) : null;
            if (selectedPresenter != null)
            {
                selectedPresenter.IsSelected = false;
            }
            selectedPresenter = presenter;
            if (presenter != null)
            {
                presenter.IsSelected = true;
                presenter.Focus();
            }
            EventHandler handler = SelectedTopicChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal TopicPosition PositionOf(Topic topic)
        {
            MindMap map = Mindmap;
            // Null when there is no map or the topic has no position yet.
            return map != null && map.TopicPositions.Contains(topic.ID) ? map.TopicPositions[topic.ID] : null;
        }

        private static void OnMindmapChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var panel = (MindMapPanel)element;
            var oldMap = e.OldValue as MindMap;
            if (oldMap != null)
            {
                // The old map's positions are unhooked so they no longer invalidate this panel.
                oldMap.TopicPositions.CollectionChanged -= panel.OnPositionsChanged;
                foreach (TopicPosition position in oldMap.TopicPositions)
                {
                    position.PropertyChanged -= panel.OnPositionChanged;
                }
            }
            var newMap = e.NewValue as MindMap;
            if (newMap != null)
            {
                // Only the collection is hooked here; each position's PropertyChanged is hooked in
                // Rebuild.
                newMap.TopicPositions.CollectionChanged += panel.OnPositionsChanged;
            }
            panel.Rebuild();
        }

        private void Rebuild()
        {
            // The selection is remembered by topic before its presenter is discarded, and it is
            // restored at the end if the topic is still shown.
            Topic selected = SelectedTopic;
            foreach (TopicCollection collection in watchedCollections)
            {
                // Unsubscribing first stops collections of topics that are no longer shown from
                // calling back.
                collection.CollectionChanged -= OnStructureChanged;
            }
            watchedCollections.Clear();
            Children.Clear();
            presenters.Clear();
            selectedPresenter = null;
            MainTopicPresenter = null;
            MindMap map = Mindmap;
            if (map != null)
            {
                MainTopicPresenter = AddTree(map.MainTopic);
                map.FloatingTopics.CollectionChanged += OnStructureChanged;
                watchedCollections.Add(map.FloatingTopics);
                foreach (Topic floating in map.FloatingTopics)
                {
                    AddTree(floating);
                }
                PlaceNewTopics(map);
                foreach (TopicPosition position in map.TopicPositions)
                {
                    // Removing before adding keeps one handler per position, even if an earlier
                    // Rebuild or OnPositionsChanged already hooked it.
                    position.PropertyChanged -= OnPositionChanged;
                    position.PropertyChanged += OnPositionChanged;
                }
            }
            if (selected != null && presenters.ContainsKey(selected.ID))
            {
                SelectTopic(selected);
            }
            InvalidateMeasure();
            InvalidateVisual();
        }

        /// <summary>
        /// Depth-first, the presenter for a topic and then for each descendant is added, and every
        /// subtopic list is subscribed. The root's presenter is returned.
        /// </summary>
        private TopicContentPresenter AddTree(Topic topic)
        {
            var presenter = new TopicContentPresenter(topic, this);
            presenters[topic.ID] = presenter;
            Children.Add(presenter);
            topic.SubTopics.CollectionChanged += OnStructureChanged;
            watchedCollections.Add(topic.SubTopics);
            foreach (Topic subTopic in topic.SubTopics)
            {
                AddTree(subTopic);
            }
            return presenter;
        }

        /// <summary>
        /// Gives every topic without a position one: subtopics in the column right of their
        /// parent, one row each, centred on the parent's row.
        /// </summary>
        private void PlaceNewTopics(MindMap map)
        {
            // New topics start below the lowest existing position. Example: positions at Y 40 and
            // 100 give a nextRow of 160.
            double nextRow = Margin;
            foreach (TopicPosition position in map.TopicPositions)
            {
                nextRow = Math.Max(nextRow, position.Y + RowHeight);
            }
            Place(map, map.MainTopic, Margin, ref nextRow);
            foreach (Topic floating in map.FloatingTopics)
            {
                Place(map, floating, Margin, ref nextRow);
            }
        }

        /// <summary>
        /// Post-order: subtopics are placed first, and every call returns the topic's Y. A leaf
        /// without a position takes nextRow; a parent takes the midpoint of nextRow on entry and
        /// its last subtopic's Y. Example: with nextRow 40 and two leaves, the children get Y 40
        /// and 100, and the parent gets (40 + 100) / 2 = 70.
        /// </summary>
        private static double Place(MindMap map, Topic topic, double x, ref double nextRow)
        {
            double firstRow = nextRow;
            double lastRow = nextRow;
            foreach (Topic subTopic in topic.SubTopics)
            {
                lastRow = Place(map, subTopic, x + ColumnWidth, ref nextRow);
            }
            if (map.TopicPositions.Contains(topic.ID))
            {
                // A positioned topic keeps its place and returns its Y for its parent to centre
                // on. Its subtopics were still visited above.
                return map.TopicPositions[topic.ID].Y;
            }
            double y = topic.SubTopics.Count == 0 ? nextRow : (firstRow + lastRow) / 2;
            if (topic.SubTopics.Count == 0)
            {
                // Only leaves use up a row; parents sit between their children's rows.
                nextRow += RowHeight;
            }
            map.TopicPositions.Add(new TopicPosition(topic.ID, x, y));
            return y;
        }

        private void OnStructureChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to a watched topic list rebuilds every presenter.
            Rebuild();
        }

        private void OnPositionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null for removals and resets, which need no new hooks.
            if (e.NewItems != null)
            {
                foreach (TopicPosition position in e.NewItems)
                {
                    position.PropertyChanged -= OnPositionChanged;
                    position.PropertyChanged += OnPositionChanged;
                }
            }
            InvalidateMeasure();
        }

        private void OnPositionChanged(object sender, PropertyChangedEventArgs e)
        {
            InvalidateMeasure();
            InvalidateVisual();
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            // A press anywhere inside a topic selects it; presses on empty space leave the
            // selection as it is.
            TopicContentPresenter presenter = TopicContentPresenter.FromElement(e.OriginalSource as DependencyObject);
            if (presenter != null)
            {
                SelectTopic(presenter.Topic);
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            var size = new Size();
            foreach (TopicContentPresenter presenter in presenters.Values)
            {
                // Unbounded measuring gives each presenter its natural size. The panel extends to
                // the furthest edge plus Margin; for example, X 240 and width 100 need a width of
                // 380.
                presenter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                size.Width = Math.Max(size.Width, presenter.X + presenter.DesiredSize.Width + Margin);
                size.Height = Math.Max(size.Height, presenter.Y + presenter.DesiredSize.Height + Margin);
            }
            return size;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (TopicContentPresenter presenter in presenters.Values)
            {
                presenter.Arrange(new Rect(new Point(presenter.X, presenter.Y), presenter.DesiredSize));
            }
            // Redrawing after arranging lets OnRender draw the lines from the presenters' new
            // actual sizes.
            InvalidateVisual();
            return finalSize;
        }

        /// <summary>
        /// Draws a line from the right middle of each topic to the left middle of each subtopic.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            var pen = new Pen(Brushes.SteelBlue, 1.5);
            foreach (TopicContentPresenter parent in presenters.Values)
            {
                foreach (Topic subTopic in parent.Topic.SubTopics)
                {
                    TopicContentPresenter child = FindTopicContentPresenter(subTopic.ID);
                    if (child != null)
                    {
                        // The lines use the actual sizes from the last arrange, and subtopics
                        // without a presenter are skipped.
                        dc.DrawLine(pen, new Point(parent.X + parent.ActualWidth, parent.Y + parent.ActualHeight / 2),
                                    new Point(child.X, child.Y + child.ActualHeight / 2));
                    }
                }
            }
        }
    }
}
