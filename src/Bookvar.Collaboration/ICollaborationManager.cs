/*
 * Declares what the program asks of a collaboration session: hosting a map or connecting to a host
 * by address, fetching the shared map, chatting to everyone or to one user, and stopping, with
 * events raised as the server starts, users join, leave or talk, and connections end.
 */
using System;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Collections;

namespace Bookvar.Collaboration
{
    /// <summary>
    /// Hosts or joins a collaboration session on a map: chat, the users list and shared edits.
    /// </summary>
    public interface ICollaborationManager
    {
        CollaborationMode CollaborationMode { get; }

        CollaborationUser CurrentCollaborationUser { get; }

        CollaborationUserCollection CollaborationUsers { get; }

        void StartServer(string hostName, MindMap map);

        void StartServer(string hostName, MindMap map, Uri hostAddress);

        void ConnectToServer(string uri);

        /// <summary>
        /// Follows the Begin/End asynchronous pattern: the IAsyncResult returned here is what
        /// EndConnectToServer takes.
        /// </summary>
        IAsyncResult BeginConnectToServer(string serverAddress, string clientName, AsyncCallback callback);

        CollaborationUser[] EndConnectToServer(IAsyncResult asyncResult);

        MindMap GetMindmap();

        void Say(string message);

        void Whisper(Guid userKey, string message);

        void StopCollaboration();

        event EventHandler ServerStarted;

        event EventHandler ClientConnected;

        event EventHandler CollaborationStopped;

        event EventHandler<CollaborationUserMessageEventArgs> UserSaid;

        event EventHandler<CollaborationUserMessageEventArgs> UserWhispered;

        event EventHandler<CollaborationUserEventArgs> UserJoined;

        event EventHandler<CollaborationUserEventArgs> UserLeft;

        event EventHandler ConnectionToServerLost;

        event EventHandler ServerStopped;
    }
}
