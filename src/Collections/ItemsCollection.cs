/*
 * A list wrapper that raises CollectionChanged with the added and removed items when its add,
 * insert, remove and clear methods change its contents. Events can be suspended. While suspended
 * with tracking, each change goes into pending added and removed lists, where an opposite change
 * cancels one matching entry, and ResumeChangeEvents(true) raises one combined event. While
 * suspended without tracking, changes go unreported. suppressEvents is a single flag rather than a
 * counter, so one Resume ends every earlier Suppress, and a second tracking Suppress starts new
 * pending lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ASPhere.Collections {
    public class ItemsCollection<T> : System.Collections.Generic.IEnumerable<T> {
        private System.Collections.Generic.List<T> items;

        protected bool suppressEvents;
        /// <summary>
        /// These lists are non-null only between a tracking Suppress and the following Resume.
        /// Every mutator checks both before recording into them.
        /// </summary>
        protected List<T> tmpAddedItems;
        protected List<T> tmpRemovedItems;

        /// <summary>
        /// Occurs when the collection changes.
        /// </summary>
        public event EventHandler<ItemsChangedEventArgs<T>> CollectionChanged;

        /// <summary>
        /// Raises the CollectionChanged event.
        /// </summary>
        /// <param name="e">A ItemsChangedEventArgs that contains the event data.</param>
        protected virtual void OnCollectionChanged(ItemsChangedEventArgs<T> e)
        {
            if (CollectionChanged != null) {
                CollectionChanged(this, e);
            }
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Assigning through the indexer replaces the item without raising an event or recording a
        /// change.
        /// </summary>
        public T this[int i]
        {
            get { return items[i]; }
            set { items[i] = value; }
        }

        public ItemsCollection() {
            items = new List<T>();
        }

        public ItemsCollection(IEnumerable<T> collection) {
            items = new List<T>(collection);
        }
        

        /// <summary>
        /// With events on, Add(x) raises AddedItems [x] and RemovedItems null.
        /// </summary>
        public void Add(T item) {
            items.Add(item);
            if (!suppressEvents)
                OnCollectionChanged(new ItemsChangedEventArgs<T>(new T[] { item }, null));
            else {
                // When tracking, the first pending removal of the same item is cancelled before
                // the item is recorded as added. So removing X and adding it back leaves X in the
                // added list only.
                if (tmpRemovedItems != null && tmpAddedItems != null) {
                    tmpRemovedItems.Remove(item);
                    tmpAddedItems.Add(item);
                }
            }
        }

        public void AddRange(IEnumerable<T> collection) {
            // Comparing the counts keeps an empty range from raising anything. The collection is
            // enumerated again for the event or the tracking, so it must allow more than one pass.
            int count = items.Count;
            items.AddRange(collection);
            if (items.Count != count) {
                if (!suppressEvents)
                    OnCollectionChanged(new ItemsChangedEventArgs<T>(new List<T>(collection), null));
                else {
                    if (tmpRemovedItems != null && tmpAddedItems != null) {
                        foreach (T item in collection) {
                            tmpRemovedItems.Remove(item);
                        }
                        tmpAddedItems.AddRange(collection);
                    }
                }
            }
        }

        public void RemoveAt(int index) {
            // The item is read before removal so it can be reported. An index out of range throws
            // here, before any event.
            T removed = items[index];
            items.RemoveAt(index);

            if (!suppressEvents)
                OnCollectionChanged(new ItemsChangedEventArgs<T>(null, new T[] { removed }));
            else {
                if (tmpRemovedItems != null && tmpAddedItems != null) {
                    tmpAddedItems.Remove(removed);
                    tmpRemovedItems.Add(removed);
                }
            }
        }

        public bool Remove(T item) {
            bool result = items.Remove(item);
            // Only the first equal item is removed, and nothing is raised when none was found.
            if (result) {
                //raise event
                if (!suppressEvents)
                    OnCollectionChanged(new ItemsChangedEventArgs<T>(null, new T[] { item }));
                else {
                    if (tmpRemovedItems != null && tmpAddedItems != null) {
                        tmpAddedItems.Remove(item);
                        tmpRemovedItems.Add(item);
                    }
                }
            }
            return result;
        }

        public void Clear() {
            // Takes a snapshot before clearing, so the event can list what was removed. Clearing
            // an empty collection raises nothing. When tracking, pending additions are dropped and
            // every item that was present is recorded as removed.
            T[] removed = items.ToArray();
            items.Clear();
            if (removed.Length >= 1) {
                if (!suppressEvents)
                    OnCollectionChanged(new ItemsChangedEventArgs<T>(null, removed));
                else {
                    if (tmpRemovedItems != null && tmpAddedItems != null) {
                        tmpAddedItems.Clear();
                        tmpRemovedItems.AddRange(removed);
                    }
                }
            }
        }

        /// <summary>
        /// Behaves like Add apart from the position. The event carries no index.
        /// </summary>
        public void Insert(int index, T item) {
            items.Insert(index, item);
            if (!suppressEvents)
                OnCollectionChanged(new ItemsChangedEventArgs<T>(new T[] { item }, null));
            else {
                if (tmpRemovedItems != null && tmpAddedItems != null) {
                    tmpRemovedItems.Remove(item);
                    tmpAddedItems.Add(item);
                }
            }
        }

        public void InsertRange(int index, IEnumerable<T> collection) {
            int count = items.Count;
            items.InsertRange(index, collection);
            if (items.Count != count) {
                if (!suppressEvents)
                    OnCollectionChanged(new ItemsChangedEventArgs<T>(new List<T>(collection), null));
                else {
                    if (tmpRemovedItems != null && tmpAddedItems != null) {
                        foreach (T item in collection) {
                            tmpRemovedItems.Remove(item);
                        }
                        tmpAddedItems.AddRange(collection);
                    }
                }
            }
        }

        public bool Contains(T item) {
            return items.Contains(item);
        }

        public int IndexOf(T item) {
            return items.IndexOf(item);
        }

        /// <summary>
        /// Suppresses change events and tracks changes occuring meanwhile.
        /// </summary>
        public virtual void SuppressChangeEvents()
        {
            SuppressChangeEvents(true);
        }

        /// <summary>
        /// Suppresses change events and tracks changes if trackChanges is set to true.
        /// </summary>
        public virtual void SuppressChangeEvents(bool trackChanges)
        {
            suppressEvents = true;
            // With trackChanges false, suppressed changes are lost, and Resume raises nothing for
            // them.
            if (trackChanges) {
                tmpAddedItems = new List<T>();
                tmpRemovedItems = new List<T>();
            }
        }

        /// <summary>
        /// Resumes change events and raises an event for tracked changes, if applyChanges is true.
        /// </summary>
        public virtual void ResumeChangeEvents(bool applyChanges)
        {
            suppressEvents = false;
            // The tracked lists themselves are handed to the event, so they are set to null
            // afterwards instead of cleared, applied or not. Nothing is raised when nothing
            // changed.
            if (tmpAddedItems != null && tmpRemovedItems != null) {
                if (applyChanges && (tmpAddedItems.Count > 0 || tmpRemovedItems.Count > 0)) {
                    OnCollectionChanged(new ItemsChangedEventArgs<T>(tmpAddedItems, tmpRemovedItems));
                }
                tmpAddedItems = null;
                tmpRemovedItems = null;
            }
        }

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator() {
            return ((IEnumerable<T>)items).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// Either collection may be null. Single-item changes pass null for the unused side, while a
    /// resumed batch passes both lists, one of which may be empty.
    /// </summary>
    public class ItemsChangedEventArgs<T> : EventArgs {
        private readonly ICollection<T> addedItems;
        private readonly ICollection<T> removedItems;

        public ICollection<T> AddedItems
        {
            get { return addedItems; }
        }

        public ICollection<T> RemovedItems
        {
            get { return removedItems; }
        }

        public ItemsChangedEventArgs(ICollection<T> addedItems, ICollection<T> removedItems) {
            this.addedItems = addedItems;
            this.removedItems = removedItems;
        }
    }
}
