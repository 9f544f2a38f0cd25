using Bookvar.ObjectModel;

namespace BookvarWpf.Windows.Collaboration
{
    /// <summary>
    /// The chat window as its presenter sees it.
    /// </summary>
    public interface ICollaborationChatView
    {
        void UserSaid(CollaborationUser user, string message);

        void Close();
    }

    /// <summary>
    /// Sends the chat window's messages to the session.
    /// </summary>
    public interface ICollaborationChatPresenter
    {
        void SendMessage(string message);
    }
}
