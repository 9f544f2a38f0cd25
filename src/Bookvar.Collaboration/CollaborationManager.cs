/*
 * Runs one collaboration session over a shared mind map, acting as the server, as a client, or as
 * neither. As server, StartServer publishes the map through CollaborationService, registers a
 * users manager in the service layer and opens a ServiceHost; local map actions then go to every
 * user through that manager. As client, the calls must come in order: BeginConnectToServer, then
 * EndConnectToServer, then GetMindmap. That path opens a proxy, stores the joined user and the
 * user list, then loads the map and forwards its local actions through the proxy. Incoming
 * notifications arrive through the ICollaborationEventsPublisher methods, which update the
 * client-side user list and raise the matching events. All stop paths go through
 * DoStopCollaboration, which resets the shared mode, handlers and lists.
 */
using System;
using System.Collections.Generic;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions.Collaboration;
using Bookvar.Collaboration.ServerSide;
using System.ServiceModel;
using Bookvar.Collaboration.ClientSide;
using Bookvar.ObjectModel.Collections;
using Bookvar.ApplicationModel;
using System.Diagnostics.CodeAnalysis;
using Bookvar.ServiceModel;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows;
namespace Bookvar.Collaboration
{
    /// <summary>
    /// Provides the means to create and communicate with a collaboration session.
    /// Both hosting and joining collaboration is done using this object.
    /// </summary>
    public sealed class CollaborationManager : ICollaborationManager,
        ICollaborationEventsPublisher, IExecutionContext, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Used by clients only -> holds a proxy to call the server
        /// </summary>
        CollaborationProxy clientProxy;
        /// <summary>
        /// Holds the MindMap loaded from the server in case of a Client,
        /// or the one specified by the client in case of a Server
        /// </summary>
        MindMap mindmap;

        #endregion

        /// <summary>
        /// Static, so the host is shared by every instance; StopServer closes it only while this
        /// instance is in Server mode and the host is not already Closed.
        /// </summary>
        internal static ServiceHost myServiceHost;
       
        /// <summary>
        /// Private only used by the Server. holds the manager object to do all collaboration manipulation
        /// </summary>
        ICollaborationUsersManager serverUsersManager;



        #region Events

        /// <summary>
        /// Backing delegates for the explicit interface events below; each is raised by an On...
        /// helper further down.
        /// </summary>
        event EventHandler<CollaborationUserMessageEventArgs> userSaid;
        event EventHandler<CollaborationUserMessageEventArgs> userWhispered;
        event EventHandler<CollaborationUserEventArgs> userJoined;
        event EventHandler<CollaborationUserEventArgs> userLeft;
        event EventHandler collaborationStopped;
        event EventHandler serverStarted;
        event EventHandler connectionToServerLost;
        event EventHandler serverStopped;
        event EventHandler clientConnected;
        #endregion

        #region ICollaborationManager Members
        /// <summary>
        /// A new manager is idle: nothing is opened until StartServer or BeginConnectToServer
        /// changes the mode.
        /// </summary>
        public CollaborationManager()
        {
            collaborationMode = CollaborationMode.None;

            executionMode = ExecutionMode.Normal;
        }

        /// <summary>
        /// Looked up afresh on each use, so it reflects whatever StartServer registered and CleanUp
        /// removed.
        /// </summary>
        static ICollaborationUsersManager UsersManager
        {
            get
            {
                return BookvarApplication.Current.ServiceLayer.GetService<ICollaborationUsersManager>(); 
            }
        }
        CollaborationMode ICollaborationManager.CollaborationMode
        {
            get { return collaborationMode; }
        }

        /// <summary>
        /// In None mode the message goes nowhere. In Server mode a SayAction with the host as
        /// speaker goes to the users manager, and it is skipped if none is registered. In Client
        /// mode it goes to the server through the proxy.
        /// </summary>
        void ICollaborationManager.Say(string message)
        {
            switch (collaborationMode)
            {
                case CollaborationMode.None:
                    break;
                case CollaborationMode.Server:
                    ICollaborationUsersManager usersManager = BookvarApplication.Current.ServiceLayer.GetService<ICollaborationUsersManager>();

                    if (usersManager != null)
                    {
                        usersManager.InformProcessAction(new SayAction(usersManager.Host, message));
                    }
                    break;
                case CollaborationMode.Client:
                    // If the channel is not open, the message is dropped and the session is
                    // stopped instead of being sent.
                    if (clientProxy.State == CommunicationState.Opened)
                    {
                        try
                        {
                            clientProxy.ProcessAction(new SayAction(CurrentCollaborationUser, message));
                        }
                        catch (System.TimeoutException)
                        {
                            // A forced stop skips the Leave call, since the server did not answer
                            // in time; listeners learn of it through ConnectionToServerLost.
                            this.DoStopCollaboration(true);
                            this.OnConnectionToServerLost();
                        }
                    }
                    else
                    {
                        DoStopCollaboration(true);
                        OnConnectionToServerLost();
                    }
                    break;
                default:
                    // Reached only if a new CollaborationMode value is added; in release builds
                    // the message is silently dropped.
                    System.Diagnostics.Debug.Fail("Unexpected CollaborationMode");
                    break;
            }
        }

        void ICollaborationManager.Whisper(Guid userKey, string message)
        {
            throw new NotSupportedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// As server this is the host from the users manager. As client it is the user stored by
        /// EndConnectToServer, and it is null before that call and after CleanUp.
        /// </summary>
        public CollaborationUser CurrentCollaborationUser
        {
            get 
            {
                //while client and server
                switch (collaborationMode)
                {
                    case CollaborationMode.None:
                        return null;
                    case CollaborationMode.Server:
                        ICollaborationUsersManager usersManager = UsersManager;
                        if (usersManager != null)
                        {
                            return usersManager.Host;
                        }
                        return null;
                    case CollaborationMode.Client:
                        return currentClientUser;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Valid only as a connected client, otherwise it throws. A timeout stops the session
        /// forcefully and returns null, so callers must handle a null map.
        /// </summary>
        MindMap ICollaborationManager.GetMindmap()
        {
            
            if (collaborationMode != CollaborationMode.Client || clientProxy == null)
            {
                throw new InvalidOperationException("Client not connected / or already disconnected.");
            }

            try
            {
                MindMap map = clientProxy.GetMindmap();
                // The content of the map's pictures and attachments goes into the store of the
                // map, which is registered for that.
                BookvarApplication.Current.ServiceLayer.GetService<IPersistenceService>().RegisterMindmapForPersistence(map);
                FileContentTransfer.Store(map, FileContentTransfer.TopicsOf(map), map.FileContents);
                // Clearing the transferred contents after storing them keeps the map from carrying
                // that data any longer.
                map.FileContents = null;
                this.mindmap = map;
                // Subscribing only after the map is loaded means only later local changes are sent
                // to the server.
                map.ActionHappened += OnClientMindMapDoActionEvent;
                return map;
            }
            catch (TimeoutException)
            {
                DoStopCollaboration(true);
                OnConnectionToServerLost();
                return null;
            }
            

        }

        /// <summary>
        /// Does nothing unless this is a connected client. A timeout forces a stop and raises
        /// ConnectionToServerLost. Any other failure is logged and leads to a graceful stop, which
        /// still tries Leave and does not raise ConnectionToServerLost.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void SendAction(ActionBase action)
        {
            if (collaborationMode != CollaborationMode.Client || clientProxy == null)
            {
                return;
            }

            try
            {
                clientProxy.ProcessAction(action);
            }
            catch (System.TimeoutException)
            {
                DoStopCollaboration(true);
                OnConnectionToServerLost();
            }
            catch (Exception exception)
            {
                Logger.Log(exception.ToString());
                DoStopCollaboration();
            }
            
        }

        /// <summary>
        /// The check that no session is running comes before the argument checks, so a running
        /// session is reported first. hostAddress is passed to ServiceHost unchecked.
        /// </summary>
        public void StartServer(string hostName, MindMap map, Uri hostAddress)
        {
            ValidateCollaborationNotStarted();
            if (hostName == null)
            {
                throw new ArgumentNullException("hostName");
            }

            if (map == null)
            {
                throw new ArgumentNullException("map");
            }

            // The static map is set before the host opens, so service instances created for
            // joining users find it.
            CollaborationService.MindMap = map;
            this.mindmap = map;

            serverUsersManager = new CollaborationUsersManager(hostName);
            serverUsersManager.UserJoined += new EventHandler<CollaborationUserEventArgs>(serverUsersManager_UserJoined);
            serverUsersManager.UserLeft += new EventHandler<CollaborationUserEventArgs>(serverUsersManager_UserLeft);

            BookvarApplication.Current.ServiceLayer.AddService<ICollaborationUsersManager>(serverUsersManager);
            CollaborationService.SetExecutionContext(this);
            // From here on, every local action on the map is forwarded by
            // OnServerMindMapDoActionEvent unless execution is Private.
            map.ActionHappened += OnServerMindMapDoActionEvent;

            myServiceHost = new ServiceHost(typeof(CollaborationService), hostAddress);
            // The mode becomes Server only after Open returns, so if Open throws, the mode stays
            // None, and the users manager and the handlers are removed again.
            try
            {
                myServiceHost.Open();
            }
            catch
            {
                CleanUp();
                throw;
            }
            
            // OnServerStarted fires only after a successful Open, followed by the log line.
            collaborationMode = CollaborationMode.Server;
            OnServerStarted();

             Logger.Log("Server started.");      
       }
        /// <summary>
        /// Reads the address from the "addr" app setting; if it is missing, the Uri constructor
        /// throws before any state changes.
        /// </summary>
        public void StartServer(string hostName, MindMap map)
        {
            System.Uri hostAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["addr"]);
            StartServer(hostName, map, hostAddress); 
        }
        /// <summary>
        /// The server's user list lives in the users manager, so these handlers only re-raise its
        /// events without touching clientSideCollaborationUsers.
        /// </summary>
        void serverUsersManager_UserJoined(object sender, CollaborationUserEventArgs e)
        {
            OnUserJoined(e);
        }
        void serverUsersManager_UserLeft(object sender, CollaborationUserEventArgs e)
        {
            OnUserLeft(e);
        }

        void ICollaborationManager.ConnectToServer(string uri)
        {
            ValidateCollaborationNotStarted();
            
        }

        /// <summary>
        /// The mode becomes Client before the join completes, so a second start attempt throws and
        /// EndConnectToServer's mode check passes. If the join then fails, the mode stays Client
        /// until StopCollaboration is called.
        /// </summary>
        IAsyncResult ICollaborationManager.BeginConnectToServer(string serverAddress, string clientName, AsyncCallback callback)
        {
            ValidateCollaborationNotStarted();
            collaborationMode = CollaborationMode.Client;

            CollaborationServiceCallback serviceCallback = new CollaborationServiceCallback(this);
            InstanceContext context = new InstanceContext(serviceCallback);
            // The callback is built around this manager and passed through the InstanceContext, so
            // the server can reach this side.
            clientProxy = new CollaborationProxy(context, serverAddress);

            return clientProxy.BeginJoin(clientName, callback, null);
            
        }

        /// <summary>
        /// Completes the join started above, and rethrows whatever EndJoin throws. The user list is
        /// copied into a local collection, which PublishUserJoined and PublishUserLeft keep current
        /// afterwards.
        /// </summary>
        CollaborationUser[] ICollaborationManager.EndConnectToServer(IAsyncResult asyncResult)
        {
            if (collaborationMode != CollaborationMode.Client)
            {
                throw new InvalidOperationException("Collaboration client is not started.");
            }

            UserJoinResponse response = clientProxy.EndJoin(asyncResult);

            this.currentClientUser = response.CurrentUser;

            clientSideCollaborationUsers = new CollaborationUserCollection(response.Users);

            return response.Users;
        }

        /// <summary>
        /// Failures are logged and wrapped in CollaborationException. DoStopCollaboration's finally
        /// block has already cleaned up, reset the mode and raised CollaborationStopped by the time
        /// the exception leaves.
        /// </summary>
        void ICollaborationManager.StopCollaboration()
        {
            try
            {
                DoStopCollaboration();
            }
            catch (Exception exception)
            {
                Logger.Log(exception.ToString());
                throw new CollaborationException("Collaboration client error while disconnecting", exception);
            }
            
        }

        /// <summary>
        /// As server this reads the users manager's collection; as client it reads the local copy
        /// from EndConnectToServer. In None mode, or as a server with no registered manager, it
        /// asserts in debug builds and returns a new empty collection.
        /// </summary>
        public CollaborationUserCollection CollaborationUsers
        {
            get
            {
                if (collaborationMode == CollaborationMode.Server)
                {
                    ICollaborationUsersManager usersManager = UsersManager;
                    if (usersManager != null)
                    {
                        return usersManager.CollaborationUsers;
                    }
                }

                if (collaborationMode == CollaborationMode.Client)
                {
                    return clientSideCollaborationUsers;
                }

                System.Diagnostics.Debug.Assert(false);

                return new CollaborationUserCollection();
            }
        }

        /// <summary>
        /// Explicit interface events, each forwarding subscriptions to its private delegate field.
        /// </summary>
        event EventHandler ICollaborationManager.ServerStarted
        {
            add { serverStarted += value; }
            remove { serverStarted -= value; }
        }

        event EventHandler ICollaborationManager.ClientConnected
        {
            add { clientConnected += value; }
            remove { clientConnected -= value; }
        }

        event EventHandler ICollaborationManager.CollaborationStopped
        {
            add { collaborationStopped += value; }
            remove { collaborationStopped -= value; }
        }

        event EventHandler<CollaborationUserMessageEventArgs> ICollaborationManager.UserSaid
        {
            add { userSaid += value; }
            remove { userSaid -= value; }
        }

        event EventHandler<CollaborationUserMessageEventArgs> ICollaborationManager.UserWhispered
        {
            add { userWhispered += value; }
            remove { userWhispered -= value; }
        }

        event EventHandler<CollaborationUserEventArgs> ICollaborationManager.UserJoined
        {
            add { userJoined += value; }
            remove { userJoined -= value; }
        }

        event EventHandler<CollaborationUserEventArgs> ICollaborationManager.UserLeft
        {
            add { userLeft += value; }
            remove { userLeft -= value; }
        }

        event EventHandler ICollaborationManager.ConnectionToServerLost
        {
            add { connectionToServerLost += value; }
            remove { connectionToServerLost -= value; }
        }

        event EventHandler ICollaborationManager.ServerStopped
        {
            add { serverStopped += value; }
            remove { serverStopped -= value; }
        }
        #endregion

        #region ICollaborationEventsPublisher Members

        /// <summary>
        /// Each publisher method wraps its arguments and raises the matching event on this manager.
        /// </summary>
        void ICollaborationEventsPublisher.PublishUserSaid(CollaborationUser user, string message)
        {
            CollaborationUserMessageEventArgs args = new CollaborationUserMessageEventArgs(user, message);
            OnUserSaid(args);
        }

        void ICollaborationEventsPublisher.PublishUserWhispered(CollaborationUser user, string message)
        {
            CollaborationUserMessageEventArgs args = new CollaborationUserMessageEventArgs(user, message);
            OnUserWhispered(args);
        }

        void ICollaborationEventsPublisher.PublishUserJoined(CollaborationUser user)
        {
            // The list is updated before the event, so handlers already see the new user in
            // CollaborationUsers.
            clientSideCollaborationUsers.Add(user);
            CollaborationUserEventArgs args = new CollaborationUserEventArgs(user);
            OnUserJoined(args);
        }

        void ICollaborationEventsPublisher.PublishUserLeft(CollaborationUser user)
        {
            // Removed before the event, so handlers no longer find the user in CollaborationUsers.
            clientSideCollaborationUsers.Remove(user);
            CollaborationUserEventArgs args = new CollaborationUserEventArgs(user);
            OnUserLeft(args);
        }

        /// <summary>
        /// Stops gracefully, so CollaborationStopped is raised inside DoStopCollaboration first and
        /// ServerStopped comes after it.
        /// </summary>
        void ICollaborationEventsPublisher.PublishServerClosed(CollaborationUser host)
        {
            DoStopCollaboration();
            OnServerStopped();
        }

        #endregion

        #region ICollaborationInfo Members

        CollaborationMode IExecutionContext.CollaborationMode
        {
            get { return collaborationMode; }
        }

        /// <summary>
        /// While this is Private, both ActionHappened handlers return early and local map actions
        /// are not forwarded.
        /// </summary>
        ExecutionMode IExecutionContext.ExecutionMode
        {
            get { return executionMode; }
            set { executionMode = value; }
        }

        MainTopic IExecutionContext.MainTopic
        {
            // mindmap stays null until StartServer or GetMindmap sets it, so reading this earlier
            // throws NullReferenceException.
            get { return this.mindmap.MainTopic; }
        }

        /// <summary>
        /// The user is looked up by id in the current CollaborationUsers. An unknown id or a
        /// missing adorner service draws nothing.
        /// </summary>
        void IExecutionContext.HighlightTopic(Topic topic, Guid userId)
        {
           IAdornerService adornerService = BookvarApplication.Current.ServiceLayer.GetService<IAdornerService>();

            CollaborationUser user = GetUserById(userId);

            if (user == null || adornerService == null)
            {
                return;
            }

            UIElement adorner = CreateDefaultCollaborationTopicAdorner(user);

            adornerService.AdornTopic(topic, adorner, 
                Bookvar.ServiceModel.AdornerPosition.TopLeft, 
                Bookvar.ServiceModel.AdornerPlacement.Over);
        }

        /// <summary>
        /// Builds a 9 by 9 ellipse filled with the user's colour, with a margin of 7 at the top and
        /// 5 at the right. HighlightTopic places it over the topic's top-left corner.
        /// </summary>
        public static UIElement CreateDefaultCollaborationTopicAdorner(CollaborationUser user)
        {
            Ellipse ellipse = new Ellipse();
            ellipse.Width = 9;
            ellipse.Height = 9;
            ellipse.Fill = new SolidColorBrush(user.UserColor);
            ellipse.Margin = new Thickness(0, 7, 5, 0);
            return ellipse;
        }

        MindMap IExecutionContext.Mindmap
        {
            get { return mindmap; }
        }

        #endregion

        #region Privates

        /// <summary>
        /// Replaced by a new empty collection in CleanUp, and by the server's list in
        /// EndConnectToServer.
        /// </summary>
        CollaborationUserCollection clientSideCollaborationUsers;

        CollaborationUser currentClientUser;

        /// <summary>
        /// Set to Client by BeginConnectToServer, to Server by StartServer after Open succeeds, and
        /// back to None by DoStopCollaboration.
        /// </summary>
        CollaborationMode collaborationMode;

        ExecutionMode executionMode;

        /// <summary>
        /// Linear scan of CollaborationUsers; returns null when no user has the id.
        /// </summary>
        private CollaborationUser GetUserById(Guid id)
        {
            foreach (CollaborationUser user in this.CollaborationUsers)
            {
                if (user.ID == id)
                {
                    return user;
                }
            }

            return null;
        }

        /// <summary>
        /// Stamps the host's id as publisher and attaches file contents before handing the action
        /// to the users manager for distribution.
        /// </summary>
        private void OnServerMindMapDoActionEvent(object sender, ActionEventArgs e)
        {
            if (executionMode == ExecutionMode.Private)
            {
                return;
            }
            e.Action.PublisherGuid = UsersManager.Host.ID;
            AttachFileContents(e.Action);
            UsersManager.InformProcessAction(e.Action);
        }

        /// <summary>
        /// Skipped once the session has stopped. Otherwise the action, with any file contents
        /// attached, goes through SendAction, which also ignores it unless the proxy is still
        /// present.
        /// </summary>
        private void OnClientMindMapDoActionEvent(object sender, ActionEventArgs e)
        {
            if (executionMode == ExecutionMode.Private)
            {
                return;
            }

            if (collaborationMode != CollaborationMode.None)
            {
                Logger.Log("topic1_ActionHappened" + e.Action);
                AttachFileContents(e.Action);
                this.SendAction(e.Action);
            }
        }

        /// <summary>
        /// A changed topic travels with the content of its pictures and attachments, which the
        /// other side's store does not hold.
        /// </summary>
        private void AttachFileContents(ActionBase action)
        {
            // Only TopicChangedAction carries file contents; other actions pass through unchanged.
            var changed = action as TopicChangedAction;
            if (changed != null)
            {
                changed.FileContents = FileContentTransfer.Collect(mindmap, new[] { changed.Topic });
            }
        }
        #endregion Privates
        #region Private Methods


        /// <summary>
        /// Used at every start point, so a manager runs at most one session at a time.
        /// </summary>
        private void ValidateCollaborationNotStarted()
        {
            if (collaborationMode == CollaborationMode.Server ||
                collaborationMode == CollaborationMode.Client)
            {
                throw new InvalidOperationException("Collaboration already started.");
            }
        }

        private void DoStopCollaboration()
        {
            DoStopCollaboration(false);
        }

        /// <summary>
        /// The finally block runs even if StopServer or StopClient throws. Cleanup, the reset to
        /// None and CollaborationStopped therefore always happen, and the event fires even when no
        /// session was running.
        /// </summary>
        private void DoStopCollaboration(bool forcefully)
        {
            try
            {
                switch (collaborationMode)
                {
                    case CollaborationMode.None:
                        break;
                    case CollaborationMode.Server:
                        StopServer();
                        break;
                    case CollaborationMode.Client:
                        StopClient(forcefully);
                        break;
                    default:
                        System.Diagnostics.Debug.Fail("Unrecognized CollaborationMode.");
                        break;
                }
            }
            finally
            {
                CleanUp();

                collaborationMode = CollaborationMode.None;

                OnCollaborationStopped();
            }
        }

        private void StopClient()
        {
            StopClient(false);
        }

        /// <summary>
        /// Leave is attempted only on a graceful stop in Client mode; its failures are logged and
        /// swallowed. The finally block always aborts, closes and clears the proxy, so a later
        /// start builds a new one.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void StopClient(bool forcefully)
        {
            try
            {
                if (collaborationMode == CollaborationMode.Client && !forcefully)
                {
                    clientProxy.Leave();
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception.ToString());
            }
            finally
            {
                if (clientProxy != null)
                {
                    clientProxy.Abort();
                    clientProxy.Close();
                    clientProxy = null;
                }
            }
        }

        private void StopServer()
        {
            if (collaborationMode == CollaborationMode.Server)
            {
                // Users are told the server is closing before the host closes, while their
                // channels are still up.
                UsersManager.InformServerClosed();

                if (myServiceHost.State != CommunicationState.Closed)
                {
                    myServiceHost.Close();
                }
            }
        }

        /// <summary>
        /// Detaches both map handlers whatever the mode; in C#, removing a handler that was never
        /// attached is a no-op. The mindmap field itself is kept, so IExecutionContext.Mindmap
        /// still returns the last map.
        /// </summary>
        private void CleanUp()
        {
            if (this.serverUsersManager != null)
            {
                serverUsersManager.UserJoined -= serverUsersManager_UserJoined;
                serverUsersManager.UserLeft -= serverUsersManager_UserLeft;

                this.serverUsersManager = null;
            }
            
            if (mindmap != null)
            {
                mindmap.ActionHappened -= OnServerMindMapDoActionEvent;
                mindmap.ActionHappened -= OnClientMindMapDoActionEvent;
                // The content sent to joining users is not kept after the session.
                mindmap.FileContents = null;
            }

            // Removing the users manager service makes UsersManager stop returning the session's
            // manager.
            BookvarApplication.Current.ServiceLayer.RemoveService<ICollaborationUsersManager>();

            clientSideCollaborationUsers = new CollaborationUserCollection();

            currentClientUser = null;
        }

        /// <summary>
        /// Each raiser copies the delegate to a local before the null check, so a handler removed
        /// after the check does not cause a null call.
        /// </summary>
        private void OnUserSaid(CollaborationUserMessageEventArgs eventArgs)
        {
            EventHandler<CollaborationUserMessageEventArgs> temp = userSaid;
            if (temp != null)
            {
                temp(this, eventArgs);
            }
        }

        private void OnUserWhispered(CollaborationUserMessageEventArgs eventArgs)
        {
            EventHandler<CollaborationUserMessageEventArgs> temp = userWhispered;
            if (temp != null)
            {
                temp(this, eventArgs);
            }
        }

        private void OnUserJoined(CollaborationUserEventArgs eventArgs)
        {
            EventHandler<CollaborationUserEventArgs> temp = userJoined;
            if (temp != null)
            {
                temp(this, eventArgs);
            }
        }

        private void OnUserLeft(CollaborationUserEventArgs eventArgs)
        {
            EventHandler<CollaborationUserEventArgs> temp = userLeft;
            if (temp != null)
            {
                temp(this, eventArgs);
            }
        }

        private void OnServerStarted()
        {
            EventHandler temp = serverStarted;
            if (temp != null)
            {
                temp(this, EventArgs.Empty);
            }
        }

        private void OnCollaborationStopped()
        {
            EventHandler temp = collaborationStopped;
            if (temp != null)
            {
                temp(this, EventArgs.Empty);
            }
        }

        private void OnConnectionToServerLost()
        {
            EventHandler temp = connectionToServerLost;
            if (temp != null)
            {
                temp(this, EventArgs.Empty);
            }
        }

        private void OnServerStopped()
        {
            EventHandler temp = serverStopped;
            if (temp != null)
            {
                temp(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the client proxy only, and only if it is still present; the static service host
        /// is left as it is.
        /// </summary>
        public void Dispose()
        {
            if (clientProxy != null)
            {
                ((IDisposable)clientProxy).Dispose();
            }
        }


    }
}
