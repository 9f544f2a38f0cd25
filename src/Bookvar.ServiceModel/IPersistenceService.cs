/*
 * Declares how maps and the files of their topics are saved, loaded and removed; a file resource
 * is addressed by the map's Key together with the resource, so the add-file action stores content
 * under Mindmap.Key and removes it on undo.
 */
using System;
using System.IO;
using Bookvar.ObjectModel;

namespace Bookvar.ServiceModel
{
    /// <summary>
    /// Saves and loads maps and the files of their topics.
    /// </summary>
    public interface IPersistenceService
    {
        event EventHandler<SavingEventArgs> Saving;

        bool SaveMapToPersistence(MindMap map);

        MindMap LoadMapFromPersistence(Guid mapId);

        void SaveFileResourceToPersistence(Guid mapId, IFileResource resource, Stream resourceStream);

        Stream LoadFileResourceFromPersistence(Guid mapId, IFileResource resource);

        void RemoveFileResourceFromPersistence(Guid mapId, IFileResource resource);

        void RegisterMindmapForPersistence(MindMap map);

        void RegisterMindmapForPersistence(MindMap map, string fileName);

        MindMap GetLoadedMapByFilePath(string filePath);

        Uri LoadThumbnailFromPersistence(Guid mapId);
    }
}
