namespace Bookvar.Web.WssSiteDataService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SiteDataSoapClient : System.ServiceModel.ClientBase<SiteDataSoap>, SiteDataSoap {
        
        public SiteDataSoapClient() {
        }
        
        public SiteDataSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SiteDataSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SiteDataSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SiteDataSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        GetSiteAndWebResponse SiteDataSoap.GetSiteAndWeb(GetSiteAndWebRequest request) {
            return base.Channel.GetSiteAndWeb(request);
        }
        
        public uint GetSiteAndWeb(string strUrl, out string strSite, out string strWeb) {
            GetSiteAndWebRequest inValue = new GetSiteAndWebRequest();
            inValue.Body = new GetSiteAndWebRequestBody();
            inValue.Body.strUrl = strUrl;
            GetSiteAndWebResponse retVal = ((SiteDataSoap)(this)).GetSiteAndWeb(inValue);
            strSite = retVal.Body.strSite;
            strWeb = retVal.Body.strWeb;
            return retVal.Body.GetSiteAndWebResult;
        }
        
        GetSiteResponse SiteDataSoap.GetSite(GetSiteRequest request) {
            return base.Channel.GetSite(request);
        }
        
        public uint GetSite(out _sSiteMetadata sSiteMetadata, out _sWebWithTime[] vWebs, out string strUsers, out string strGroups, out ArrayOfString vGroups) {
            GetSiteRequest inValue = new GetSiteRequest();
            inValue.Body = new GetSiteRequestBody();
            GetSiteResponse retVal = ((SiteDataSoap)(this)).GetSite(inValue);
            sSiteMetadata = retVal.Body.sSiteMetadata;
            vWebs = retVal.Body.vWebs;
            strUsers = retVal.Body.strUsers;
            strGroups = retVal.Body.strGroups;
            vGroups = retVal.Body.vGroups;
            return retVal.Body.GetSiteResult;
        }
        
        GetWebResponse SiteDataSoap.GetWeb(GetWebRequest request) {
            return base.Channel.GetWeb(request);
        }
        
        public uint GetWeb(out _sWebMetadata sWebMetadata, out _sWebWithTime[] vWebs, out _sListWithTime[] vLists, out _sFPUrl[] vFPUrls, out string strRoles, out ArrayOfString vRolesUsers, out ArrayOfString vRolesGroups) {
            GetWebRequest inValue = new GetWebRequest();
            inValue.Body = new GetWebRequestBody();
            GetWebResponse retVal = ((SiteDataSoap)(this)).GetWeb(inValue);
            sWebMetadata = retVal.Body.sWebMetadata;
            vWebs = retVal.Body.vWebs;
            vLists = retVal.Body.vLists;
            vFPUrls = retVal.Body.vFPUrls;
            strRoles = retVal.Body.strRoles;
            vRolesUsers = retVal.Body.vRolesUsers;
            vRolesGroups = retVal.Body.vRolesGroups;
            return retVal.Body.GetWebResult;
        }
        
        GetListResponse SiteDataSoap.GetList(GetListRequest request) {
            return base.Channel.GetList(request);
        }
        
        public uint GetList(string strListName, out _sListMetadata sListMetadata, out _sProperty[] vProperties) {
            GetListRequest inValue = new GetListRequest();
            inValue.Body = new GetListRequestBody();
            inValue.Body.strListName = strListName;
            GetListResponse retVal = ((SiteDataSoap)(this)).GetList(inValue);
            sListMetadata = retVal.Body.sListMetadata;
            vProperties = retVal.Body.vProperties;
            return retVal.Body.GetListResult;
        }
        
        GetListItemsResponse SiteDataSoap.GetListItems(GetListItemsRequest request) {
            return base.Channel.GetListItems(request);
        }
        
        public string GetListItems(string strListName, string strQuery, string strViewFields, uint uRowLimit) {
            GetListItemsRequest inValue = new GetListItemsRequest();
            inValue.Body = new GetListItemsRequestBody();
            inValue.Body.strListName = strListName;
            inValue.Body.strQuery = strQuery;
            inValue.Body.strViewFields = strViewFields;
            inValue.Body.uRowLimit = uRowLimit;
            GetListItemsResponse retVal = ((SiteDataSoap)(this)).GetListItems(inValue);
            return retVal.Body.GetListItemsResult;
        }
        
        EnumerateFolderResponse SiteDataSoap.EnumerateFolder(EnumerateFolderRequest request) {
            return base.Channel.EnumerateFolder(request);
        }
        
        public uint EnumerateFolder(string strFolderUrl, out _sFPUrl[] vUrls) {
            EnumerateFolderRequest inValue = new EnumerateFolderRequest();
            inValue.Body = new EnumerateFolderRequestBody();
            inValue.Body.strFolderUrl = strFolderUrl;
            EnumerateFolderResponse retVal = ((SiteDataSoap)(this)).EnumerateFolder(inValue);
            vUrls = retVal.Body.vUrls;
            return retVal.Body.EnumerateFolderResult;
        }
        
        GetAttachmentsResponse SiteDataSoap.GetAttachments(GetAttachmentsRequest request) {
            return base.Channel.GetAttachments(request);
        }
        
        public uint GetAttachments(string strListName, string strItemId, out ArrayOfString vAttachments) {
            GetAttachmentsRequest inValue = new GetAttachmentsRequest();
            inValue.Body = new GetAttachmentsRequestBody();
            inValue.Body.strListName = strListName;
            inValue.Body.strItemId = strItemId;
            GetAttachmentsResponse retVal = ((SiteDataSoap)(this)).GetAttachments(inValue);
            vAttachments = retVal.Body.vAttachments;
            return retVal.Body.GetAttachmentsResult;
        }
        
        GetURLSegmentsResponse SiteDataSoap.GetURLSegments(GetURLSegmentsRequest request) {
            return base.Channel.GetURLSegments(request);
        }
        
        public bool GetURLSegments(string strURL, out string strWebID, out string strBucketID, out string strListID, out string strItemID) {
            GetURLSegmentsRequest inValue = new GetURLSegmentsRequest();
            inValue.Body = new GetURLSegmentsRequestBody();
            inValue.Body.strURL = strURL;
            GetURLSegmentsResponse retVal = ((SiteDataSoap)(this)).GetURLSegments(inValue);
            strWebID = retVal.Body.strWebID;
            strBucketID = retVal.Body.strBucketID;
            strListID = retVal.Body.strListID;
            strItemID = retVal.Body.strItemID;
            return retVal.Body.GetURLSegmentsResult;
        }
        
        GetListCollectionResponse SiteDataSoap.GetListCollection(GetListCollectionRequest request) {
            return base.Channel.GetListCollection(request);
        }
        
        public uint GetListCollection(out _sList[] vLists) {
            GetListCollectionRequest inValue = new GetListCollectionRequest();
            inValue.Body = new GetListCollectionRequestBody();
            GetListCollectionResponse retVal = ((SiteDataSoap)(this)).GetListCollection(inValue);
            vLists = retVal.Body.vLists;
            return retVal.Body.GetListCollectionResult;
        }
        
        GetContentResponse SiteDataSoap.GetContent(GetContentRequest request) {
            return base.Channel.GetContent(request);
        }
        
        public string GetContent(ObjectType objectType, string objectId, string folderUrl, string itemId, bool retrieveChildItems, bool securityOnly, ref string lastItemIdOnPage) {
            GetContentRequest inValue = new GetContentRequest();
            inValue.Body = new GetContentRequestBody();
            inValue.Body.objectType = objectType;
            inValue.Body.objectId = objectId;
            inValue.Body.folderUrl = folderUrl;
            inValue.Body.itemId = itemId;
            inValue.Body.retrieveChildItems = retrieveChildItems;
            inValue.Body.securityOnly = securityOnly;
            inValue.Body.lastItemIdOnPage = lastItemIdOnPage;
            GetContentResponse retVal = ((SiteDataSoap)(this)).GetContent(inValue);
            lastItemIdOnPage = retVal.Body.lastItemIdOnPage;
            return retVal.Body.GetContentResult;
        }
        
        GetSiteUrlResponse SiteDataSoap.GetSiteUrl(GetSiteUrlRequest request) {
            return base.Channel.GetSiteUrl(request);
        }
        
        public uint GetSiteUrl(string Url, out string siteUrl, out string siteId) {
            GetSiteUrlRequest inValue = new GetSiteUrlRequest();
            inValue.Body = new GetSiteUrlRequestBody();
            inValue.Body.Url = Url;
            GetSiteUrlResponse retVal = ((SiteDataSoap)(this)).GetSiteUrl(inValue);
            siteUrl = retVal.Body.siteUrl;
            siteId = retVal.Body.siteId;
            return retVal.Body.GetSiteUrlResult;
        }
        
        GetChangesResponse SiteDataSoap.GetChanges(GetChangesRequest request) {
            return base.Channel.GetChanges(request);
        }
        
        public string GetChanges(ObjectType objectType, string contentDatabaseId, ref string LastChangeId, ref string CurrentChangeId, int Timeout, out bool moreChanges) {
            GetChangesRequest inValue = new GetChangesRequest();
            inValue.Body = new GetChangesRequestBody();
            inValue.Body.objectType = objectType;
            inValue.Body.contentDatabaseId = contentDatabaseId;
            inValue.Body.LastChangeId = LastChangeId;
            inValue.Body.CurrentChangeId = CurrentChangeId;
            inValue.Body.Timeout = Timeout;
            GetChangesResponse retVal = ((SiteDataSoap)(this)).GetChanges(inValue);
            LastChangeId = retVal.Body.LastChangeId;
            CurrentChangeId = retVal.Body.CurrentChangeId;
            moreChanges = retVal.Body.moreChanges;
            return retVal.Body.GetChangesResult;
        }
    }
}
