/*
 * Holds one mind map node and raises PropertyChanged when a settable property is assigned. The
 * subtopic, resource and attachment lists are created on first read, so a topic that never had
 * them, or was restored from data without them, never exposes null. The note is stored as
 * XamlPackage bytes and rebuilt into a TextRange only when read, and Clone copies the whole
 * subtree keeping the same IDs.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Documents;
using Bookvar.ObjectModel.Collections;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// A node of a mind map. Topics are saved with DataContract serialization and cross
    /// application domains by binary serialization, so the note is kept as XamlPackage bytes.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(MainTopic))]
    public class Topic : INotifyPropertyChanged
    {
        [DataMember(Name = "ID")]
        private Guid id;
        [DataMember(Name = "Name")]
        private string name;
        /// <summary>
        /// With IsReference on the contract, the parent and the SubTopics entries serialize as
        /// references to the same objects, so the parent link does not duplicate the tree.
        /// </summary>
        [DataMember(Name = "Parent")]
        private Topic parent;
        [DataMember(Name = "SubTopics")]
        private TopicCollection subTopics;
        [DataMember(Name = "Resources")]
        private ObservableCollection<Resource> resources;
        [DataMember(Name = "Attachments")]
        private ObservableCollection<Attachment> attachments;
        [DataMember(Name = "Thumbnail")]
        private string thumbnail;
        [DataMember(Name = "Hyperlink")]
        private Uri hyperlink;
        [DataMember(Name = "Note")]
        private byte[] noteData;
        /// <summary>
        /// Cache of the note built from noteData; only noteData is saved.
        /// </summary>
        [NonSerialized]
        private TextRange note;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public Topic()
            : this(string.Empty)
        {
        }

        public Topic(string name)
        {
            // A fresh ID for each constructed topic; a deserialized or cloned topic keeps its
            // stored one, as neither path runs this constructor.
            id = Guid.NewGuid();
            this.name = name;
        }

        public Guid ID
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged("Name"); }
        }

        public Topic Parent
        {
            get { return parent; }
            set { parent = value; OnPropertyChanged("Parent"); }
        }

        public TopicCollection SubTopics
        {
            get { return subTopics ?? (subTopics = new TopicCollection()); }
        }

        public ObservableCollection<Resource> Resources
        {
            get { return resources ?? (resources = new ObservableCollection<Resource>()); }
        }

        public ObservableCollection<Attachment> Attachments
        {
            get { return attachments ?? (attachments = new ObservableCollection<Attachment>()); }
        }

        /// <summary>
        /// Gets or sets the path of the thumbnail picture of the map (kept on the main topic).
        /// </summary>
        public string Thumbnail
        {
            get { return thumbnail; }
            set { thumbnail = value; OnPropertyChanged("Thumbnail"); }
        }

        public Uri Hyperlink
        {
            get { return hyperlink; }
            set { hyperlink = value; OnPropertyChanged("Hyperlink"); }
        }

        /// <summary>
        /// Gets or sets the note. Setting it takes a copy of the given range's content.
        /// </summary>
        public TextRange Note
        {
            get
            {
                // Rebuilt only when nothing is cached and bytes exist; with no bytes the note is
                // null.
                if (note == null && noteData != null)
                {
                    FlowDocument document = new FlowDocument();
                    note = new TextRange(document.ContentStart, document.ContentEnd);
                    using (MemoryStream stream = new MemoryStream(noteData))
                    {
                        note.Load(stream, DataFormats.XamlPackage);
                    }
                }
                return note;
            }
            set
            {
                // Clearing the cache makes the next read rebuild from the new bytes, so the getter
                // returns a range over its own document, not the one passed in; a null value
                // clears the note.
                note = null;
                noteData = null;
                if (value != null)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        value.Save(stream, DataFormats.XamlPackage);
                        noteData = stream.ToArray();
                    }
                }
                OnPropertyChanged("Note");
            }
        }

        /// <summary>
        /// Copies the topic with its ID, its subtopics (cloned, parented to the copy), resources,
        /// attachments and note.
        /// </summary>
        public Topic Clone()
        {
            Topic copy = (Topic)MemberwiseClone();
            // MemberwiseClone copies the delegate too; without clearing it, the original's
            // listeners would hear the copy's changes.
            copy.PropertyChanged = null;
            // The copy rebuilds its own note from noteData, which it shares with the original; the
            // setter replaces that array rather than writing into it.
            copy.note = null;
            copy.subTopics = new TopicCollection();
            foreach (Topic subTopic in SubTopics)
            {
                Topic subCopy = subTopic.Clone();
                // The copy itself keeps the original's Parent, while each cloned subtopic points
                // to the copy.
                subCopy.parent = copy;
                copy.subTopics.Add(subCopy);
            }
            // New lists, but holding the same Resource and Attachment objects as the original.
            copy.resources = new ObservableCollection<Resource>(Resources);
            copy.attachments = new ObservableCollection<Attachment>(Attachments);
            return copy;
        }

        public override string ToString()
        {
            return Name;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // The handler is copied so that an unsubscribe between the check and the call cannot
            // leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
