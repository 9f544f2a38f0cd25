// The data types of the SharePoint SiteData web service, with the members Bookvar reads; the
// elements it does not read are skipped when a message is read.
namespace Bookvar.Web.WssSiteDataService {
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Only InternalName and Title are mapped, and any other element of a list entry is passed
    /// over. Title must follow InternalName, or it is not matched.
    /// </summary>
    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class _sList {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string InternalName;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Title;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class _sProperty {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Name;
    }

    /// <summary>
    /// The empty types still need their contract namespace, because elements are matched to types
    /// by name and namespace; each instance reads back with no data.
    /// </summary>
    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class _sListMetadata {
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class _sSiteMetadata {
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class _sWebMetadata {
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class _sWebWithTime {
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class _sListWithTime {
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class _sFPUrl {
    }

    /// <summary>
    /// Each item is written and read as a string element in the service namespace.
    /// </summary>
    [CollectionDataContract(Name="ArrayOfString", Namespace="http://schemas.microsoft.com/sharepoint/soap/", ItemName="string")]
    public class ArrayOfString : List<string> {
    }

    /// <summary>
    /// Members go over the wire by name, not by number, so reordering them changes only the default
    /// value 0 given to an unset field. A name that the enum lacks fails to deserialize.
    /// </summary>
    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public enum ObjectType {
        [EnumMember] VirtualServer,
        [EnumMember] ContentDatabase,
        [EnumMember] SiteCollection,
        [EnumMember] Site,
        [EnumMember] Folder,
        [EnumMember] List,
        [EnumMember] ListItem,
        [EnumMember] ListItemAttachments,
    }
}
