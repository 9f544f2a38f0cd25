using System.ServiceModel;
using Bookvar.ApplicationModel;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions.Collaboration;

namespace Bookvar.Collaboration.ServerSide
{
    /// <summary>
    /// One session per joined user; the map and the host's execution context are shared. Calls
    /// run on the service's own threads, so the host's UI thread can close the service while a
    /// user leaves; what needs the UI is moved onto it (UiThread).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class CollaborationService : ICollaborationService
    {
        private static IExecutionContext executionContext;
        private CollaborationUser user;

        public static MindMap MindMap { get; set; }

        internal static IExecutionContext ExecutionContext
        {
            get { return executionContext; }
        }

        public static void SetExecutionContext(IExecutionContext context)
        {
            executionContext = context;
        }

        private static ICollaborationUsersManager UsersManager
        {
            get { return BookvarApplication.Current.ServiceLayer.GetService<ICollaborationUsersManager>(); }
        }

        public UserJoinResponse Join(string userName)
        {
            UserJoinResponse response = UsersManager.AddUser(userName, OperationContext.Current.GetCallbackChannel<ICollaborationServiceCallback>());
            user = response.CurrentUser;
            return response;
        }

        public MindMap GetMindmap()
        {
            UiThread.Invoke(() => MindMap.FileContents = FileContentTransfer.Collect(MindMap, FileContentTransfer.TopicsOf(MindMap)));
            return MindMap;
        }

        public void ProcessAction(ActionBase action)
        {
            action.PublisherGuid = user.ID;
            UsersManager.InformProcessAction(action);
        }

        public void Leave()
        {
            ICollaborationUsersManager usersManager = UsersManager;
            if (usersManager != null)
            {
                usersManager.RemoveUser(user);
            }
        }
    }
}
