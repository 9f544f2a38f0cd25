using System.Runtime.Serialization;
using System.ServiceModel;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions.Collaboration;

namespace Bookvar.Collaboration.ServerSide
{
    /// <summary>
    /// The session service of a collaboration host: a user joins, gets the map, sends actions
    /// and leaves.
    /// </summary>
    [ServiceContract(Namespace = "http://bookvar/collaboration", SessionMode = SessionMode.Required, CallbackContract = typeof(ICollaborationServiceCallback))]
    public interface ICollaborationService
    {
        [OperationContract(IsInitiating = true)]
        UserJoinResponse Join(string userName);

        [OperationContract(IsInitiating = false)]
        MindMap GetMindmap();

        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void ProcessAction(ActionBase action);

        [OperationContract(IsOneWay = true, IsInitiating = false, IsTerminating = true)]
        void Leave();
    }

    /// <summary>
    /// What the host tells each joined user.
    /// </summary>
    public interface ICollaborationServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void ProcessAction(ActionBase action);

        [OperationContract(IsOneWay = true)]
        void UserJoined(CollaborationUser user);

        [OperationContract(IsOneWay = true)]
        void UserLeft(CollaborationUser user);

        [OperationContract(IsOneWay = true)]
        void ServerClosed(CollaborationUser host);
    }

    /// <summary>
    /// The answer to a join: the joined user and everyone in the session.
    /// </summary>
    [DataContract(Namespace = "http://bookvar/collaboration")]
    public class UserJoinResponse
    {
        [DataMember]
        public CollaborationUser CurrentUser { get; set; }

        [DataMember]
        public CollaborationUser[] Users { get; set; }
    }
}
