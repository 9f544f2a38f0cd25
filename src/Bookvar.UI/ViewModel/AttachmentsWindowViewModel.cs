using System.Windows.Data;
using Bookvar.ObjectModel;
using Bookvar.UI.SystemObjectCommands;

namespace Bookvar.UI.ViewModel
{
    /// <summary>
    /// The attachments window's model: the topic's attachments, the selected one, and the
    /// commands that add a file and save the selected attachment as a file.
    /// </summary>
    public class AttachmentsWindowViewModel : TopicViewModelBase
    {
        private readonly MindMap mindmap;
        private Attachment selectedAttachment;

        public AttachmentsWindowViewModel(MindMap mindmap, Topic topic)
            : base(topic)
        {
            this.mindmap = mindmap;
        }

        public MindMap Mindmap
        {
            get { return mindmap; }
        }

        public Attachment SelectedAttachment
        {
            get { return selectedAttachment; }
            set { SetFieldValue(PropertyUtility.GetName(() => SelectedAttachment), ref selectedAttachment, value); }
        }

        public BindingBase CreateTopicAttachmentsBinding()
        {
            return new Binding(PropertyUtility.GetName(() => Topic.Attachments)) { Source = Topic };
        }

        protected override void InitializeCommands()
        {
            base.InitializeCommands();
            Commands.Add(new AddAttachmentCommand(this));
            Commands.Add(new SaveAttachmentAsCommand(this));
        }
    }
}
