using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Bookvar.ObjectModel.Collections
{
    /// <summary>
    /// Defines a collection of CollaborationUser
    /// </summary>
    [Serializable]
    [CollectionDataContract(ItemName = "CollaborationUser"
                                    , ValueName = "User"
                                    , KeyName = "ID")]
    public class CollaborationUserCollection : ObservableKeyedCollection<Guid, CollaborationUser>
    {
        /// <summary>
        /// The parameterless constructor is kept alongside the copying one so the collection can be
        /// created empty.
        /// </summary>
        public CollaborationUserCollection()
        {
        }
        public CollaborationUserCollection(IEnumerable<CollaborationUser> items)
            : base(items)
        {
        }
        /// <summary>
        /// Extracts the key from the specified element.
        /// </summary>
        /// <param name="item">The item from which to extract the key.</param>
        /// <returns>
        /// The key for the specified element.
        /// </returns>
        protected override Guid GetKeyForItem(CollaborationUser item)
        {
            // Users are keyed by ID, so adding a second user with the same ID throws
            // ArgumentException.
            return item.ID;
        }
    }
}
