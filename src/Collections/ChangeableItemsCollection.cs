using System;
using System.Collections.Generic;
using ASPhere.Changeable;

namespace ASPhere.Collections
{
    /// <summary>
    /// Represents a collection of changeable items of the same type.
    /// </summary>
    /// <typeparam name="T">Type of the items in the collection.</typeparam>
    public class ChangeableItemsCollection<T> : ItemsCollection<T> where T : IChangeable
    {
        private List<ChangeEventArgs> tmpChangedItems;
        private EventHandler<ChangeEventArgs> itemChanged;
        /// <summary>
        /// Raised when an item in the collection has changed.
        /// </summary>
        public event EventHandler<ChangeEventArgs> ItemChanged;

        /// <summary>
        /// Raises the <see cref="ItemChanged"/> event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnItemChanged(ChangeEventArgs e)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, e);
            }
        }

        /// <summary>
        /// Attaches to added items and detaches from removed items.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnCollectionChanged(ItemsChangedEventArgs<T> e)
        {
            Follow(e);
            // Subscriptions are updated before the base handler runs, so listeners of the base
            // notice see items already attached.
            base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Attaches to the added items and detaches from the removed ones, reported or not.
        /// </summary>
        private void Follow(ItemsChangedEventArgs<T> e)
        {
            if (e.AddedItems != null)
            {
                foreach (T item in e.AddedItems)
                {
                    // One subscription per item, also for an item reported as added again after a
                    // removal that a suspend cancelled.
                    item.Changed -= itemChanged;
                    item.Changed += itemChanged;
                }
            }
            if (e.RemovedItems != null)
            {
                foreach (T item in e.RemovedItems)
                {
                    item.Changed -= itemChanged;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeableItemsCollection{T}"/> class.
        /// </summary>
        public ChangeableItemsCollection()
        {
            // The handler is stored once so the same delegate is used for attaching and detaching
            // items.
            itemChanged = item_Changed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeableItemsCollection&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="collection">The collection to clone.</param>
        public ChangeableItemsCollection(IEnumerable<T> collection) : base(collection)
        {
            itemChanged = item_Changed;
            foreach (T item in this)
            {
                item.Changed += itemChanged;
            }
        }

        /// <summary>
        /// Handles a change of an item in the collection.
        /// </summary>
        /// <param name="sender">The sender of the item.</param>
        /// <param name="e">The event data.</param>
        private void item_Changed(object sender, ChangeEventArgs e)
        {
            // Notices are kept only when suspended with tracking on; when suspended without
            // tracking, the list is null and the notice is raised at once.
            if (suppressEvents && tmpChangedItems != null)
            {
                tmpChangedItems.Add(e);
            }
            else
            {
                OnItemChanged(e);
            }
        }

        /// <summary>
        /// Suspends change events.
        /// </summary>
        /// <param name="trackChanges">Indicates if change events during
        /// the suspend should be recorded.</param>
        public override void SuppressChangeEvents(bool trackChanges)
        {
            base.SuppressChangeEvents(trackChanges);
            if (trackChanges)
            {
                // Each tracked suspend starts a new list, so any notices still kept from an
                // earlier suspend are discarded.
                tmpChangedItems = new List<ChangeEventArgs>();
            }
            else if (tmpAddedItems == null)
            {
                // Untracked, added and removed items are still recorded, only to be attached and
                // detached on resume.
                tmpAddedItems = new List<T>();
                tmpRemovedItems = new List<T>();
            }
        }

        /// <summary>
        /// Resumes change events and optionally performs all changes 
        /// in the right order.
        /// </summary>
        /// <param name="applyChanges">Indicates if changes should be 
        /// performed.</param>
        public override void ResumeChangeEvents(bool applyChanges)
        {
            // Only a tracked suspend reports its changes.
            applyChanges &= tmpChangedItems != null;
            if (tmpChangedItems != null && tmpRemovedItems != null)
            {
                // Recorded notices for items removed during the suspend are dropped here, before
                // the base call, so their changes are not replayed.
                tmpChangedItems.RemoveAll(e => tmpRemovedItems.Contains((T) e.Item));
            }
            if (!applyChanges && tmpAddedItems != null && tmpRemovedItems != null)
            {
                // Unreported, the tracked items are still attached and detached.
                Follow(new ItemsChangedEventArgs<T>(tmpAddedItems, tmpRemovedItems));
            }
            base.ResumeChangeEvents(applyChanges);
            if (applyChanges && tmpChangedItems != null)
            {
                // Replayed after the base resume, in the order they were recorded.
                foreach (ChangeEventArgs e in tmpChangedItems)
                {
                    OnItemChanged(e);
                }
            }
            // Set to null so a later resume does not send them again, and a later suspend without
            // tracking raises notices at once.
            tmpChangedItems = null;
        }
    }
}
