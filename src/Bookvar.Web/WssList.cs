using Bookvar.ObjectModel.Collections;

namespace Bookvar.Web
{
    /// <summary>
    /// A list of a SharePoint site to which a map can be published, with the tags its files use.
    /// </summary>
    public class WssList
    {
        public WssList(string name, bool hasTags, TagCollection tagCollection)
        {
            Name = name;
            HasTags = hasTags;
            TagCollection = tagCollection;
        }

        public string Name { get; private set; }

        public bool HasTags { get; private set; }

        public TagCollection TagCollection { get; private set; }
    }
}
