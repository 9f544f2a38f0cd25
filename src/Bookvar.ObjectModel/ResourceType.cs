namespace Bookvar.ObjectModel
{
    /// <summary>
    /// Describes the type of a resource, e.g. an icon, an image or a video.
    /// </summary>
    public enum ResourceType
    {
        /// <summary/>
        Icon,
        /// <summary/>
        Image,
        /// <summary/>
        Video
    }
}
