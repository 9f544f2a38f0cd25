/*
 * Gives a joining user the host's session operations over an unsecured TCP binding, with Join
 * wrapped in the Begin/End asynchronous pattern over a task; the session starts with a join, and
 * GetMindmap, ProcessAction and Leave follow it.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Bookvar.Collaboration.ServerSide;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions.Collaboration;

namespace Bookvar.Collaboration.ClientSide
{
    /// <summary>
    /// A joined user's connection to the host, over TCP; the host calls back through the
    /// instance context's callback object.
    /// </summary>
    public class CollaborationProxy : DuplexClientBase<ICollaborationService>
    {
        /// <summary>
        /// Both limits are 64 × 1024 × 1024 = 67,108,864 bytes, so a whole map with its pictures
        /// and attachments can arrive in one message.
        /// </summary>
        public CollaborationProxy(InstanceContext callbackInstance, string address)
            : base(callbackInstance, new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = 64 * 1024 * 1024, ReaderQuotas = { MaxArrayLength = 64 * 1024 * 1024 } }, new EndpointAddress(address))
        {
        }

        public IAsyncResult BeginJoin(string userName, AsyncCallback callback, object state)
        {
            // The task's AsyncState is the caller's state, and the task itself is the IAsyncResult
            // handed back, which EndJoin casts again.
            Task<UserJoinResponse> join = Task.Factory.StartNew(s => Channel.Join(userName), state);
            if (callback != null)
            {
                // The callback receives the finished task, so it can pass it straight to EndJoin.
                join.ContinueWith(t => callback(t));
            }
            return join;
        }

        /// <summary>
        /// Returns the join's answer, or throws what made the join fail.
        /// </summary>
        public UserJoinResponse EndJoin(IAsyncResult asyncResult)
        {
            var join = (Task<UserJoinResponse>)asyncResult;
            try
            {
                return join.Result;
            }
            catch (AggregateException exception)
            {
                throw exception.InnerException;
            }
        }

        public MindMap GetMindmap()
        {
            return Channel.GetMindmap();
        }

        public void ProcessAction(ActionBase action)
        {
            Channel.ProcessAction(action);
        }

        public void Leave()
        {
            Channel.Leave();
        }
    }
}
