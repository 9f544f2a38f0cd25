namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Publishes events which occur during a collaboration instance
    /// </summary>
    public interface ICollaborationEventsPublisher
    {
        /// <summary>
        /// Said and Whispered carry the sending user and the text; Joined and Left carry only the
        /// user.
        /// </summary>
        void PublishUserSaid(CollaborationUser user, string message);
        void PublishUserWhispered(CollaborationUser user, string message);
        void PublishUserJoined(CollaborationUser user);
        void PublishUserLeft(CollaborationUser user);
        /// <summary>
        /// The server-closed event passes the host user, not the listening client.
        /// </summary>
        void PublishServerClosed(CollaborationUser host);
    }
}
