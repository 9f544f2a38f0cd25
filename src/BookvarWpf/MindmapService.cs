/*
 * Holds the collection of open maps and one current map, and raises CurrentMindMapChanged on each
 * assignment of the current map.
 */
using System;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Collections;
using Bookvar.ServiceModel;

namespace BookvarWpf
{
    /// <summary>
    /// The open maps and the one shown on the map panel.
    /// </summary>
    public class MindmapService : IMindmapService
    {
        private readonly MindmapCollection loadedMindMaps = new MindmapCollection();
        private MindMap currentMindMap;

        public event EventHandler CurrentMindMapChanged;

        public MindmapCollection LoadedMindMaps
        {
            get { return loadedMindMaps; }
        }

        public MindMap CurrentMindMap
        {
            get { return currentMindMap; }
            set
            {
                // The field is set before the event fires, so handlers that read CurrentMindMap
                // see the new map; the event fires even when the same map is assigned again.
                currentMindMap = value;
                EventHandler handler = CurrentMindMapChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
    }
}
