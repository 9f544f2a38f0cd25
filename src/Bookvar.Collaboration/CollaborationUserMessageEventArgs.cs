/*
 * Event data pairing a collaboration user, passed to the base class, with a text message that can
 * be replaced after construction.
 */
using System;

using Bookvar.ObjectModel;

namespace Bookvar.Collaboration
{
    public class CollaborationUserMessageEventArgs : CollaborationUserEventArgs
    {
        public CollaborationUserMessageEventArgs(CollaborationUser user, string message)
            : base(user)
        {
            // A null message stops construction here, so the field is never assigned.
            if (message == null) throw new ArgumentNullException("message");

            this.message = message;
        }

        private string message;

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

    }
}
