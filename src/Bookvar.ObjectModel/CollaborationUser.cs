using System;
using System.Runtime.Serialization;
using System.Windows.Media;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// A participant of a collaboration session; the colour marks the topics the user touches.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CollaborationUser
    {
        [DataMember(Name = "ID")]
        private Guid id;
        [DataMember(Name = "Name")]
        private string name;
        [DataMember(Name = "Color")]
        private string userColor;

        public CollaborationUser(string name, Color userColor)
        {
            id = Guid.NewGuid();
            this.name = name;
            this.userColor = userColor.ToString();
        }

        public Guid ID
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public Color UserColor
        {
            get { return (Color)ColorConverter.ConvertFromString(userColor); }
        }

        /// <summary>
        /// Users are the same when their IDs are, whichever side of the session made the copy.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as CollaborationUser;
            return other != null && other.id == id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }
    }
}
