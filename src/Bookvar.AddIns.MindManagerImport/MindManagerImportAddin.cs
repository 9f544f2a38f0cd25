/*
 * Imports a mind-map file, picked by the user in a file dialog, as a tree of Topic objects.
 * Execute chooses a route by file extension: XML maps are read directly, while .mmap archives are
 * first unzipped into a fresh temporary folder, then its Document.xml is read and the folder is
 * removed. GetTopicFromFile loads the XML and finds the root topic element. It then hands that
 * element to ParseNode, which fills in the name, image, note and subtopics and recurses into each
 * child. Image files referenced by URI are resolved against the map's folder and read only if
 * IsInsideFolder confirms they stay within it.
 */
namespace Bookvar.AddIns.MindManagerImport
{
	using System;
	using System.AddIn;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Windows.Documents;
	using System.Windows.Forms;
	using System.Windows.Markup;
	using System.Xml;
	using Bookvar.AddIns.AddInViews;
	using Bookvar.Common;
	using Bookvar.ObjectModel;

	[AddIn("Bookvar Import AddIn", Version = "1.0.0.0")]
	public class MindManagerImportAddin : EditableBookvarAddinView
    {
		/// <summary>
		/// Returns null if the dialog is cancelled. If the extension matches no case, such as a
		/// .txt picked under All Files, the incoming topic is returned unchanged.
		/// </summary>
		public override Topic Execute(Topic topic)
		{
			OpenFileDialog op = new OpenFileDialog();
			op.Filter = "MindManager 7 Xml (*.xml, *.xmmap)|*.xml;*.xmmap|MindManager 6 (*.mmap)|*.mmap|All Files (*.*)|*.*";
			op.FilterIndex = 1;

			if (op.ShowDialog() == DialogResult.OK)
			{
				string fileToImport = op.FileName;
				// Lowercasing with the invariant culture lets ".XMMAP" match the same case as
				// ".xmmap".
				switch (Path.GetExtension(fileToImport).ToLower(CultureInfo.InvariantCulture))
				{
					case ".xml":
					case ".xmmap":
						topic = GetTopicFromFile(fileToImport);
						break;
					case ".mmap":
						string extractedFilePath = ExtractFile(fileToImport);
						try
						{
							topic = GetTopicFromFile(Path.Combine(extractedFilePath, "Document.xml"));
						}
						finally
						{
							// The map has already been read into memory, or failed to, so the
							// extracted temporary folder can be removed here.
							Directory.Delete(extractedFilePath, true);
						}
						break;
				}

				return topic;
			}

			return null;
		}

		private static string ExtractFile(string fileToImport)
		{
			// Path.GetTempPath ends with a separator, so appending a new GUID gives each import
			// its own subfolder.
			string zipFolderPath = Path.GetTempPath() + Guid.NewGuid();

			ZipHelper.ExtractZip(fileToImport, zipFolderPath);
			return zipFolderPath;
		}

		private static Topic GetTopicFromFile(string fileToImport)
		{
			using (StreamReader reader = new StreamReader(fileToImport))
			{
				Topic importedTopic = new Topic();

				XmlDocument doc = new XmlDocument();
				// With no resolver, the parser cannot fetch external DTDs or entities named in the
				// file.
				doc.XmlResolver = null;
				doc.LoadXml(reader.ReadToEnd());

				XmlNamespaceManager nsManager = CreateListItemNsMgr(doc.NameTable);
				// The map's single root topic sits under Map/OneTopic, and a file without it is
				// rejected with an XmlException.
				XmlNode node = doc.SelectSingleNode("/ap:Map/ap:OneTopic/ap:Topic", nsManager);
				if (node == null)
				{
					throw new XmlException("The file holds no MindManager map.");
				}

				// The XML file's folder is the base for relative image paths; for .mmap files this
				// is the extraction folder.
				ParseNode(node, nsManager, importedTopic, new FileInfo(fileToImport).DirectoryName);

				return importedTopic;
			}
		}

		private static void ParseNode(XmlNode node, XmlNamespaceManager nsManager, Topic topic, string path)
		{
			XmlNode textNode = node.SelectSingleNode("./ap:Text", nsManager);
			string text = string.Empty;
			// A topic without a Text element or PlainText attribute gets an empty name.
			if (textNode != null && textNode.Attributes["PlainText"] != null)
			{
				text = textNode.Attributes["PlainText"].Value;
			}

			topic.Name = text;

			XmlNode imageNode = node.SelectSingleNode("./ap:OneImage/ap:Image/ap:ImageData", nsManager);
			if (imageNode != null)
			{
				string imageType = imageNode.Attributes["ImageType"].Value;

				// Only PNG images are handled, so any other image type adds no resource to the
				// topic.
				switch (imageType)
				{
					case "urn:mindjet:PngImage":
						Resource imageResource = new Resource();
						imageResource.ResourceType = ResourceType.Image;

						XmlNode base64Node = imageNode.SelectSingleNode("./cor:Base64", nsManager);

						if (base64Node != null)
						{
							string base64Image = imageNode.SelectSingleNode("./cor:Base64", nsManager).InnerText.Trim();
							byte[] imageData = Convert.FromBase64String(base64Image);

							imageResource.ResourceBytes = imageData;
						}
						else
						{
							string uri = imageNode.SelectSingleNode("./cor:Uri", nsManager).InnerText.Trim();
							string locator = uri.Substring(uri.LastIndexOf("//", StringComparison.OrdinalIgnoreCase) + 2);

							string imagePath = Path.GetFullPath(Path.Combine(path, locator));
							// Leaving the switch here means the resource is never added to the
							// topic.
							if (!IsInsideFolder(path, imagePath))
							{
								break;
							}

							using (FileStream fs = new FileStream(imagePath, FileMode.Open, FileAccess.Read))
							{
								byte[] imageData = new byte[fs.Length];

								fs.Read(imageData, 0, (int)fs.Length);

								imageResource.ResourceBytes = imageData;
							}
						}

						topic.Resources.Add(imageResource);
						break;
				}
			}

			XmlNode noteNode = node.SelectSingleNode("./ap:NotesGroup/ap:NotesXhtmlData", nsManager);

			if (noteNode != null)
			{
				// The notes XHTML is converted to XAML and parsed as a FlowDocument, and its full
				// content range becomes the topic's note.
				using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(HtmlToXamlConverter.ConvertHtmlToXaml(noteNode.InnerXml, true))))
				{
					FlowDocument fd = (FlowDocument)XamlReader.Load(stream);
					topic.Note = new TextRange(fd.ContentStart, fd.ContentEnd);
				}
			}

			XmlNodeList children = node.SelectNodes("./ap:SubTopics/ap:Topic", nsManager);

			if (children != null && children.Count > 0)
			{
				foreach (XmlNode child in children)
				{
					Topic childTopic = new Topic();
					// Each child is linked into the tree before its own content and subtopics are
					// parsed.
					childTopic.Parent = topic;
					topic.SubTopics.Add(childTopic);
					ParseNode(child, nsManager, childTopic, path);
				}
			}
		}

		private static bool IsInsideFolder(string baseFolder, string fullPath)
		{
			string root = Path.GetFullPath(baseFolder);
			// Adding the trailing separator stops a root of "C:\maps" from accepting
			// "C:\maps2\a.png".
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
			{
				root += Path.DirectorySeparatorChar;
			}

			return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// These prefixes are the ones used in every XPath query in this class.
		/// </summary>
		private static XmlNamespaceManager CreateListItemNsMgr(XmlNameTable nameTable)
		{
			XmlNamespaceManager nsMgr = new XmlNamespaceManager(nameTable);
			nsMgr.AddNamespace("ap", "http://schemas.mindjet.com/MindManager/Application/2003");
			nsMgr.AddNamespace("cor", "http://schemas.mindjet.com/MindManager/Core/2003");
			return nsMgr;
		}

		/// <summary>
		/// A new AddinInfo is built on every read, and its icon is loaded each time from the
		/// assembly's embedded resources.
		/// </summary>
		public override AddinInfo Info
		{
			get
			{
				AddinInfo info = new AddinInfo();
				info.Name = "Mind Manager";
				info.Group = "Import";
				info.Description = "Import a mind map from MindManager file";
				info.Image = AssemblyUtility.LoadImageFromResources(typeof(MindManagerImportAddin).Assembly, @"Bookvar.AddIns.MindManagerImport.MMImport.png");
				return info;
			}
		}
    }
}
