using System;
using System.Runtime.Serialization;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// A file attached to a topic; its content is stored through the persistence service.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Attachment : IFileResource
    {
        [DataMember(Name = "ID")]
        private Guid id = Guid.NewGuid();
        [DataMember(Name = "FileName")]
        private string fileName;

        public Attachment(string fileName)
        {
            this.fileName = fileName;
        }

        public Guid ID
        {
            get { return id; }
        }

        public FileResourceType FileResourceType
        {
            get { return FileResourceType.Attachment; }
        }

        public string FileName
        {
            get { return fileName; }
        }
    }
}
