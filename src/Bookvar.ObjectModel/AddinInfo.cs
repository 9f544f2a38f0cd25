using System;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Describes an add-in; it crosses into the host's application domain, so the picture is
    /// kept as the bytes of an image file.
    /// </summary>
    [Serializable]
    public class AddinInfo
    {
        public string Name { get; set; }
        public string Group { get; set; }
        public string Description { get; set; }
        public byte[] Image { get; set; }
    }
}
