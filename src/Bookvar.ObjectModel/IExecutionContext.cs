using System;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Describes an execution context which is neccessary for an application to
    /// get valid required references to enable an application to participate 
    /// at a collaboration scenario.
    /// </summary>
    public interface IExecutionContext
    {

        /// <summary>
        /// Gets the MainTopic of the map.
        /// </summary>
        /// <value>The current MainTopic of the map.</value>
        MainTopic MainTopic { get; }
        /// <summary>
        /// Gets the mindmap.
        /// </summary>
        /// <value>The mindmap.</value>
        MindMap Mindmap { get; }
        /// <summary>
        /// Gets the collaboration mode.
        /// </summary>
        /// <value>The collaboration mode.</value>
        CollaborationMode CollaborationMode { get; }
        /// <summary>
        /// Gets or sets the execution mode.
        /// </summary>
        /// <value>The execution mode.</value>
        ExecutionMode ExecutionMode { get; set; }
        /// <summary>
        /// Highlights the topic.
        /// </summary>
        /// <remarks>The publisher id is only needed when in collaboration mode and 
        /// then must be a valid user
        /// </remarks>
        /// <param name="topic">The topic.</param>
        /// <param name="publisherId">The publisher id.</param>
        void HighlightTopic(Topic topic, Guid publisherId);
       
    }
}
