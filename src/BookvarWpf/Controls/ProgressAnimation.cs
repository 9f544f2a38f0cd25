/*
 * Shows a dashed 32-pixel ring that spins once per second while running and, while stopped, is
 * hidden and takes no layout space. Start and Stop can be called repeatedly and in any order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace BookvarWpf.Controls
{
    /// <summary>
    /// A turning ring shown while something loads: Start shows it, Stop hides it.
    /// </summary>
    public class ProgressAnimation : ContentControl
    {
        /// <summary>
        /// The pivot 16,16 is the centre of the 32 by 32 ellipse, so the ring turns in place
        /// instead of swinging around its corner.
        /// </summary>
        private readonly RotateTransform rotation = new RotateTransform(0, 16, 16);

        public ProgressAnimation()
        {
            Content = new Ellipse
                          {
                              Width = 32,
                              Height = 32,
                              Stroke = Brushes.SteelBlue,
                              StrokeThickness = 4,
                              StrokeDashArray = new DoubleCollection { 3, 2 },
                              RenderTransform = rotation,
                          };
            Visibility = Visibility.Collapsed;
            IsHitTestVisible = false;
        }

        public void Start()
        {
            Visibility = Visibility.Visible;
            // Calling Start again replaces the running animation, so the ring restarts from 0
            // degrees.
            rotation.BeginAnimation(RotateTransform.AngleProperty,
                new DoubleAnimation(0, 360, TimeSpan.FromSeconds(1)) { RepeatBehavior = RepeatBehavior.Forever });
        }

        public void Stop()
        {
            // Passing null removes the animation, and the angle falls back to its base value 0.
            rotation.BeginAnimation(RotateTransform.AngleProperty, null);
            Visibility = Visibility.Collapsed;
        }
    }
}
