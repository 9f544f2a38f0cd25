using System;
using System.Runtime.Serialization;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// A picture, icon or video of a topic. Its content is stored through the persistence
    /// service; ResourceBytes carries it only where no store is at hand (an add-in's result).
    /// </summary>
    [Serializable]
    [DataContract]
    public class Resource : IFileResource
    {
        [DataMember(Name = "ID")]
        private Guid id = Guid.NewGuid();
        [DataMember(Name = "FileName")]
        private string fileName;
        [DataMember(Name = "ResourceType")]
        private ResourceType resourceType;
        private byte[] resourceBytes;

        public Guid ID
        {
            get { return id; }
        }

        public FileResourceType FileResourceType
        {
            get { return FileResourceType.Resource; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public ResourceType ResourceType
        {
            get { return resourceType; }
            set { resourceType = value; }
        }

        public byte[] ResourceBytes
        {
            get { return resourceBytes; }
            set { resourceBytes = value; }
        }
    }
}
