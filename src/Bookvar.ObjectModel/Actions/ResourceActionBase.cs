using System;

namespace Bookvar.ObjectModel.Actions
{
    /// <summary>
    /// Base class for actions on topics, which additionally contain
    /// an operation on a resource (for e.g. video, icon, pdf) or attachment
    /// (for e.g. .txt, .gif).
    /// </summary>
    public abstract class ResourceActionBase : TopicActionBase
    {
        private readonly Resource resource;
        /// <summary>
        /// Gets the resource.
        /// </summary>
        /// <value>The resource.</value>
        public Resource Resource
        {
            get
            {
                return resource;
            }
        }
       
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceActionBase"/> class.
        /// </summary>
        /// <param name="topic">The topic on which the action is invoked.</param>
        /// <param name="resource">The resource which is the subject of the action.</param>
        protected ResourceActionBase(Topic topic, Resource resource)
            : base(topic)
        {
            // A null resource is rejected here, so Resource is never null on a constructed action.
            if (resource == null) throw new ArgumentNullException("resource");
            this.resource = resource;
        }

       
    }
}
