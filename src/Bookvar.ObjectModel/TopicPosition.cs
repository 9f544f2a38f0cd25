/*
 * Records where one topic is drawn and whether the user moved it, raising PropertyChanged on each
 * assignment of X, Y or IsMoved, even when the value is unchanged. TopicID has no setter because
 * it is the key under which TopicPositionCollection files the position; Clone gives a separate
 * copy with no listeners.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// The position of a topic on the map; IsMoved tells that the user placed it by hand.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TopicPosition : INotifyPropertyChanged
    {
        [DataMember(Name = "TopicID")]
        private Guid topicId;
        [DataMember(Name = "X")]
        private double x;
        [DataMember(Name = "Y")]
        private double y;
        [DataMember(Name = "IsMoved")]
        private bool isMoved;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public TopicPosition(Guid topicId, double x, double y)
        {
            this.topicId = topicId;
            this.x = x;
            this.y = y;
        }

        public Guid TopicID
        {
            get { return topicId; }
        }

        public double X
        {
            get { return x; }
            set { x = value; OnPropertyChanged("X"); }
        }

        public double Y
        {
            get { return y; }
            set { y = value; OnPropertyChanged("Y"); }
        }

        public bool IsMoved
        {
            get { return isMoved; }
            set { isMoved = value; OnPropertyChanged("IsMoved"); }
        }

        public TopicPosition Clone()
        {
            // Setting the field rather than the property skips the change event for a copy nobody
            // listens to yet.
            return new TopicPosition(topicId, x, y) { isMoved = isMoved };
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Copied so that an unsubscribe between the check and the call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
