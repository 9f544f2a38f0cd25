using System;
using System.Collections.Generic;
using System.Linq;

namespace Bookvar.ObjectModel.Collections
{
    /// <summary>
    /// Represents a collection of custom properties which are keyed by the 
    /// properties key.
    /// </summary>
    [Serializable]
    public class CustomPropertyCollection : ObservableKeyedCollection<string, CustomProperty>
    {
        public CustomPropertyCollection()
        {
        }
        /// <summary>
        /// Items from the sequence are added through the keyed base, so duplicate keys in the input
        /// throw.
        /// </summary>
        public CustomPropertyCollection(IEnumerable<CustomProperty> items)
            : base(items)
        {
        }
        /// <summary>
        /// Extracts the key from the specified element which is the propertys' keys.
        /// </summary>
        /// <param name="item">The item from which to extract the key.</param>
        /// <returns>
        /// The key for the specified element.
        /// </returns>
        protected override string GetKeyForItem(CustomProperty item)
        {
            // Custom properties are unique by Key; adding a second property with an existing key
            // throws.
            return item.Key;
        }

    }
}
