/*
 * Places adorners over the topics of a mind map panel. Each AdornTopic overload looks up the
 * topic's presenter on the panel by the topic's ID, wraps that presenter in an adorner, adds the
 * adorner to the panel's adorner layer and returns it. When no presenter is found it returns null
 * and adds nothing. AddAdorner and RemoveAdorner accept any IAdorner but act only when it is also
 * a WPF Adorner; any other implementation is ignored without error.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Bookvar.ObjectModel;
using Bookvar.ServiceModel;

namespace Bookvar.UI.Adorners
{
    public class AdornerService : IAdornerService
    {
        private readonly MindMapPanel mapPanel;

        public AdornerService(MindMapPanel mapPanel)
        {
            this.mapPanel = mapPanel;
        }

        #region IAdornerService Members

        public IAdorner AdornTopic(Topic topic)
        {
            // With no color given, the default outline is red.
            return AdornTopic(topic, Colors.Red);
        }
        
        public IAdorner AdornTopic(Topic topic, Color color)
        {
            TopicContentPresenter presenter = mapPanel.FindTopicContentPresenter(topic.ID);
            if (presenter != null)
            {
                // The default adorning element is the half-transparent rounded border built by
                // CreateDefaultTopicAdorner.
                AdornerContainer adorner = new AdornerContainer(presenter, CreateDefaultTopicAdorner(color));
                AdornerLayer.Add(adorner);
                return adorner;
            }
            return null;
        }
        
        public IAdorner AdornTopic(Topic topic, UIElement adorningElement)
        {
            TopicContentPresenter presenter = mapPanel.FindTopicContentPresenter(topic.ID);
            if (presenter != null)
            {
                AdornerContainer adorner = new AdornerContainer(presenter, adorningElement);
                AdornerLayer.Add(adorner);
                return adorner;
            }
            return null;

        }
        
        public IAdorner AdornTopic(Topic topic, UIElement adorningElement, AdornerPosition position, AdornerPlacement placement)
        {
            TopicContentPresenter presenter = mapPanel.FindTopicContentPresenter(topic.ID);
            if (presenter != null)
            {
                // Unlike the other overloads, this one uses a TopicAdorner, which also takes a
                // position and placement for the adorning element.
                TopicAdorner adorner = new TopicAdorner(presenter, adorningElement, position, placement);
                AdornerLayer.Add(adorner);
                return adorner;

            }
            return null;
        }
        
        public void AddAdorner(IAdorner adorner)
        {
            Adorner a = adorner as Adorner;
            if (a != null)
            {
                AdornerLayer.Add(a);
            }

        }

        public void RemoveAdorner(IAdorner adorner)
        {
            Adorner a = adorner as Adorner;
            if (a != null)
            {
                AdornerLayer.Remove(a);
            }
        }

        #endregion

        #region Private methods

        private static UIElement CreateDefaultTopicAdorner(Color color)
        {
            Color borderColor = color;
            // Setting ScA to 0.5 forces the alpha to half, so the outline is half transparent
            // whatever alpha the caller's color had.
            borderColor.ScA = 0.5f;

            Border border = new Border();
            border.BorderThickness = new Thickness(2);
            border.CornerRadius = new CornerRadius(7);
            border.Padding = new Thickness(2);
            border.BorderBrush = new SolidColorBrush (borderColor);
            // The border is not hit-testable, so clicks pass through it to the topic underneath.
            border.IsHitTestVisible = false;
            return border;
        }

        public AdornerLayer AdornerLayer
        {
            // The layer is searched for among the panel's visual ancestors on every access rather
            // than cached, and GetAdornerLayer gives null when there is none.
            get { return AdornerLayer.GetAdornerLayer(mapPanel); }
        }

        #endregion

       
    }
}
