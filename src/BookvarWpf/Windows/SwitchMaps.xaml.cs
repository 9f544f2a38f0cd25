/*
 * Shows one thumbnail per loaded mind map in a horizontal list and lets the caller step through
 * the maps or jump to one. Pictures are built in the collection's order, so a list index is also
 * an index into loadedMaps. On selection change the list scrolls itself: startViewPosition tracks
 * the scroll position, reaching four past it scrolls 200 to the right, and returning to the first
 * map scrolls back to the start.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Collections;

namespace BookvarWpf.Windows
{
    public partial class SwitchMaps
    {
        private MindmapCollection loadedMaps;
        private int startViewPosition;

        public SwitchMaps(MindmapCollection loadedMaps)
        {
            InitializeComponent();
            this.loadedMaps = loadedMaps;
            var pictures = new List<Picture>();
            foreach (var item in loadedMaps)
            {
                pictures.Add(new Picture(item.MainTopic.Thumbnail));
            }
            lstMaps.ItemsSource = pictures;
            lstMaps.SelectionChanged += lstMaps_SelectionChanged;
        }

        private void lstMaps_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Example: with startViewPosition 0, selecting index 4 scrolls by 200 and moves the
            // trigger to index 5.
            if(lstMaps.SelectedIndex == startViewPosition + 4)
            {
                ScrollViewer sv = FindVisualChild(lstMaps);
                if(sv != null)
                   sv.ScrollToHorizontalOffset(sv.HorizontalOffset + 200);
                startViewPosition++;
                return;
            }
            if(lstMaps.SelectedIndex == 0)
            {
                startViewPosition = 0;
                ScrollViewer sv = FindVisualChild(lstMaps);
                if(sv != null)
                    sv.ScrollToHorizontalOffset(0);
            }
        }
        
        /// <summary>
        /// Depth-first search that returns the first ScrollViewer found under obj, or null if there
        /// is none.
        /// </summary>
        private static ScrollViewer FindVisualChild(DependencyObject obj)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child is ScrollViewer)
                    return child as ScrollViewer;
                
                ScrollViewer childOfChild = FindVisualChild(child);
                if (childOfChild != null)
                    return childOfChild;
            }
            return null;
        }

        internal void MoveToNextMap()
        {
            // Wraps from the last map to the first, which also resets the scroll through the
            // selection handler.
            if(lstMaps.SelectedIndex == lstMaps.Items.Count - 1)
            {
                lstMaps.SelectedIndex = 0;
                return;
            }
            lstMaps.SelectedIndex++;
        }

        internal void SetCurrentMap(MindMap mindMap)
        {
            for (int i = 0; i < loadedMaps.Count; i++)
            {
                MindMap item = loadedMaps[i];
                // Maps are matched by main topic ID, and with no match the selection is left as it
                // was.
                if(item.MainTopic.ID == mindMap.MainTopic.ID)
                {
                    lstMaps.SelectedIndex = i;
                    return;
                }
            }
        }
    }
}
