using System;
using System.Runtime.Serialization;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// The central topic of a mind map.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class MainTopic : Topic
    {
        public MainTopic()
        {
        }

        public MainTopic(string name)
            : base(name)
        {
        }
    }
}
