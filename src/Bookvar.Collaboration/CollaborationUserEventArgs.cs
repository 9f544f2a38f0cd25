using System;
using Bookvar.ObjectModel;

namespace Bookvar.Collaboration
{
    /// <summary>
    /// Names the user an event of a collaboration session is about.
    /// </summary>
    public class CollaborationUserEventArgs : EventArgs
    {
        public CollaborationUserEventArgs(CollaborationUser user)
        {
            User = user;
        }

        public CollaborationUser User { get; private set; }
    }
}
