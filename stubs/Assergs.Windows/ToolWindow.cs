// Stand-in of Assergs.Windows.ToolWindow: a window with a small title bar (maximize and close
// buttons) and a CloseCommand that closes the window it is executed on.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Assergs.Windows
{
    public class ToolWindow : Window
    {
        public static readonly RoutedCommand CloseCommand = new RoutedCommand("Close", typeof(ToolWindow));

        static ToolWindow()
        {
            CommandManager.RegisterClassCommandBinding(typeof(ToolWindow), new CommandBinding(CloseCommand, (sender, e) => ((Window)sender).Close()));
        }

        public ToolWindow()
        {
            WindowStyle = WindowStyle.ToolWindow;
            Width = 420;
            Height = 360;
            Template = CreateTemplate();
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Properties, (sender, e) =>
                WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized));
        }

        /// <summary>
        /// A title bar with the _MaximizeButton and a close button above the window's content.
        /// </summary>
        private static ControlTemplate CreateTemplate()
        {
            var maximize = new FrameworkElementFactory(typeof(Button), "_MaximizeButton");
            maximize.SetValue(ContentControl.ContentProperty, "\u25A1");
            maximize.SetValue(ButtonBase.CommandProperty, ApplicationCommands.Properties);
            var close = new FrameworkElementFactory(typeof(Button), "_CloseButton");
            close.SetValue(ContentControl.ContentProperty, "\u2715");
            close.SetValue(ButtonBase.CommandProperty, CloseCommand);
            var bar = new FrameworkElementFactory(typeof(StackPanel));
            bar.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            bar.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            bar.SetValue(DockPanel.DockProperty, Dock.Top);
            bar.AppendChild(maximize);
            bar.AppendChild(close);
            var content = new FrameworkElementFactory(typeof(AdornerDecorator));
            content.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            var layout = new FrameworkElementFactory(typeof(DockPanel));
            layout.AppendChild(bar);
            layout.AppendChild(content);
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, SystemColors.ControlBrush);
            border.AppendChild(layout);
            return new ControlTemplate(typeof(ToolWindow)) { VisualTree = border };
        }
    }
}
