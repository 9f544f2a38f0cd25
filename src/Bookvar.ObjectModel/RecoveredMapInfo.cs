using System;

namespace Bookvar.ObjectModel
{
    /// <summary>
    /// A map recovered after an unexpected end, keyed by its ID.
    /// </summary>
    [Serializable]
    public class RecoveredMapInfo
    {
        public Guid Key { get; set; }
    }
}
