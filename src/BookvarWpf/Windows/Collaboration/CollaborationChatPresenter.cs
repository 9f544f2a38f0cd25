/*
 * Presenter linking a chat view to the collaboration manager taken from the application's service
 * layer. The constructor subscribes to UserSaid and CollaborationStopped, so incoming messages are
 * forwarded to the view. When collaboration stops, both handlers are removed before the view is
 * closed.
 */
using System;
using Bookvar.ApplicationModel;
using Bookvar.Collaboration;

namespace BookvarWpf.Windows.Collaboration
{
    public class CollaborationChatPresenter : ICollaborationChatPresenter
    {
        readonly ICollaborationManager collaborationManager;
        readonly ICollaborationChatView view;

        public CollaborationChatPresenter(ICollaborationChatView view)
        {
            this.view = view;

            collaborationManager = BookvarApplication.Current.ServiceLayer.GetService<ICollaborationManager>();

            collaborationManager.UserSaid += OnUserSaid;
            collaborationManager.CollaborationStopped += OnCollaborationClosed;
        }

        public void SendMessage(string message)
        {
            collaborationManager.Say(message);

            // The sent message is echoed to the view only when a current collaboration user
            // exists; otherwise it is sent without being shown locally.
            if (collaborationManager.CurrentCollaborationUser != null)
            {
                view.UserSaid(collaborationManager.CurrentCollaborationUser, message);
            }
        }

        void OnCollaborationClosed(object sender, EventArgs e)
        {
            Close();
        }

        void OnUserSaid(object sender, CollaborationUserMessageEventArgs e)
        {
            view.UserSaid(e.User, e.Message);
        }

        void Close()
        {
            collaborationManager.UserSaid -= OnUserSaid;
            collaborationManager.CollaborationStopped -= OnCollaborationClosed;

            view.Close();
        }
    }
}
