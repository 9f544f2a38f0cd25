using System;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// A named value attached to a topic.
    /// </summary>
    [Serializable]
    public class CustomProperty
    {
        public string Key { get; set; }
    }
}
