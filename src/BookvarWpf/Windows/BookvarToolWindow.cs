/*
 * Tool window that hides its maximize button after its template is applied. A depth-first search
 * of the visual tree looks for an element named "_MaximizeButton" and collapses it; if none is
 * found, the window is left unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Assergs.Windows;

namespace BookvarWpf.Windows
{
    public class BookvarToolWindow : ToolWindow
    {
        #region Public methods
        public override void OnApplyTemplate()
        {
            // The base call must come first, because the template's visual children only exist
            // once it has been applied.
            base.OnApplyTemplate();

            FrameworkElement maxButon = FindMaximizeButton(this);

            if (maxButon != null)
            {
                maxButon.Visibility = Visibility.Collapsed;
            }
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Returns the first match in pre-order, testing each child before its descendants, or null
        /// when no element in the subtree has that name.
        /// </summary>
        static FrameworkElement FindMaximizeButton(DependencyObject root)
        {
            int count = VisualTreeHelper.GetChildrenCount(root);

            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(root, i);
                FrameworkElement fe = child as FrameworkElement;

                if (fe != null && fe.Name == "_MaximizeButton")
                {
                    return fe;
                }

                fe = FindMaximizeButton(child);

                if (fe != null)
                {
                    return fe;
                }
            }

            return null;
        }
        #endregion
    }
}
