using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bookvar.ApplicationModel;
using Bookvar.ObjectModel;
using Bookvar.ServiceModel;

namespace Bookvar.Collaboration
{
    /// <summary>
    /// Carries the content of topics' pictures and attachments between the sides of a session:
    /// the sender reads it from its store, the receiver writes it into its own.
    /// </summary>
    internal static class FileContentTransfer
    {
        private static IPersistenceService PersistenceService
        {
            get { return BookvarApplication.Current.ServiceLayer.GetService<IPersistenceService>(); }
        }

        public static IEnumerable<Topic> TopicsOf(MindMap map)
        {
            return new Topic[] { map.MainTopic }.Concat(map.FloatingTopics);
        }

        /// <summary>
        /// Reads the content of every picture and attachment of the topics and their subtopics.
        /// </summary>
        public static Dictionary<Guid, byte[]> Collect(MindMap map, IEnumerable<Topic> topics)
        {
            var contents = new Dictionary<Guid, byte[]>();
            foreach (IFileResource file in FilesOf(topics))
            {
                using (Stream stream = PersistenceService.LoadFileResourceFromPersistence(map.Key, file))
                {
                    if (stream != null)
                    {
                        var content = new MemoryStream();
                        stream.CopyTo(content);
                        contents[file.ID] = content.ToArray();
                    }
                }
            }
            return contents;
        }

        /// <summary>
        /// Stores the received content of the topics' pictures and attachments with the map.
        /// </summary>
        public static void Store(MindMap map, IEnumerable<Topic> topics, Dictionary<Guid, byte[]> contents)
        {
            if (contents == null)
            {
                return;
            }
            foreach (IFileResource file in FilesOf(topics))
            {
                byte[] content;
                if (contents.TryGetValue(file.ID, out content))
                {
                    PersistenceService.SaveFileResourceToPersistence(map.Key, file, new MemoryStream(content));
                }
            }
        }

        private static IEnumerable<IFileResource> FilesOf(IEnumerable<Topic> topics)
        {
            foreach (Topic topic in topics)
            {
                foreach (IFileResource file in topic.Resources.Cast<IFileResource>().Concat(topic.Attachments).Concat(FilesOf(topic.SubTopics)))
                {
                    yield return file;
                }
            }
        }
    }
}
