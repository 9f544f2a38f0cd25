// The service contract of the SharePoint SiteData web service (/_vti_bin/SiteData.asmx) that
// SiteDataSoapClient implements, with its request, response and data types under their SOAP names.
namespace Bookvar.Web.WssSiteDataService {
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Each Action string must equal the SOAPAction the service expects for that operation, and a
    /// client endpoint in configuration names this contract by the ConfigurationName value.
    /// ReplyAction set to * means no particular action is required on a reply.
    /// </summary>
    [ServiceContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/", ConfigurationName="Bookvar.Web.WssSiteDataService.SiteDataSoap")]
    public interface SiteDataSoap {
        /// <summary>
        /// Every operation takes one request object and returns one response object. Their single
        /// Body member carries all parameters and results, so adding a field to a body leaves the
        /// method signatures as they are.
        /// </summary>
        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetSiteAndWeb", ReplyAction="*")]
        GetSiteAndWebResponse GetSiteAndWeb(GetSiteAndWebRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetSite", ReplyAction="*")]
        GetSiteResponse GetSite(GetSiteRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetWeb", ReplyAction="*")]
        GetWebResponse GetWeb(GetWebRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetList", ReplyAction="*")]
        GetListResponse GetList(GetListRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetListItems", ReplyAction="*")]
        GetListItemsResponse GetListItems(GetListItemsRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/EnumerateFolder", ReplyAction="*")]
        EnumerateFolderResponse EnumerateFolder(EnumerateFolderRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetAttachments", ReplyAction="*")]
        GetAttachmentsResponse GetAttachments(GetAttachmentsRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetURLSegments", ReplyAction="*")]
        GetURLSegmentsResponse GetURLSegments(GetURLSegmentsRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetListCollection", ReplyAction="*")]
        GetListCollectionResponse GetListCollection(GetListCollectionRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetContent", ReplyAction="*")]
        GetContentResponse GetContent(GetContentRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetSiteUrl", ReplyAction="*")]
        GetSiteUrlResponse GetSiteUrl(GetSiteUrlRequest request);

        [OperationContract(Action="http://schemas.microsoft.com/sharepoint/soap/GetChanges", ReplyAction="*")]
        GetChangesResponse GetChanges(GetChangesRequest request);
    }

    /// <summary>
    /// IsWrapped=false writes the Body member directly into the SOAP body, and the
    /// MessageBodyMember name gives that element its name, here GetSiteAndWeb, so the
    /// operation-named element the service reads is still present. Every request and response class
    /// below repeats this shape.
    /// </summary>
    [MessageContract(IsWrapped=false)]
    public class GetSiteAndWebRequest {
        [MessageBodyMember(Name="GetSiteAndWeb", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetSiteAndWebRequestBody Body;
    }

    /// <summary>
    /// A body element is matched by name and namespace, so each body and data type carries the
    /// service namespace; with a mismatch, Body would stay null when a reply is read.
    /// </summary>
    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetSiteAndWebRequestBody {
        /// <summary>
        /// With EmitDefaultValue=false a null string is left out of the message instead of being
        /// written as a nil element. The field name is also the element name, so renaming the field
        /// changes the XML.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string strUrl;
    }

    [MessageContract(IsWrapped=false)]
    public class GetSiteAndWebResponse {
        [MessageBodyMember(Name="GetSiteAndWebResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetSiteAndWebResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetSiteAndWebResponseBody {
        /// <summary>
        /// Order fixes the element sequence: members are read in this order, and an element that
        /// arrives after one with a higher Order is treated as unknown, so its field keeps its
        /// default. The uint result has no EmitDefaultValue setting and is always written, 0
        /// included.
        /// </summary>
        [DataMember(Order=0)]
        public uint GetSiteAndWebResult;
        /// <summary>
        /// strSite and strWeb are plain strings; either stays null when the reply leaves it out.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string strSite;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string strWeb;
    }

    [MessageContract(IsWrapped=false)]
    public class GetSiteRequest {
        [MessageBodyMember(Name="GetSite", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetSiteRequestBody Body;
    }

    /// <summary>
    /// With no members the body goes out as an empty GetSite element, so the call carries no
    /// arguments; GetWeb and GetListCollection below send their bodies the same way.
    /// </summary>
    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetSiteRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public class GetSiteResponse {
        [MessageBodyMember(Name="GetSiteResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetSiteResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetSiteResponseBody {
        [DataMember(Order=0)]
        public uint GetSiteResult;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public _sSiteMetadata sSiteMetadata;
        /// <summary>
        /// _sWebWithTime declares no members, so entries come back empty and only the array's
        /// length carries information; the same holds for the _sListWithTime and _sFPUrl arrays.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public _sWebWithTime[] vWebs;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string strUsers;
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string strGroups;
        /// <summary>
        /// vGroups arrives as an ArrayOfString of separate entries, whereas strUsers and strGroups
        /// each arrive as one untyped string.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=5)]
        public ArrayOfString vGroups;
    }

    [MessageContract(IsWrapped=false)]
    public class GetWebRequest {
        [MessageBodyMember(Name="GetWeb", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetWebRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetWebRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public class GetWebResponse {
        [MessageBodyMember(Name="GetWebResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetWebResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetWebResponseBody {
        [DataMember(Order=0)]
        public uint GetWebResult;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public _sWebMetadata sWebMetadata;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public _sWebWithTime[] vWebs;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public _sListWithTime[] vLists;
        [DataMember(EmitDefaultValue=false, Order=4)]
        public _sFPUrl[] vFPUrls;
        /// <summary>
        /// strRoles is a single string, while vRolesUsers and vRolesGroups arrive as lists of
        /// strings.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=5)]
        public string strRoles;
        [DataMember(EmitDefaultValue=false, Order=6)]
        public ArrayOfString vRolesUsers;
        [DataMember(EmitDefaultValue=false, Order=7)]
        public ArrayOfString vRolesGroups;
    }

    [MessageContract(IsWrapped=false)]
    public class GetListRequest {
        [MessageBodyMember(Name="GetList", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetListRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetListRequestBody {
        /// <summary>
        /// strListName is the only argument; if it is left null it is omitted from the request
        /// entirely.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string strListName;
    }

    [MessageContract(IsWrapped=false)]
    public class GetListResponse {
        [MessageBodyMember(Name="GetListResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetListResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetListResponseBody {
        [DataMember(Order=0)]
        public uint GetListResult;
        /// <summary>
        /// _sListMetadata declares no members, so the list's metadata reads back as an empty object
        /// and only whether it was present is known.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public _sListMetadata sListMetadata;
        /// <summary>
        /// Each _sProperty maps only Name, so any other child of a property element is passed over
        /// when read.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public _sProperty[] vProperties;
    }

    [MessageContract(IsWrapped=false)]
    public class GetListItemsRequest {
        [MessageBodyMember(Name="GetListItems", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetListItemsRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetListItemsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string strListName;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string strQuery;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string strViewFields;
        /// <summary>
        /// uRowLimit is a value type without EmitDefaultValue=false, so a request that leaves it
        /// unset still sends the element with the value 0.
        /// </summary>
        [DataMember(Order=3)]
        public uint uRowLimit;
    }

    [MessageContract(IsWrapped=false)]
    public class GetListItemsResponse {
        [MessageBodyMember(Name="GetListItemsResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetListItemsResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetListItemsResponseBody {
        /// <summary>
        /// The items arrive as one string rather than as typed objects; nothing here parses it, so
        /// the caller has to read any structure out of it.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string GetListItemsResult;
    }

    [MessageContract(IsWrapped=false)]
    public class EnumerateFolderRequest {
        [MessageBodyMember(Name="EnumerateFolder", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public EnumerateFolderRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class EnumerateFolderRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string strFolderUrl;
    }

    [MessageContract(IsWrapped=false)]
    public class EnumerateFolderResponse {
        [MessageBodyMember(Name="EnumerateFolderResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public EnumerateFolderResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class EnumerateFolderResponseBody {
        [DataMember(Order=0)]
        public uint EnumerateFolderResult;
        /// <summary>
        /// vUrls is read as an array of empty _sFPUrl objects, so only the number of URLs found is
        /// kept; the URL text itself is not mapped.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public _sFPUrl[] vUrls;
    }

    [MessageContract(IsWrapped=false)]
    public class GetAttachmentsRequest {
        [MessageBodyMember(Name="GetAttachments", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetAttachmentsRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetAttachmentsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string strListName;
        /// <summary>
        /// strItemId is a string field, so an item number has to be formatted as text before it is
        /// set.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string strItemId;
    }

    [MessageContract(IsWrapped=false)]
    public class GetAttachmentsResponse {
        [MessageBodyMember(Name="GetAttachmentsResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetAttachmentsResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetAttachmentsResponseBody {
        [DataMember(Order=0)]
        public uint GetAttachmentsResult;
        /// <summary>
        /// vAttachments is an ArrayOfString, so each attachment is one string entry.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public ArrayOfString vAttachments;
    }

    [MessageContract(IsWrapped=false)]
    public class GetURLSegmentsRequest {
        [MessageBodyMember(Name="GetURLSegments", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetURLSegmentsRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetURLSegmentsRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string strURL;
    }

    [MessageContract(IsWrapped=false)]
    public class GetURLSegmentsResponse {
        [MessageBodyMember(Name="GetURLSegmentsResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetURLSegmentsResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetURLSegmentsResponseBody {
        /// <summary>
        /// Unlike the other operations, this result is a bool, and the web, bucket, list and item
        /// IDs all come back as strings rather than Guid values.
        /// </summary>
        [DataMember(Order=0)]
        public bool GetURLSegmentsResult;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string strWebID;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string strBucketID;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string strListID;
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string strItemID;
    }

    [MessageContract(IsWrapped=false)]
    public class GetListCollectionRequest {
        [MessageBodyMember(Name="GetListCollection", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetListCollectionRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetListCollectionRequestBody {
    }

    [MessageContract(IsWrapped=false)]
    public class GetListCollectionResponse {
        [MessageBodyMember(Name="GetListCollectionResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetListCollectionResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetListCollectionResponseBody {
        [DataMember(Order=0)]
        public uint GetListCollectionResult;
        /// <summary>
        /// _sList is the only array element type here with readable members, InternalName and
        /// Title.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public _sList[] vLists;
    }

    [MessageContract(IsWrapped=false)]
    public class GetContentRequest {
        [MessageBodyMember(Name="GetContent", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetContentRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetContentRequestBody {
        /// <summary>
        /// objectType, retrieveChildItems and securityOnly are value types that are always sent. An
        /// unset objectType goes out as VirtualServer, the enum's first member with value 0, and
        /// unset bools go out as false.
        /// </summary>
        [DataMember(Order=0)]
        public ObjectType objectType;
        /// <summary>
        /// objectId, folderUrl and itemId are optional strings that are dropped from the request
        /// when null.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string objectId;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string folderUrl;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string itemId;
        [DataMember(Order=4)]
        public bool retrieveChildItems;
        [DataMember(Order=5)]
        public bool securityOnly;
        /// <summary>
        /// lastItemIdOnPage appears in both the request body and the response body with the same
        /// name and string type, so a value from a reply can be put into a later request unchanged.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=6)]
        public string lastItemIdOnPage;
    }

    [MessageContract(IsWrapped=false)]
    public class GetContentResponse {
        [MessageBodyMember(Name="GetContentResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetContentResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetContentResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string GetContentResult;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string lastItemIdOnPage;
    }

    [MessageContract(IsWrapped=false)]
    public class GetSiteUrlRequest {
        [MessageBodyMember(Name="GetSiteUrl", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetSiteUrlRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetSiteUrlRequestBody {
        /// <summary>
        /// The element is named Url with a capital U, unlike the str-prefixed names elsewhere; the
        /// case must stay as it is for the element to match.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Url;
    }

    [MessageContract(IsWrapped=false)]
    public class GetSiteUrlResponse {
        [MessageBodyMember(Name="GetSiteUrlResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetSiteUrlResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetSiteUrlResponseBody {
        [DataMember(Order=0)]
        public uint GetSiteUrlResult;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string siteUrl;
        /// <summary>
        /// siteId is a string, not a Guid, and both it and siteUrl stay null when the reply omits
        /// them.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string siteId;
    }

    [MessageContract(IsWrapped=false)]
    public class GetChangesRequest {
        [MessageBodyMember(Name="GetChanges", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetChangesRequestBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetChangesRequestBody {
        /// <summary>
        /// As in GetContent, objectType is always sent and goes out as VirtualServer when unset.
        /// </summary>
        [DataMember(Order=0)]
        public ObjectType objectType;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string contentDatabaseId;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string LastChangeId;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string CurrentChangeId;
        /// <summary>
        /// Timeout is an int that is always written, so leaving it unset sends 0.
        /// </summary>
        [DataMember(Order=4)]
        public int Timeout;
    }

    [MessageContract(IsWrapped=false)]
    public class GetChangesResponse {
        [MessageBodyMember(Name="GetChangesResponse", Namespace="http://schemas.microsoft.com/sharepoint/soap/", Order=0)]
        public GetChangesResponseBody Body;
    }

    [DataContract(Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    public class GetChangesResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string GetChangesResult;
        /// <summary>
        /// LastChangeId and CurrentChangeId appear in both directions with the same names, so the
        /// values from a reply can be copied into the next request's fields.
        /// </summary>
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string LastChangeId;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string CurrentChangeId;
        /// <summary>
        /// moreChanges is a bool with no EmitDefaultValue setting; a reply that omits it reads as
        /// false.
        /// </summary>
        [DataMember(Order=3)]
        public bool moreChanges;
    }
}
