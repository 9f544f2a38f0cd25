/*
 * Stores a MindMap as an Open Packaging Conventions package on disk and reads it back. Save
 * serializes the main topic, floating topics and topic positions into XML parts tagged with the
 * document relationship. It then adds the thumbnail, per-topic notes, attachments and resources as
 * parts tagged with the resource relationship. Between Load and Save, attachment and resource
 * bytes live in a temporary package owned by the instance: Load copies them in, SaveFileResource
 * and RemoveFileResource edit it, and Save copies them out through LoadFileResource. ClearStore
 * closes and deletes that package, and the next stored resource opens a new one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Documents;

using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Collections;
using Bookvar.ServiceModel;

namespace Bookvar.Common
{
	/// <summary>
	/// The temporary package stays open, and its file stays on disk, from the first stored resource
	/// until ClearStore runs.
	/// </summary>
	public class FileSystemPersister : IPersister
	{
		/// <summary>
		/// Relationship type that tags the three serialized object-graph parts; Load finds them by
		/// this type first and then by part name.
		/// </summary>
		private const string PackageRelationshipType = "http://schemas.microsoft.com/opc/2006/sample/document";
		/// <summary>
		/// Relationship type shared by thumbnail, note, attachment and resource parts, both in
		/// saved files and in the temporary package.
		/// </summary>
		private const string ResourceRelationshipType = "http://schemas.microsoft.com/opc/2006/sample/required-resource";

		private const string ContentPath = "Content\\";
		/// <summary>
		/// Load searches relationship targets for these names, so they must stay equal to the file
		/// names at the end of DocumentPath, PositionsPath and FloatingTopicsPath.
		/// </summary>
		private const string DocumentPartName = "Document.xml";
		private const string PositionsPartName = "Positions.xml";
		private const string FloatingTopicstPartName = "FloatingTopics.xml";
		private const string DocumentPath = "Content\\Document.xml";
		private const string FloatingTopicsPath = "Content\\FloatingTopics.xml";
		private const string PositionsPath = "Content\\Positions.xml";
		private const string ThumbnailPath = "Content\\Thumbnail.jpg";
		/// <summary>
		/// Each note is stored as Content\Notes\&lt;topic id&gt;.xaml, so Load keys notes by topic
		/// ID.
		/// </summary>
		private const string NotesPath = "Content\\Notes\\";
		/// <summary>
		/// Saved files place parts under &lt;prefix&gt;&lt;topic id&gt;\&lt;resource id&gt;.dat,
		/// while the temporary package places them directly under &lt;prefix&gt;&lt;resource
		/// id&gt;.dat.
		/// </summary>
		private const string AttachmentsPath = "Attachments\\";
		private const string ResourcesPath = "Resources\\";

		private readonly MindMap map;
		/// <summary>
		/// Maps each resource type to its folder prefix, for naming parts in the temporary package.
		/// </summary>
		private readonly Dictionary<FileResourceType, string> filePaths;

		private string fileName;
		internal string FileName
		{
			get
			{
				return this.fileName;
			}
			// Setting the name also updates map.FileName, so the map and the persister report the
			// same path.
			set
			{
				this.fileName = value;
				this.map.FileName = this.fileName;
			}
		}

		/// <summary>
		/// Holds attachment and resource bytes between Load and Save; it is null until
		/// EnsureTempPackage opens it and is reset to null by ClearStore.
		/// </summary>
		private Package tempPackage;

		public FileSystemPersister()
			: this(new MindMap())
		{
		}

		public FileSystemPersister(string mindmapname)
			: this(new MindMap(mindmapname))
		{
		}

		public FileSystemPersister(MindMap map)
			: this(map, string.Empty)
		{
		}

		public FileSystemPersister(MindMap map, string fileName)
            : this(map, fileName, string.Empty)
        {
		}

		/// <summary>
		/// Path of the temporary package file; while it is empty, EnsureTempFileName creates a new
		/// one.
		/// </summary>
		private string tempFileName = string.Empty;
		/// <summary>
		/// Every other constructor ends here and passes empty strings for names it was not given;
		/// an empty file name makes Save return false and Load return null.
		/// </summary>
		public FileSystemPersister(MindMap map, string fileName, string temporaryFileName)
		{
			this.map = map;
			this.fileName = fileName;
            this.map.FileName = fileName;
			this.tempFileName = temporaryFileName;

			this.filePaths = new Dictionary<FileResourceType, string>();
			this.filePaths.Add(FileResourceType.Attachment, AttachmentsPath);
			this.filePaths.Add(FileResourceType.Resource, ResourcesPath);
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public bool Save()
		{
            if (!string.IsNullOrEmpty(this.fileName))
            {
                // The package is first written to a randomly named file in the target's directory,
                // so a failure while writing leaves any existing file untouched. For a bare name
                // such as "map.bvr", the directory is empty and the random file lands in the
                // current directory.
                string path = Path.GetDirectoryName(this.fileName);
                string saveFileName = Path.Combine(
                    path,
                    Path.GetRandomFileName());

                try
                {
                    // The using block must end before the move, because disposing the package
                    // flushes and closes the new file.
                    using (Package package = Package.Open(saveFileName, FileMode.Create))
                    {
                        // The three graphs come first, then the thumbnail, notes, attachments and
                        // resources, each walked from the main topic through all subtopics.
                        SavePart(package, new Uri(DocumentPath, UriKind.Relative), this.map.MainTopic);
                        SavePart(package, new Uri(FloatingTopicsPath, UriKind.Relative), this.map.FloatingTopics);
                        SavePart(package, new Uri(PositionsPath, UriKind.Relative), this.map.TopicPositions);

                        if (this.map.MainTopic.Thumbnail != null)
                        {
                            SaveThumbnail(this.map.MainTopic.Thumbnail, package);
                        }

                        SaveNotesRecoursive(this.map.MainTopic, package);
                        SaveAttachmentsRecoursive(this.map.MainTopic, package);
                        SaveResourcesRecoursive(this.map.MainTopic, package);
                    }

                    // File.Move does not overwrite an existing file, so the target is deleted
                    // first.
                    if (File.Exists(this.fileName))
                    {
                        File.Delete(this.fileName);
                    }

                    File.Move(saveFileName, this.fileName);
                }
                catch (Exception)
                {
                    // On any exception, the partially written random file is removed and false is
                    // returned instead of rethrowing.
                    if (File.Exists(saveFileName))
                    {
                        File.Delete(saveFileName);
                    }

                    return false;
                }

                return true;
            }
            else
            {
                return false;
            }
		}

		/// <summary>
		/// Writes resource bytes into the temporary package as &lt;folder prefix&gt;&lt;id&gt;.dat
		/// and tags the part with the resource relationship. Any earlier part for the same resource
		/// is deleted first, because a package refuses to create a part whose URI already exists.
		/// The method returns true whenever it finishes; failures surface as exceptions.
		/// </summary>
		public bool SaveFileResource(IFileResource resource, Stream resourceStream)
		{
			RemoveFileResource(resource);
			EnsureTempPackage();

			Uri fileUri = PackUriHelper.CreatePartUri(new Uri(this.filePaths[resource.FileResourceType] + resource.ID + ".dat", UriKind.Relative));
			PackagePart attachmentPart = this.tempPackage.CreatePart(fileUri, "application/octet-stream");
			StreamUtility.CopyStream(resourceStream, attachmentPart.GetStream());

			this.tempPackage.CreateRelationship(attachmentPart.Uri, TargetMode.Internal, ResourceRelationshipType);

			return true;
		}

		/// <summary>
		/// Returns a stream on the first temporary part that matches the resource; returns null
		/// when no temporary package exists or nothing matches.
		/// </summary>
		public Stream LoadFileResource(IFileResource resource)
		{
			if (this.tempPackage != null)
			{
				foreach (PackageRelationship relationship in this.tempPackage.GetRelationshipsByType(ResourceRelationshipType))
				{
					string targetUri = relationship.TargetUri.ToString();
					// Matching is by substring: the enum name, such as Attachment, appears inside
					// the Attachments folder prefix, and the ID string may appear anywhere in the
					// target.
					if (targetUri.Contains(resource.FileResourceType.ToString()) &&
						targetUri.Contains(resource.ID.ToString()))
					{
						// The part URI is found by resolving the relationship target against the
						// package root.
						Uri resourceUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relationship.TargetUri);
						PackagePart part = this.tempPackage.GetPart(resourceUri);
						return part.GetStream();
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Reads only the thumbnail from the saved file, without loading the map. It copies the
		/// first resource part whose target contains Thumbnail into a new temp file and returns
		/// that file's URI, or returns null if there is no such part.
		/// </summary>
		public Uri LoadThumbnail()
		{
			using (Package package = Package.Open(this.fileName, FileMode.Open, FileAccess.Read))
			{
				PackagePart thumbnailPart = null;

				foreach (PackageRelationship rel in package.GetRelationshipsByType(ResourceRelationshipType))
				{
					Uri resourceUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), rel.TargetUri);
					string targetUri = rel.TargetUri.ToString();

					if (targetUri.Contains("Thumbnail"))
					{
						thumbnailPart = package.GetPart(resourceUri);
						break;
					}
				}

				// load thumbnail
				if (thumbnailPart != null)
				{
					Stream thumNailStream = thumbnailPart.GetStream();
					string path = Path.GetTempFileName();

					using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate))
					{
						StreamUtility.CopyStream(thumNailStream, stream);
						// Returning inside the using blocks still disposes the file stream and the
						// package before the caller receives the URI.
						return new Uri(path);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Deletes every temporary part that passes the same substring test as LoadFileResource;
		/// before a temporary package exists, it does nothing.
		/// </summary>
		public void RemoveFileResource(IFileResource resource)
		{
			if (this.tempPackage != null)
			{
				foreach (PackageRelationship relationship in this.tempPackage.GetRelationshipsByType(ResourceRelationshipType))
				{
					string targetUri = relationship.TargetUri.ToString();
					if (targetUri.Contains(resource.FileResourceType.ToString()) &&
						targetUri.Contains(resource.ID.ToString()))
					{
						Uri resourceUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relationship.TargetUri);
						this.tempPackage.DeletePart(resourceUri);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the map from the saved package. Graph parts are found by name under the
		/// document relationship and deserialized; resource parts are then sorted by folder and
		/// matched to topics by ID. The same map instance is returned with its three properties
		/// replaced.
		/// </summary>
		public MindMap Load()
		{
            if (!string.IsNullOrEmpty(this.fileName))
            {
                MainTopic subject;
                TopicPositionCollection topicPostions = null;
                TopicCollection floatingTopics = null;

                using (Package package = Package.Open(this.fileName, FileMode.Open, FileAccess.Read))
                {
                    PackagePart documentPart = null;
                    PackagePart positionsPart = null;
                    PackagePart floatingTopicsPart = null;

                    foreach (PackageRelationship relationship in package.GetRelationshipsByType(PackageRelationshipType))
                    {
                        Uri resourceUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relationship.TargetUri);
                        String targetUri = relationship.TargetUri.ToString();
                        if (targetUri.Contains(DocumentPartName))
                        {
                            documentPart = package.GetPart(resourceUri);
                        }
                        else if (targetUri.Contains(PositionsPartName))
                        {
                            positionsPart = package.GetPart(resourceUri);
                        }
                        else if (targetUri.Contains(FloatingTopicstPartName))
                        {
                            floatingTopicsPart = package.GetPart(resourceUri);
                        }
                    }

                    subject = LoadObject<MainTopic>(documentPart);
                    // Positions and floating topics are optional; when their parts are missing,
                    // those map properties become null.
                    if (positionsPart != null)
                    {
                        topicPostions = LoadObject<TopicPositionCollection>(positionsPart);
                    }

                    if (floatingTopicsPart != null)
                    {
                        floatingTopics = LoadObject<TopicCollection>(floatingTopicsPart);
                    }

                    // Notes, the thumbnail and file resources are restored only when the main
                    // topic deserialized to a non-null value.
                    if (subject != null)
                    {
                        Dictionary<string, PackagePart> noteParts = new Dictionary<string, PackagePart>();
                        Dictionary<string, PackagePart> attachmentParts = new Dictionary<string, PackagePart>();
                        Dictionary<string, PackagePart> resourcesParts = new Dictionary<string, PackagePart>();
                        PackagePart thumbnailPart = null;

                        foreach (PackageRelationship relationship in package.GetRelationshipsByType(ResourceRelationshipType))
                        {
                            string targetUri = relationship.TargetUri.ToString();
                            Uri resourceUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relationship.TargetUri);
                            // The ID is the text between the last slash and the last dot. For
                            // "/Content/Notes/42.xaml", the last slash is at 14 and the dot at 17,
                            // so Substring(15, 2) gives "42". Two parts in one category with the
                            // same ID make Dictionary.Add throw.
                            string id = targetUri.Substring(
                                targetUri.LastIndexOf("/", StringComparison.OrdinalIgnoreCase) + 1,
                                targetUri.LastIndexOf(".", StringComparison.OrdinalIgnoreCase) - targetUri.LastIndexOf("/", StringComparison.OrdinalIgnoreCase) - 1);
                            // Targets that match none of the folder names are ignored.
                            if (targetUri.Contains("/Notes/"))
                            {
                                noteParts.Add(id, package.GetPart(resourceUri));
                            }
                            else if (targetUri.Contains("Attachments"))
                            {
                                attachmentParts.Add(id, package.GetPart(resourceUri));
                            }
                            else if (targetUri.Contains("Resources"))
                            {
                                resourcesParts.Add(id, package.GetPart(resourceUri));
                            }
                            else if (targetUri.Contains("Thumbnail"))
                            {
                                thumbnailPart = package.GetPart(resourceUri);
                            }
                        }

                        // The old temporary package is closed and deleted before copying, so
                        // attachments and resources go into a fresh temporary package created by
                        // SaveFileResource.
                        ClearStore();

                        // load thumbnail
                        if (thumbnailPart != null)
                        {
                            Stream thumNailStream = thumbnailPart.GetStream();
                            string path = Path.GetTempFileName();
                            using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate))
                            {
                                StreamUtility.CopyStream(thumNailStream, stream);
                            }

                            // The topic's thumbnail becomes this temp file path, which Save later
                            // reads back through SaveThumbnail.
                            subject.Thumbnail = path;
                        }

                        LoadNotesRecoursive(subject, noteParts);
                        LoadAttachmentsRecoursive(subject, attachmentParts);
                        LoadResourcesRecoursive(subject, resourcesParts);
                    }
                }

                // These assignments run after the package is closed; if deserialization gave a
                // null main topic, null is still assigned.
                this.map.MainTopic = subject;
                this.map.TopicPositions = topicPostions;
                this.map.FloatingTopics = floatingTopics;
                return this.map;
            }
            else
            {
                return null;
            }
		}

		/// <summary>
		/// Closing the package flushes it before its file is deleted. Resetting both fields lets
		/// the next SaveFileResource pick a new temp file. A name passed to the constructor without
		/// an open package is dropped here, and that file is not deleted.
		/// </summary>
		public void ClearStore()
		{
			if (this.tempPackage != null)
			{
				this.tempPackage.Close();
				File.Delete(this.tempFileName);
			}

			this.tempFileName = string.Empty;
			this.tempPackage = null;
		}

		#region private stuff

		/// <summary>
		/// Serializes the graph to a string and writes it as UTF-8 into a new text/xml part. The
		/// part is tagged with the document relationship so Load can find it.
		/// </summary>
		private static void SavePart(Package package, Uri partUri, Object partGraph)
		{
			Uri uri = PackUriHelper.CreatePartUri(partUri);
			PackagePart part = package.CreatePart(uri, "text/xml");
			string serializedGraph = Serializer.Serialize(partGraph);
			using (Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(serializedGraph)))
			{
				StreamUtility.CopyStream(stream, part.GetStream());
			}

			package.CreateRelationship(part.Uri, TargetMode.Internal, PackageRelationshipType);
		}

		/// <summary>
		/// Reads the whole part into memory, decodes it as UTF-8 to match SavePart, and
		/// deserializes it as T.
		/// </summary>
		private static T LoadObject<T>(PackagePart part) where T : class
		{
			byte[] contents;

			using (MemoryStream memoryStream = new MemoryStream())
			{
				StreamUtility.CopyStream(part.GetStream(), memoryStream);
				contents = memoryStream.ToArray();
			}

			string serializedGraph = System.Text.Encoding.UTF8.GetString(contents);
			return Serializer.Deserialize<T>(serializedGraph);
		}

		/// <summary>
		/// An empty source path writes no thumbnail part; otherwise the image file is copied into
		/// Content\Thumbnail.jpg and tagged as a resource.
		/// </summary>
		private static void SaveThumbnail(string thumbnailSource, Package package)
		{
			if (!string.IsNullOrEmpty(thumbnailSource))
			{
				Uri uri = PackUriHelper.CreatePartUri(new Uri(ThumbnailPath, UriKind.Relative));
				PackagePart part = package.CreatePart(uri, "image/jpeg");

				using (FileStream fileStream = new FileStream(thumbnailSource, FileMode.Open))
				{
					StreamUtility.CopyStream(fileStream, part.GetStream());
				}

				package.CreateRelationship(part.Uri, TargetMode.Internal, ResourceRelationshipType);
			}
		}

		/// <summary>
		/// Copies each topic's resources from the temporary package into the saved package under
		/// the topic's ID folder, then recurses into subtopics. This relies on Load or
		/// SaveFileResource having put the bytes into the temporary package.
		/// </summary>
		private void SaveResourcesRecoursive(Topic topic, Package package)
		{
			foreach (Resource resource in topic.Resources)
			{
				Uri uri = PackUriHelper.CreatePartUri(new Uri(ResourcesPath + topic.ID + "\\" + resource.ID + ".dat", UriKind.Relative));
				PackagePart part = package.CreatePart(uri, "application/octet-stream");
				Stream stream = LoadFileResource(resource);
				StreamUtility.CopyStream(stream, part.GetStream());

				package.CreateRelationship(part.Uri, TargetMode.Internal, ResourceRelationshipType);
			}

			foreach (Topic subTopic in topic.SubTopics)
			{
				SaveResourcesRecoursive(subTopic, package);
			}
		}

		/// <summary>
		/// Follows the same walk as SaveResourcesRecoursive, but for attachments.
		/// </summary>
		private void SaveAttachmentsRecoursive(Topic topic, Package package)
		{
			foreach (Attachment attachment in topic.Attachments)
			{
				Uri uri = PackUriHelper.CreatePartUri(new Uri(AttachmentsPath + topic.ID + "\\" + attachment.ID + ".dat", UriKind.Relative));
				PackagePart part = package.CreatePart(uri, "application/octet-stream");
				Stream stream = LoadFileResource(attachment);
				StreamUtility.CopyStream(stream, part.GetStream());

				package.CreateRelationship(part.Uri, TargetMode.Internal, ResourceRelationshipType);
			}

			foreach (Topic subTopic in topic.SubTopics)
			{
				SaveAttachmentsRecoursive(subTopic, package);
			}
		}

		/// <summary>
		/// Saves each non-null note in XAML package format, a zip container, which explains the
		/// content type. The part is named by topic ID so LoadNotesRecoursive can find it.
		/// </summary>
		private static void SaveNotesRecoursive(Topic topic, Package package)
		{
			if (topic.Note != null)
			{
				Uri uri = PackUriHelper.CreatePartUri(new Uri(NotesPath + topic.ID + ".xaml", UriKind.Relative));
				PackagePart part = package.CreatePart(uri, "application/zip");
				using (Stream stream = new MemoryStream())
				{
					topic.Note.Save(stream, DataFormats.XamlPackage);
					StreamUtility.CopyStream(stream, part.GetStream());
					package.CreateRelationship(part.Uri, TargetMode.Internal, ResourceRelationshipType);
				}
			}

			foreach (Topic subTopic in topic.SubTopics)
			{
				SaveNotesRecoursive(subTopic, package);
			}
		}

		/// <summary>
		/// For each topic whose ID has a note part, loads the XAML package into a TextRange
		/// spanning a new FlowDocument and sets that range as the topic's note, then walks the
		/// subtopics.
		/// </summary>
		private static void LoadNotesRecoursive(Topic topic, IDictionary<string, PackagePart> noteParts)
		{
			// load notes
			if (noteParts.ContainsKey(topic.ID.ToString()))
			{
				var notePart = noteParts[topic.ID.ToString()];
				MemoryStream notePartStream = new MemoryStream();

				StreamUtility.CopyStream(notePart.GetStream(), notePartStream);

				FlowDocument d = new FlowDocument();
				TextRange range = new TextRange(d.ContentStart, d.ContentEnd);
				range.Load(notePartStream, DataFormats.XamlPackage);

				topic.Note = range;
			}

			foreach (Topic subTopic in topic.SubTopics)
			{
				LoadNotesRecoursive(subTopic, noteParts);
			}
		}

		/// <summary>
		/// Copies each attachment's saved bytes into the temporary package through
		/// SaveFileResource; attachments with no matching part are skipped.
		/// </summary>
		private void LoadAttachmentsRecoursive(Topic topic, IDictionary<string, PackagePart> attachmentsParts)
		{
			foreach (Attachment a in topic.Attachments)
			{
				if (attachmentsParts.ContainsKey(a.ID.ToString()))
				{
					var attachmentPart = attachmentsParts[a.ID.ToString()];
					this.SaveFileResource(a, attachmentPart.GetStream());
				}
			}

			foreach (Topic subTopic in topic.SubTopics)
			{
				this.LoadAttachmentsRecoursive(subTopic, attachmentsParts);
			}
		}

		private void LoadResourcesRecoursive(Topic topic, IDictionary<string, PackagePart> resourcesParts)
		{
			// When a topic's Resources is null it is skipped, but its subtopics are still walked.
			if (topic.Resources != null)
			{
				foreach (Resource r in topic.Resources)
				{
					if (resourcesParts.ContainsKey(r.ID.ToString()))
					{
						var resourcePart = resourcesParts[r.ID.ToString()];
						this.SaveFileResource(r, resourcePart.GetStream());
					}
				}
			}

			foreach (Topic subTopic in topic.SubTopics)
			{
				this.LoadResourcesRecoursive(subTopic, resourcesParts);
			}
		}

		/// <summary>
		/// An empty name, as left by the constructor or ClearStore, is replaced by a new temp file.
		/// </summary>
		private void EnsureTempFileName()
		{
			if (string.IsNullOrEmpty(this.tempFileName))
			{
				this.tempFileName = Path.GetTempFileName();
			}
		}

		/// <summary>
		/// FileMode.Create replaces the empty file made by GetTempFileName; the package then stays
		/// open for reads and writes until ClearStore.
		/// </summary>
		private void EnsureTempPackage()
		{
			this.EnsureTempFileName();

			if (this.tempPackage == null)
			{
				this.tempPackage = Package.Open(this.tempFileName, FileMode.Create);
			}
		}

		#endregion
	}
}
