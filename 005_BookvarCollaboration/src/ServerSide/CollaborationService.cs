using System.ServiceModel;
using Bookvar.ApplicationModel;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions.Collaboration;

namespace Bookvar.Collaboration.ServerSide
{
    /// <summary>
    /// One session per joined user; the map and the host's execution context are shared.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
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
