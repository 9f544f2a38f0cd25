using System.ServiceModel;
using Bookvar.Collaboration.ServerSide;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions.Collaboration;

namespace Bookvar.Collaboration.ClientSide
{
    /// <summary>
    /// Receives the host's calls and hands them to the events publisher on the UI thread;
    /// received actions are applied to the local map privately, so they are not sent back.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class CollaborationServiceCallback : ICollaborationServiceCallback
    {
        private readonly ICollaborationEventsPublisher publisher;

        public CollaborationServiceCallback(ICollaborationEventsPublisher publisher)
        {
            this.publisher = publisher;
        }

        public void ProcessAction(ActionBase action)
        {
            UiThread.Apply(action, (IExecutionContext)publisher);
        }

        public void UserJoined(CollaborationUser user)
        {
            UiThread.Invoke(() => publisher.PublishUserJoined(user));
        }

        public void UserLeft(CollaborationUser user)
        {
            UiThread.Invoke(() => publisher.PublishUserLeft(user));
        }

        public void ServerClosed(CollaborationUser host)
        {
            UiThread.Invoke(() => publisher.PublishServerClosed(host));
        }
    }
}
