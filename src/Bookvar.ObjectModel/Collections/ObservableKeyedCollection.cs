/*
 * Adds change notification to KeyedCollection: each insert, removal, replacement and clear goes
 * through the base collection first and then raises CollectionChanged, so bound views see a list
 * that can also be looked up by key. A derived class supplies only the key of an item, as
 * TopicPositionCollection does with the topic ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Bookvar.ObjectModel.Collections
{
    /// <summary>
    /// A keyed collection that tells bound views of every change.
    /// </summary>
    [Serializable]
    public abstract class ObservableKeyedCollection<TKey, TItem> : KeyedCollection<TKey, TItem>, INotifyCollectionChanged
    {
        /// <summary>
        /// NonSerialized keeps the subscribed views out of a binary-serialized copy.
        /// </summary>
        [field: NonSerialized]
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected ObservableKeyedCollection()
        {
        }

        protected ObservableKeyedCollection(IEnumerable<TItem> items)
        {
            foreach (TItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, TItem item)
        {
            // The base throws on a duplicate key, so no event is raised for an item that was not
            // added.
            base.InsertItem(index, item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        protected override void RemoveItem(int index)
        {
            // Read before removal, since afterwards the index holds the next item or is out of
            // range.
            TItem item = this[index];
            base.RemoveItem(index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        protected override void SetItem(int index, TItem item)
        {
            TItem oldItem = this[index];
            base.SetItem(index, item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, index));
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
