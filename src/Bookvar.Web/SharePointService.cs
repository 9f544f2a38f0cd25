/*
 * Talks to a SharePoint site with the given Windows account. GetAllLists goes through the
 * generated SiteData client, and for each list reads its fields and, when it has a Tags field, the
 * tags its items use. UpdateTags finds a file's item ID through the same client and then posts a
 * hand-built UpdateListItems SOAP message to the Lists service to set its Tags field. Both answers
 * of GetListItems are read by RowValues.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using Bookvar.ObjectModel.Collections;
using Bookvar.Web.WssSiteDataService;

namespace Bookvar.Web
{
    /// <summary>
    /// Reads the lists of a SharePoint site through its SiteData web service and sets the tags of
    /// a published file through its Lists web service.
    /// </summary>
    public class SharePointService
    {
        private const string TagsField = "Tags";
        private readonly string siteAddress;
        private readonly NetworkCredential credential;

        public SharePointService(string siteAddress, string userName, string password, string domain)
        {
            this.siteAddress = siteAddress;
            // The credential is kept for the whole service and used by both the SOAP client and
            // the WebClient.
            credential = new NetworkCredential(userName, password, domain);
        }

        /// <summary>
        /// Returns the site's lists; a list has tags when it has a Tags field, and its tags are
        /// those its items use. An unreachable site throws a CommunicationException.
        /// </summary>
        public List<WssList> GetAllLists()
        {
            var lists = new List<WssList>();
            SiteDataSoapClient client = CreateClient();
            try
            {
                _sList[] siteLists;
                client.GetListCollection(out siteLists);
                // A null answer is treated as a site with no lists.
                foreach (_sList list in siteLists ?? new _sList[0])
                {
                    _sListMetadata metadata;
                    _sProperty[] fields;
                    client.GetList(list.Title, out metadata, out fields);
                    // Field names are matched exactly, so a field named tags does not count.
                    bool hasTags = (fields ?? new _sProperty[0]).Any(field => field.Name == TagsField);
                    var tags = new TagCollection();
                    if (hasTags)
                    {
                        string items = client.GetListItems(list.Title, string.Empty, "<FieldRef Name='" + TagsField + "'/>", 0);
                        // Each item's value is split on commas and semicolons, trimmed and
                        // de-duplicated: "a, b;a" gives a and b.
                        foreach (string tag in RowValues(items, TagsField).SelectMany(value => value.Split(',', ';')).Select(tag => tag.Trim()).Distinct())
                        {
                            // Empty pieces, such as the one between the commas of "a,,b", are
                            // skipped.
                            if (tag.Length > 0) tags.Add(tag);
                        }
                    }
                    lists.Add(new WssList(list.Title, hasTags, tags));
                }
                client.Close();
            }
            catch (CommunicationException)
            {
                // Abort instead of Close, since a client in a failed state can't be closed
                // normally; the exception is then passed on to the caller.
                client.Abort();
                throw;
            }
            return lists;
        }

        /// <summary>
        /// Sets the Tags field of the file published to the list.
        /// </summary>
        public void UpdateTags(string listName, string fileName, string tags)
        {
            SiteDataSoapClient client = CreateClient();
            // The file name is XML-escaped, so characters like & or < in it can't break the query.
            string query = "<Where><Eq><FieldRef Name='FileLeafRef'/><Value Type='Text'>" + SecurityElement.Escape(fileName) + "</Value></Eq></Where>";
            // At most one row, and only its ID field, is asked for.
            string items = client.GetListItems(listName, query, "<FieldRef Name='ID'/>", 1);
            client.Close();
            string id = RowValues(items, "ID").FirstOrDefault();
            if (id == null)
            {
                // A file not found in the list throws instead of posting an update.
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "The file '{0}' is not in the list '{1}'.", fileName, listName));
            }
            XNamespace soap = "http://schemas.microsoft.com/sharepoint/soap/";
            // The batch updates the row whose ID was found, setting its Tags field to the given
            // text.
            var batch = new XElement("Batch", new XAttribute("OnError", "Continue"),
                new XElement("Method", new XAttribute("ID", "1"), new XAttribute("Cmd", "Update"),
                    new XElement("Field", new XAttribute("Name", "ID"), id),
                    new XElement("Field", new XAttribute("Name", TagsField), tags)));
            XNamespace envelope = "http://schemas.xmlsoap.org/soap/envelope/";
            var message = new XElement(envelope + "Envelope", new XElement(envelope + "Body",
                new XElement(soap + "UpdateListItems", new XElement(soap + "listName", listName), new XElement(soap + "updates", batch))));
            using (var web = new WebClient { Credentials = credential, Encoding = Encoding.UTF8 })
            {
                web.Headers.Add("Content-Type", "text/xml; charset=utf-8");
                // The SOAPAction header is the namespace followed by the method name, which the
                // Lists service needs to route the call.
                web.Headers.Add("SOAPAction", soap.NamespaceName + "UpdateListItems");
                web.UploadString(SiteUrl("Lists.asmx"), message.ToString(SaveOptions.DisableFormatting));
            }
        }

        private SiteDataSoapClient CreateClient()
        {
            // TransportCredentialOnly sends NTLM credentials over plain HTTP. Answers may be up to
            // 16 * 1024 * 1024 = 16,777,216 bytes, enough for large item lists.
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly) { MaxReceivedMessageSize = 16 * 1024 * 1024 };
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
            var client = new SiteDataSoapClient(binding, new EndpointAddress(SiteUrl("SiteData.asmx")));
            client.ClientCredentials.Windows.ClientCredential = credential;
            client.ClientCredentials.UserName.UserName = credential.Domain + "\\" + credential.UserName;
            client.ClientCredentials.UserName.Password = credential.Password;
            return client;
        }

        private string SiteUrl(string service)
        {
            return string.Format(CultureInfo.InvariantCulture, "http://{0}/_vti_bin/{1}", siteAddress, service);
        }

        /// <summary>
        /// Reads a field of the rows of a GetListItems answer (attributes named ows_FIELD).
        /// </summary>
        private static IEnumerable<string> RowValues(string itemsXml, string field)
        {
            // A null or empty answer gives no values instead of a parse error.
            if (string.IsNullOrEmpty(itemsXml))
            {
                return new string[0];
            }
            // Every element is searched, and only those with the ows_ attribute yield a value, so
            // the answer's wrapper elements drop out.
            return XDocument.Parse(itemsXml).Descendants()
                .Select(row => row.Attribute("ows_" + field))
                .Where(value => value != null)
                .Select(value => value.Value)
                .ToList();
        }
    }
}
