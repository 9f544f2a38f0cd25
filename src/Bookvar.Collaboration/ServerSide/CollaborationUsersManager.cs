/*
 * Tracks the users of a hosted session and relays between them. Joins and leaves update the user
 * list on the UI thread and are announced to the other users; actions are applied to the host's
 * map and forwarded; closing tells everyone. Callbacks sit in a locked dictionary because service
 * calls arrive on several threads, and every remote call is made outside the lock on a snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Media;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions.Collaboration;
using Bookvar.ObjectModel.Collections;

namespace Bookvar.Collaboration.ServerSide
{
    /// <summary>
    /// Keeps the host and the joined users, each with a colour of its own, and passes every
    /// action on: it is applied to the host's map (unless the host did it) and sent to every
    /// other user.
    /// </summary>
    public class CollaborationUsersManager : ICollaborationUsersManager
    {
        /// <summary>
        /// The host always takes the first colour; joined users cycle through the rest by how many
        /// callbacks exist, so with seven users joined the next gets index (7 + 1) % 8 = 0, the
        /// host's colour again.
        /// </summary>
        private static readonly Color[] Palette = { Colors.Red, Colors.Green, Colors.Blue, Colors.Orange, Colors.Purple, Colors.Teal, Colors.Brown, Colors.Magenta };
        private readonly CollaborationUser host;
        /// <summary>
        /// Changed only inside UiThread.Invoke; the host is its first member and has no entry in
        /// callbacks.
        /// </summary>
        private readonly CollaborationUserCollection users = new CollaborationUserCollection();
        private readonly Dictionary<Guid, ICollaborationServiceCallback> callbacks = new Dictionary<Guid, ICollaborationServiceCallback>();

        public CollaborationUsersManager(string hostName)
        {
            host = new CollaborationUser(hostName, Palette[0]);
            users.Add(host);
        }

        public event EventHandler<CollaborationUserEventArgs> UserJoined;

        public event EventHandler<CollaborationUserEventArgs> UserLeft;

        public CollaborationUser Host
        {
            get { return host; }
        }

        public CollaborationUserCollection CollaborationUsers
        {
            get { return users; }
        }

        public UserJoinResponse AddUser(string userName, ICollaborationServiceCallback callback)
        {
            CollaborationUser user;
            KeyValuePair<Guid, ICollaborationServiceCallback>[] others;
            lock (callbacks)
            {
                user = new CollaborationUser(userName, Palette[(callbacks.Count + 1) % Palette.Length]);
                // The snapshot is taken before the new user is added, so the UserJoined notice
                // goes only to those already there.
                others = callbacks.ToArray();
                callbacks.Add(user.ID, callback);
            }
            UiThread.Invoke(() =>
                                {
                                    users.Add(user);
                                    OnUserEvent(UserJoined, user);
                                });
            Send(others, c => c.UserJoined(user));
            // The UI-thread add has already run, so Users includes the new user.
            return new UserJoinResponse { CurrentUser = user, Users = users.ToArray() };
        }

        public void RemoveUser(CollaborationUser user)
        {
            KeyValuePair<Guid, ICollaborationServiceCallback>[] others;
            lock (callbacks)
            {
                // A user already removed, for instance after a failed send or a server close,
                // makes a repeated call do nothing.
                if (!callbacks.Remove(user.ID))
                {
                    return;
                }
                others = callbacks.ToArray();
            }
            UiThread.Invoke(() =>
                                {
                                    users.Remove(user.ID);
                                    OnUserEvent(UserLeft, user);
                                });
            Send(others, c => c.UserLeft(user));
        }

        public void InformProcessAction(ActionBase action)
        {
            // Only actions published by joined users are applied to the host's map here, in
            // private mode so they are not published back.
            if (action.PublisherGuid != host.ID)
            {
                UiThread.Apply(action, CollaborationService.ExecutionContext);
            }
            KeyValuePair<Guid, ICollaborationServiceCallback>[] others;
            lock (callbacks)
            {
                // The host has no callback entry, so a host action goes to every joined user and a
                // user's action to all but that user.
                others = callbacks.Where(c => c.Key != action.PublisherGuid).ToArray();
            }
            Send(others, c => c.ProcessAction(action));
        }

        public void InformServerClosed()
        {
            KeyValuePair<Guid, ICollaborationServiceCallback>[] all;
            lock (callbacks)
            {
                all = callbacks.ToArray();
                // Clearing before sending makes any RemoveUser caused by a failed send return at
                // once, so no leave notices follow the close.
                callbacks.Clear();
            }
            Send(all, c => c.ServerClosed(host));
        }

        /// <summary>
        /// Calls each user's callback; a user who cannot be reached any more is removed.
        /// </summary>
        private void Send(IEnumerable<KeyValuePair<Guid, ICollaborationServiceCallback>> targets, Action<ICollaborationServiceCallback> call)
        {
            foreach (KeyValuePair<Guid, ICollaborationServiceCallback> target in targets)
            {
                try
                {
                    call(target.Value);
                }
                catch (Exception exception) when (exception is CommunicationException || exception is TimeoutException)
                {
                    CollaborationUser lost = users.FirstOrDefault(u => u.ID == target.Key);
                    if (lost != null)
                    {
                        // RemoveUser announces the loss to the remaining users, through Send
                        // again.
                        RemoveUser(lost);
                    }
                }
            }
        }

        private void OnUserEvent(EventHandler<CollaborationUserEventArgs> handler, CollaborationUser user)
        {
            if (handler != null)
            {
                handler(this, new CollaborationUserEventArgs(user));
            }
        }
    }
}
