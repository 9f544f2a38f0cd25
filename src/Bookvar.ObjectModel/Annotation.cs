using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Annotations are optional objects, which can assigned to 
    /// topics. They consist of a date and textual content.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Annotation 
    {
        /// <summary>
        /// The id is readonly and only set by the constructors, so it changes only through
        /// deserialization.
        /// </summary>
        [DataMember(Name="ID")]
        readonly Guid id;
        /// <summary>
        /// Text has no null check, so it may be null when passed to a constructor or to the setter.
        /// </summary>
        private string text;
        /// <summary>
        /// Gets the ID of the annotation. The id cannot changed within
        /// an instance of <see cref="Annotation"/>.
        /// </summary>
        /// <value>The ID.</value>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID")]
        public Guid ID
        {
            get { return id; }
            
        }
        private DateTime date;
        /// <summary>
        /// Gets or sets the date of the annotations' creation.
        /// </summary>
        /// <value>The date.</value>
        [DataMember]
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>The content text.</value>
        [DataMember]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Annotation"/> class.
        /// </summary>
        /// <param name="text">The contentText.</param>
        /// <param name="date">The created at.</param>
        public Annotation(string text, DateTime date)
        {
            // Every call to this constructor gets a new random id, so two annotations with the
            // same text and date still differ by ID.
            this.id = Guid.NewGuid();
            this.text = text;
            this.date = date;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Annotation"/> class.
        /// </summary>
        public Annotation()
            : this(Guid.NewGuid(), string.Empty, DateTime.Now)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Annotation"/> class.
        /// </summary>
        /// <param name="text">The contentText.</param>
        public Annotation(string text)
            : this(text, DateTime.Now)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Annotation"/> class.
        /// </summary>
        /// <param name="id">The ID of the annotation.</param>
        /// <param name="text">The content text.</param>
        /// <param name="date">The date.</param>
        public Annotation(Guid id, string text, DateTime date)
        {
            // This constructor accepts any id, including a duplicate or Guid.Empty, and does not
            // check it.
            this.date = date;
            this.id = id;
            this.text = text;
        }
    }
}
