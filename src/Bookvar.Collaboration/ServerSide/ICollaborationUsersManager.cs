/*
 * The host-side registry CollaborationService calls as users join, send actions and leave; AddUser
 * receives each new user's callback channel, through which actions, joins, leaves and the closing
 * are relayed to joined users.
 */
using System;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions.Collaboration;
using Bookvar.ObjectModel.Collections;

namespace Bookvar.Collaboration.ServerSide
{
    /// <summary>
    /// The host's list of users and their callbacks.
    /// </summary>
    public interface ICollaborationUsersManager
    {
        CollaborationUser Host { get; }

        CollaborationUserCollection CollaborationUsers { get; }

        event EventHandler<CollaborationUserEventArgs> UserJoined;

        event EventHandler<CollaborationUserEventArgs> UserLeft;

        UserJoinResponse AddUser(string userName, ICollaborationServiceCallback callback);

        void RemoveUser(CollaborationUser user);

        void InformProcessAction(ActionBase action);

        void InformServerClosed();
    }
}
