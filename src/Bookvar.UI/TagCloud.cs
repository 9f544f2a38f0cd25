/*
 * A ListBox that lays its tags out in rows that wrap and lets many be chosen at once.
 * TagsCollection is mirrored into ItemsSource, and each newly chosen tag is reported by a bubbling
 * TagSelectionChanged event whose source is the tag itself.
 */
using System.Windows;
using System.Windows.Controls;
using Bookvar.ObjectModel.Collections;

namespace Bookvar.UI
{
    /// <summary>
    /// Shows tags side by side; choosing one raises TagSelectionChanged with the tag as the
    /// original source.
    /// </summary>
    public class TagCloud : ListBox
    {
        /// <summary>
        /// Bubbling, so a parent element can handle choices from any tag cloud inside it.
        /// </summary>
        public static readonly RoutedEvent TagSelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "TagSelectionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TagCloud));

        public static readonly DependencyProperty TagsCollectionProperty = DependencyProperty.Register(
            "TagsCollection", typeof(TagCollection), typeof(TagCloud), new FrameworkPropertyMetadata(null, OnTagsCollectionChanged));

        public TagCloud()
        {
            // Multiple lets a click add a tag to the selection without dropping the others.
            SelectionMode = SelectionMode.Multiple;
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            // With horizontal scrolling off, the WrapPanel is limited to the list's width and so
            // wraps. With scrolling on, it would be given unlimited width and lay every tag in one
            // row.
            ScrollViewer.SetHorizontalScrollBarVisibility(this, System.Windows.Controls.ScrollBarVisibility.Disabled);
        }

        public event RoutedEventHandler TagSelectionChanged
        {
            add { AddHandler(TagSelectionChangedEvent, value); }
            remove { RemoveHandler(TagSelectionChangedEvent, value); }
        }

        public TagCollection TagsCollection
        {
            get { return (TagCollection)GetValue(TagsCollectionProperty); }
            set { SetValue(TagsCollectionProperty, value); }
        }

        public void ClearSelection()
        {
            // Clearing the selection removes items only, so it raises no TagSelectionChanged.
            UnselectAll();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // One event is raised for each added tag; tags that are deselected raise none.
            foreach (object tag in e.AddedItems)
            {
                RaiseEvent(new RoutedEventArgs(TagSelectionChangedEvent, tag));
            }
        }

        /// <summary>
        /// Setting TagsCollection to null also clears ItemsSource.
        /// </summary>
        private static void OnTagsCollectionChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            ((TagCloud)element).ItemsSource = (TagCollection)e.NewValue;
        }
    }
}
