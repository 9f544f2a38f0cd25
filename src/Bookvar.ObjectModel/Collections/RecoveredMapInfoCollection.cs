using System;
using System.Collections.ObjectModel;

namespace Bookvar.ObjectModel.Collections
{
    /// <summary>
    /// Represents a collection of recovered map info items where the key is the map info id
    /// and the item its related RecoveredMapInfo object which contains the specific action.
    /// </summary>
    [Serializable]
    public class RecoveredMapInfoCollection : KeyedCollection<Guid, RecoveredMapInfo>
    {
        /// <summary>
        /// Items are keyed by their Key Guid, so two recovered map infos with the same Key cannot
        /// both be added; the second Add throws ArgumentException.
        /// </summary>
        protected override Guid GetKeyForItem(RecoveredMapInfo item)
        {
            return item.Key;
        }
    }
}
