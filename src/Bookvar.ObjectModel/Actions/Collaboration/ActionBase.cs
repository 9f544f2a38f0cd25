using System;
using System.Runtime.Serialization;

namespace Bookvar.ObjectModel.Actions.Collaboration
{
    /// <summary>
    /// An action that travels between the users of a collaboration session and applies itself
    /// to the execution context of the side that receives it.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(SayAction))]
    [KnownType(typeof(TopicChangedAction))]
    public abstract class ActionBase
    {
        /// <summary>
        /// Gets or sets the ID of the user who did the action.
        /// </summary>
        [DataMember]
        public Guid PublisherGuid { get; set; }

        public abstract void Execute(IExecutionContext context);
    }
}
