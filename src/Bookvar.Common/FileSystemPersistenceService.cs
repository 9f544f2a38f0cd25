/*
 * Keeps one FileSystemPersister per registered mind map, keyed by the map's Guid, and forwards
 * save, load, file-resource and thumbnail requests to it. A map has to be registered before any of
 * these calls does anything. For an unregistered key, each call does nothing or returns false or
 * null instead of throwing. Saving raises the Saving event before the persister writes.
 * GetLoadedMapByFilePath goes through the maps that the mindmap service reports as loaded and
 * matches their persisters' file names against a path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.Windows;
using Bookvar.ObjectModel;
using Bookvar.ServiceModel;

namespace Bookvar.Common
{
    public class FileSystemPersistenceService : IPersistenceService
    {
        /// <summary>
        /// Keyed by MindMap.Key. A map has at most one persister, because both Register overloads
        /// check for the key before adding.
        /// </summary>
        readonly Dictionary<Guid,FileSystemPersister> registeredMindmapPersisters = new Dictionary<Guid,FileSystemPersister>();

        protected static IMindmapService MindmapService
        {
            get
            {
                return ApplicationModel.BookvarApplication.Current.ServiceLayer.GetService<IMindmapService>();
            }
        }

        public event EventHandler<SavingEventArgs> Saving;

        #region IPersistenceService Implementation
        
        /// <summary>
        /// For an unregistered map this returns false without raising Saving. Otherwise Saving
        /// fires first, so handlers run before the persister's Save, and Save's result is returned.
        /// </summary>
        public bool SaveMapToPersistence(MindMap map)
        {
            if (registeredMindmapPersisters.ContainsKey(map.Key))
            {
                OnSaving(new SavingEventArgs(map));
                return registeredMindmapPersisters[map.Key].Save();
            }

            return false;
        }

        public MindMap LoadMapFromPersistence(Guid mapId)
        {
            if (registeredMindmapPersisters.ContainsKey(mapId))
            {
                return registeredMindmapPersisters[mapId].Load();
            }
            return null;
        }

        public void SaveFileResourceToPersistence(Guid mapId, IFileResource resource, Stream resourceStream)
        {
            if (registeredMindmapPersisters.ContainsKey(mapId))
            {
                registeredMindmapPersisters[mapId].SaveFileResource(resource, resourceStream);
            }
        }

        public Stream LoadFileResourceFromPersistence(Guid mapId, IFileResource resource)
        {
            if (registeredMindmapPersisters.ContainsKey(mapId))
            {
                return registeredMindmapPersisters[mapId].LoadFileResource(resource);
            }
            return null;
        }

        public void RemoveFileResourceFromPersistence(Guid mapId, IFileResource resource)
        {
            if (registeredMindmapPersisters.ContainsKey(mapId))
            {
                registeredMindmapPersisters[mapId].RemoveFileResource(resource);
            }
        }

        /// <summary>
        /// Registering a map that is already registered does nothing, so its existing persister and
        /// file name stay as they are.
        /// </summary>
        public void RegisterMindmapForPersistence(MindMap map)
        {
            if (!registeredMindmapPersisters.ContainsKey(map.Key))
            {
                registeredMindmapPersisters.Add(map.Key, new FileSystemPersister(map));
            }
        }

        public void RegisterMindmapForPersistence(MindMap map, string fileName)
        {
            if (!registeredMindmapPersisters.ContainsKey(map.Key))
            {
                registeredMindmapPersisters.Add(map.Key, new FileSystemPersister(map, fileName));
            }
            else
            {
                // Re-registering with a file name points the existing persister at the new name
                // rather than replacing the persister.
                registeredMindmapPersisters[map.Key].FileName = fileName;
            }
        }

        /// <summary>
        /// Returns the first loaded map whose persister file resolves to the same full path, or
        /// null if none does.
        /// </summary>
        public MindMap GetLoadedMapByFilePath(string filePath)
        {
            foreach (var map in MindmapService.LoadedMindMaps)
            {
                // A loaded map that was never registered is skipped.
                FileSystemPersister persister;
                // Maps without a file name are skipped as well, so Path.GetFullPath is never given
                // an empty string, which would throw.
                if (registeredMindmapPersisters.TryGetValue(map.Key, out persister) && !String.IsNullOrEmpty(persister.FileName))
                {
                    // Both sides are made absolute before an ordinal, case-insensitive compare. A
                    // relative "a.bvr" therefore matches "C:\Maps\A.BVR" when the current
                    // directory is C:\Maps.
                    if (String.Compare(Path.GetFullPath(filePath), Path.GetFullPath(persister.FileName), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return map;
                    }
                }
            }

            return null;
        }

        public Uri LoadThumbnailFromPersistence(Guid mapId)
        {
            if (registeredMindmapPersisters.ContainsKey(mapId))
            {
                return registeredMindmapPersisters[mapId].LoadThumbnail();
            }

            return null;
        }
        
        #endregion

         
        #region Protected Methods

        /// <summary>
        /// Raised only from SaveMapToPersistence, and only for registered maps. An override can act
        /// before each save.
        /// </summary>
        protected virtual void OnSaving(SavingEventArgs e)
        {
            if (Saving != null)
            {
                Saving(this, e);
            }
        }
        
        #endregion
    }
}
