using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Bookvar.ObjectModel.Collections;


namespace Bookvar.ObjectModel.Actions
{
    /// <summary>
    /// helper class to support the undo/redo behaviour on an collection
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class UndoRedoCollectionHelper<T>
    {
        /// <summary>
        /// This flag makes Execute and Undo strictly alternate; a second Execute or an Undo before
        /// Execute throws InvalidOperationException.
        /// </summary>
        private bool executed;
        /// <summary>
        /// Items which should be added to the collection
        /// </summary>
        private ICollection<T> itemsToAdd;
       /// <summary>
        /// Items which should be removed from the collection
        /// </summary>
        private ICollection<T> itemsToRemove;
        /// <summary>
        /// This records only the items that were actually present and removed, so Undo puts back
        /// exactly those and not every entry in ItemsToRemove.
        /// </summary>
        private ICollection<T> removedItems;
        /// <summary>
        /// The collection who's behaviour should support undo/redo
        /// </summary>
        private ICollection<T> targetCollection;
        /// <summary>
        /// Initializes a new instance of <see cref="UndoRedoCollectionHelper{T}"/>.
        /// </summary>
        public UndoRedoCollectionHelper()
        {
        }

        /// <summary>
        /// Initializes the instance of <see cref="UndoRedoCollectionHelper{T}"/>.
        /// </summary>
        /// <param name="targetCollection">The Target collection.</param>
        public UndoRedoCollectionHelper(ICollection<T> targetCollection)
        {
            // The parameterless constructor leaves the target null; Execute then throws until
            // Target is set.
            if (targetCollection == null) 
                throw new ArgumentNullException("targetCollection");
            else
                this.targetCollection = targetCollection;
        }
        /// <summary>
        /// Sets or gets the collection
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public ICollection<T> Target
        {
            get
            { return targetCollection; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                targetCollection = value;
            }
        }
        /// <summary>
        /// Gets the items to add.
        /// </summary>
        public ICollection<T> ItemsToAdd
        {
            get
            {
                if (itemsToAdd == null)
                {
                    itemsToAdd = new List<T>();
                }
                return itemsToAdd;
            }
        }
        /// <summary>
        /// Gets the items to be removed.
        /// </summary>
        public ICollection<T> ItemsToRemove
        {
            get
            {
                if (itemsToRemove == null)
                {
                    itemsToRemove = new List<T>();
                }
                return itemsToRemove;
            }
        }
        private ICollection<T> RemovedItems
        {
            get
            {
                if (removedItems == null)
                {
                    removedItems = new List<T>();
                }
                return removedItems;
            }
        }
        /// <summary>
        /// Executes all actions on the ItemsToAdd and ItemsToRemove-collections.
        /// </summary>
        public void Execute()
        {
            if (executed)
            {
                throw new InvalidOperationException("Execute should not be called twice in a row. ");
            }

            if (targetCollection == null)
            {
                throw new InvalidOperationException("targetCollection must not be null.");
            }

            // Removals run before additions, so an item listed in both lists ends up in the
            // collection after Execute.
            if (itemsToRemove != null)
            {
                foreach (var item in itemsToRemove)
                {
                    // Items not in the target are skipped and left out of RemovedItems, so Undo
                    // will not add items that were never there.
                    if (targetCollection.Contains(item))
                    {
                        targetCollection.Remove(item);
                        RemovedItems.Add(item);
                    }                  
                }
            }

            if (itemsToAdd != null)
            {
                foreach (var item in itemsToAdd)
                {
                    // Additions are not checked against the target, so an item already present may
                    // be added again, depending on the target collection's rules.
                    targetCollection.Add(item);
                }
            }

            executed = true;
        }
        /// <summary>
        /// Sets the collection back to the former state.
        /// </summary>
        public void Undo()
        {
            if (!executed)
            {
                throw new InvalidOperationException(
                   "Undo should not be called before Execute");
            }
            // Added items are removed first and removed items restored second, which is the
            // reverse of Execute's order. For an item in both lists, this leaves it present again
            // after Undo.
            if (itemsToAdd != null)
            {
                foreach (var item in itemsToAdd)
                {
                    targetCollection.Remove(item);
                }
            }
            if (removedItems != null)
            {
                foreach (var item in removedItems)
                {
                    targetCollection.Add(item);
                }
                // The cleared list lets the next Execute record its own removals from scratch, so
                // redo followed by undo still restores the right items.
                removedItems.Clear();
            }
            executed = false;
        }
    }
}
