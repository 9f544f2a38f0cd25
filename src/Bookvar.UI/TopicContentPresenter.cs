/*
 * Draws one topic inside a rounded frame: the topic's image resources, then its name, then a gray
 * line of marks for a note, attachments and a hyperlink. The content is rebuilt whenever the
 * topic's resources, attachments or any property but Name change; the name itself follows the
 * topic through a binding. Its X and Y come from the MindMapPanel, and the frame's border shows
 * whether it is selected. It also binds the topic's commands and key gestures to itself, so they
 * work while it has focus.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Bookvar.ApplicationModel;
using Bookvar.ObjectModel;
using Bookvar.ServiceModel;
using Bookvar.UI.ViewModel;

namespace Bookvar.UI
{
    /// <summary>
    /// Shows one topic on the map panel: its pictures above its name, with marks for a note,
    /// attachments and a hyperlink. Its place is the topic's position on the map.
    /// </summary>
    public class TopicContentPresenter : ContentControl
    {
        private readonly Topic topic;
        private readonly MindMapPanel panel;
        /// <summary>
        /// The one frame is kept for the presenter's life; BuildContent only replaces its child, so
        /// the selection border survives rebuilds.
        /// </summary>
        private readonly Border frame = new Border();
        private bool isSelected;

        public TopicContentPresenter(Topic topic, MindMapPanel panel)
        {
            this.topic = topic;
            this.panel = panel;
            // Focusable lets the presenter take keyboard focus, so the input bindings added below
            // can fire.
            Focusable = true;
            frame.CornerRadius = new CornerRadius(6);
            frame.Padding = new Thickness(8, 4, 8, 4);
            frame.BorderThickness = new Thickness(1.5);
            frame.Background = Brushes.AliceBlue;
            frame.BorderBrush = Brushes.SteelBlue;
            Content = frame;
            topic.Resources.CollectionChanged += OnTopicChanged;
            topic.Attachments.CollectionChanged += OnTopicChanged;
            topic.PropertyChanged += OnTopicPropertyChanged;
            ViewModelBase.AddCommandAndInputBindings(this, new TopicViewModel(topic));
            // The content is built once here, and again by the handlers on each change.
            BuildContent();
        }

        public Topic Topic
        {
            get { return topic; }
        }

        public double X
        {
            get
            {
                // A topic the panel has no position for is placed at 0.
                TopicPosition position = panel.PositionOf(topic);
                return position != null ? position.X : 0;
            }
        }

        public double Y
        {
            get
            {
                TopicPosition position = panel.PositionOf(topic);
                return position != null ? position.Y : 0;
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                // Selected: dark orange border 2.5 wide; not selected: steel blue border 1.5 wide,
                // the same as the constructor sets.
                frame.BorderBrush = value ? Brushes.DarkOrange : Brushes.SteelBlue;
                frame.BorderThickness = new Thickness(value ? 2.5 : 1.5);
            }
        }

        /// <summary>
        /// Returns the presenter that holds the element (or is it), or null.
        /// </summary>
        internal static TopicContentPresenter FromElement(DependencyObject element)
        {
            // Walks up the visual tree from the element, so a click on an image or text inside a
            // presenter finds the presenter.
            while (element != null && !(element is TopicContentPresenter))
            {
                element = VisualTreeHelper.GetParent(element);
            }
            return (TopicContentPresenter)element;
        }

        private void OnTopicChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BuildContent();
        }

        private void OnTopicPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Name is left out because the name TextBlock is bound to it and updates itself.
            if (e.PropertyName != "Name")
            {
                BuildContent();
            }
        }

        private void BuildContent()
        {
            var content = new StackPanel();
            MindMap map = panel.Mindmap;
            var persistence = BookvarApplication.Current.ServiceLayer.GetService<IPersistenceService>();
            foreach (Resource resource in topic.Resources)
            {
                // With no map or no persistence service no stream is loaded, so no images are
                // shown.
                Stream stream = map != null && persistence != null ? persistence.LoadFileResourceFromPersistence(map.Key, resource) : null;
                if (resource.ResourceType == ResourceType.Image && stream != null)
                {
                    var picture = new BitmapImage();
                    picture.BeginInit();
                    // OnLoad reads the whole picture at EndInit instead of when it is first drawn.
                    picture.CacheOption = BitmapCacheOption.OnLoad;
                    picture.StreamSource = stream;
                    picture.EndInit();
                    content.Children.Add(new Image { Source = picture, Stretch = Stretch.None, Margin = new Thickness(0, 0, 0, 4) });
                }
            }
            // Main topics get a 16 point name, all others 12.
            var name = new TextBlock { FontSize = topic is MainTopic ? 16 : 12, HorizontalAlignment = HorizontalAlignment.Center };
            name.SetBinding(TextBlock.TextProperty, new Binding("Name") { Source = topic });
            content.Children.Add(name);
            // Each mark starts with a space: a note and two attachments give " [note] [2
            // attached]", trimmed below to "[note] [2 attached]".
            string marks = (topic.Note != null ? " [note]" : string.Empty) +
                           (topic.Attachments.Count > 0 ? " [" + topic.Attachments.Count + " attached]" : string.Empty) +
                           (topic.Hyperlink != null ? " [link]" : string.Empty);
            // When the topic has none of the three, no marks line is added.
            if (marks.Length > 0)
            {
                content.Children.Add(new TextBlock { Text = marks.Trim(), FontSize = 9, Foreground = Brushes.Gray, HorizontalAlignment = HorizontalAlignment.Center });
            }
            frame.Child = content;
        }
    }
}
