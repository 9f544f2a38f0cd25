/*
 * Declares how parent and child topic presenters are connected and disconnected, either one pair
 * at a time or all at once for a parent.
 */
namespace Bookvar.UI
{
	public interface ITopicConnector
	{
		void Connect(TopicContentPresenter parent, TopicContentPresenter child);
		void Disconnect(TopicContentPresenter parent, TopicContentPresenter child);
		void ConnectAll(TopicContentPresenter parent);
		void DisconnectAll(TopicContentPresenter parent);
	}
}
