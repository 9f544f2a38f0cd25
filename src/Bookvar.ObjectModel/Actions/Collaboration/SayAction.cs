using System;
using System.Runtime.Serialization;

namespace Bookvar.ObjectModel.Actions.Collaboration
{
    /// <summary>
    /// A chat message of a user to all others.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SayAction : ActionBase
    {
        public SayAction(CollaborationUser user, string message)
        {
            User = user;
            Message = message;
            PublisherGuid = user.ID;
        }

        [DataMember]
        public CollaborationUser User { get; set; }

        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Hands the message to the receiving side's events publisher, which shows it.
        /// </summary>
        public override void Execute(IExecutionContext context)
        {
            ICollaborationEventsPublisher publisher = context as ICollaborationEventsPublisher;
            if (publisher != null)
            {
                publisher.PublishUserSaid(User, Message);
            }
        }
    }
}
