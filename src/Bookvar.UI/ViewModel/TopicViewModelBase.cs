using Bookvar.ObjectModel;

namespace Bookvar.UI.ViewModel
{
    /// <summary>
    /// A view model of one topic.
    /// </summary>
    public abstract class TopicViewModelBase : ViewModelBase
    {
        private readonly Topic topic;

        protected TopicViewModelBase(Topic topic)
        {
            this.topic = topic;
        }

        public Topic Topic
        {
            get { return topic; }
        }
    }
}
