using System;
using System.IO;
using Bookvar.ObjectModel;

namespace Bookvar.ServiceModel
{
    /// <summary>
    /// Stores one map and the files of its topics.
    /// </summary>
    public interface IPersister
    {
        bool Save();

        MindMap Load();

        bool SaveFileResource(IFileResource resource, Stream resourceStream);

        Stream LoadFileResource(IFileResource resource);

        void RemoveFileResource(IFileResource resource);

        Uri LoadThumbnail();

        void ClearStore();
    }
}
