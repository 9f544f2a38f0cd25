// Stand-in: a SharePoint site with the SiteData calls Bookvar makes (GetListCollection, GetList,
// GetListItems), the Lists service's UpdateListItems and the PUT of a file into a list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Bookvar.Stubs
{
    /// <summary>
    /// Keeps lists, their files and the files' tags in memory.
    /// </summary>
    public class SharePointServer : LoopbackServer
    {
        private static readonly XNamespace Soap = "http://schemas.microsoft.com/sharepoint/soap/";
        private static readonly XNamespace Envelope = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly Dictionary<string, StubList> lists = new Dictionary<string, StubList>(StringComparer.OrdinalIgnoreCase);
        private int nextId = 1;

        public SharePointServer(int port)
            : base(port)
        {
        }

        /// <summary>
        /// Adds a list; a list with tags has a Tags field.
        /// </summary>
        public void AddList(string name, bool hasTags)
        {
            lock (lists) lists[name] = new StubList { Name = name, HasTags = hasTags };
        }

        /// <summary>
        /// Adds a file with its tags to a list, as if it had been published before.
        /// </summary>
        public void AddFile(string listName, string fileName, byte[] content, string tags)
        {
            lock (lists) lists[listName].Files.Add(new StubFile { Id = nextId++, Name = fileName, Content = content, Tags = tags });
        }

        public byte[] FileContent(string listName, string fileName)
        {
            lock (lists) return Find(listName, fileName).Content;
        }

        protected override void Handle(HttpListenerContext context)
        {
            string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            lock (lists)
            {
                if (context.Request.HttpMethod == "PUT" && path.Length == 2 && lists.ContainsKey(path[0]))
                {
                    var content = new MemoryStream();
                    context.Request.InputStream.CopyTo(content);
                    StubFile file = lists[path[0]].Files.FirstOrDefault(f => f.Name == path[1]);
                    if (file == null)
                    {
                        file = new StubFile { Id = nextId++, Name = path[1] };
                        lists[path[0]].Files.Add(file);
                    }
                    file.Content = content.ToArray();
                    Answer(context, 201, "text/plain", string.Empty);
                    return;
                }
                if (context.Request.HttpMethod != "POST")
                {
                    Answer(context, 404, "text/plain", "not found");
                    return;
                }
                XElement operation = XDocument.Parse(ReadBody(context.Request)).Descendants(Envelope + "Body").Elements().First();
                XElement answer = Operation(operation);
                Answer(context, 200, "text/xml; charset=utf-8",
                    new XElement(Envelope + "Envelope", new XElement(Envelope + "Body", answer)).ToString(SaveOptions.DisableFormatting));
            }
        }

        private XElement Operation(XElement operation)
        {
            string name = operation.Name.LocalName;
            Func<string, string> argument = n => (string)operation.Element(Soap + n);
            switch (name)
            {
                case "GetListCollection":
                    return Response(name, new XElement(Soap + "GetListCollectionResult", 0),
                        new XElement(Soap + "vLists", lists.Values.Select(l => new XElement(Soap + "_sList",
                            new XElement(Soap + "InternalName", "{" + l.Id + "}"), new XElement(Soap + "Title", l.Name)))));
                case "GetList":
                    StubList list = lists[argument("strListName")];
                    var fields = new List<string> { "ID", "FileLeafRef", "Title" };
                    if (list.HasTags) fields.Add("Tags");
                    return Response(name, new XElement(Soap + "GetListResult", 0), new XElement(Soap + "sListMetadata"),
                        new XElement(Soap + "vProperties", fields.Select(f => new XElement(Soap + "_sProperty", new XElement(Soap + "Name", f)))));
                case "GetListItems":
                    IEnumerable<StubFile> files = Filter(lists[argument("strListName")].Files, argument("strQuery"));
                    int limit = int.Parse(argument("uRowLimit") ?? "0");
                    if (limit > 0) files = files.Take(limit);
                    XNamespace row = "#RowsetSchema";
                    var rows = new XElement("xml", new XAttribute(XNamespace.Xmlns + "z", row.NamespaceName),
                        new XElement("data", files.Select(f => new XElement(row + "row",
                            new XAttribute("ows_ID", f.Id), new XAttribute("ows_FileLeafRef", f.Name), new XAttribute("ows_Tags", f.Tags ?? string.Empty)))));
                    return Response(name, new XElement(Soap + "GetListItemsResult", rows.ToString(SaveOptions.DisableFormatting)));
                case "UpdateListItems":
                    StubList target = lists[argument("listName")];
                    // Only methods with Cmd Update are applied, and New or Delete methods are
                    // skipped, unlike the real UpdateListItems, which also creates and deletes
                    // items.
                    foreach (XElement method in operation.Descendants("Method").Where(m => (string)m.Attribute("Cmd") == "Update"))
                    {
                        Func<string, string> field = n => method.Elements("Field").Where(f => (string)f.Attribute("Name") == n).Select(f => f.Value).FirstOrDefault();
                        StubFile file = target.Files.First(f => f.Id.ToString() == field("ID"));
                        file.Tags = field("Tags") ?? file.Tags;
                    }
                    // The real service reports one Result with an error code for each method,
                    // whereas here Results is always empty.
                    return Response(name, new XElement(Soap + "UpdateListItemsResult", new XElement(Soap + "Results")));
                default:
                    throw new NotSupportedException("The stand-in does not answer " + name);
            }
        }

        /// <summary>
        /// Applies a CAML query of the form Where/Eq(FieldRef, Value) on ID or FileLeafRef.
        /// </summary>
        private static IEnumerable<StubFile> Filter(IEnumerable<StubFile> files, string query)
        {
            if (string.IsNullOrEmpty(query)) return files;
            // Only a single Eq under Where is read, and any field name other than ID is matched
            // against the file name. The real list service accepts the wider CAML language (And,
            // Or, Neq, Contains and more), so such queries throw here or filter differently.
            XElement eq = XElement.Parse(query).Descendants("Eq").Single();
            string fieldName = (string)eq.Element("FieldRef").Attribute("Name");
            string value = eq.Element("Value").Value;
            return files.Where(f => (fieldName == "ID" ? f.Id.ToString() : f.Name) == value);
        }

        private static XElement Response(string operation, params object[] content)
        {
            return new XElement(Soap + (operation + "Response"), content);
        }

        private StubFile Find(string listName, string fileName)
        {
            return lists[listName].Files.FirstOrDefault(f => f.Name == fileName);
        }

        private sealed class StubList
        {
            public readonly Guid Id = Guid.NewGuid();
            public readonly List<StubFile> Files = new List<StubFile>();
            public string Name;
            public bool HasTags;
        }

        private sealed class StubFile
        {
            public int Id;
            public string Name;
            public byte[] Content;
            public string Tags;
        }
    }
}
