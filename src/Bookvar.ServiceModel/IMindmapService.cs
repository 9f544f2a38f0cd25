using System;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Collections;

namespace Bookvar.ServiceModel
{
    /// <summary>
    /// The open maps and the one being edited.
    /// </summary>
    public interface IMindmapService
    {
        MindmapCollection LoadedMindMaps { get; }

        MindMap CurrentMindMap { get; set; }

        event EventHandler CurrentMindMapChanged;
    }
}
