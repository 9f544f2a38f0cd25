/*
 * Adds a file to a topic as an undoable action: Execute stores the kept bytes under the map's Key
 * and adds the object to the topic's attachment or resource list, and Undo reverses both in the
 * opposite order. The bytes are held for the action's whole life because the undo service redoes
 * by calling Execute again, which stores them anew.
 */
using System.IO;
using Bookvar.ApplicationModel;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions;
using Bookvar.ServiceModel;

namespace Bookvar.UI.Actions
{
    /// <summary>
    /// Adds a picture (resource) or an attachment to a topic, storing its content in the map's
    /// store; undo removes both.
    /// </summary>
    public class AddFileResourceAction : MindmapTopicActionBase
    {
        private readonly IFileResource fileResource;
        private readonly byte[] content;

        public AddFileResourceAction(Topic topic, MindMap mindmap, IFileResource fileResource, byte[] content)
            : base(topic, mindmap)
        {
            this.fileResource = fileResource;
            this.content = content;
        }

        /// <summary>
        /// Looked up from the service layer at each use rather than held by the action.
        /// </summary>
        protected static IPersistenceService PersistenceService
        {
            get { return BookvarApplication.Current.ServiceLayer.GetService<IPersistenceService>(); }
        }

        public override void Execute()
        {
            base.Execute();
            PersistenceService.SaveFileResourceToPersistence(Mindmap.Key, fileResource, new MemoryStream(content));
            // The casts rely on Attachment reporting FileResourceType.Attachment and Resource
            // reporting FileResourceType.Resource.
            if (fileResource.FileResourceType == FileResourceType.Attachment)
            {
                Topic.Attachments.Add((Attachment)fileResource);
            }
            else
            {
                Topic.Resources.Add((Resource)fileResource);
            }
        }

        public override void Undo()
        {
            base.Undo();
            if (fileResource.FileResourceType == FileResourceType.Attachment)
            {
                Topic.Attachments.Remove((Attachment)fileResource);
            }
            else
            {
                Topic.Resources.Remove((Resource)fileResource);
            }
            PersistenceService.RemoveFileResourceFromPersistence(Mindmap.Key, fileResource);
        }
    }
}
