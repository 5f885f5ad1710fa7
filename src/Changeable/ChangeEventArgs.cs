using System;
using ASPhere.Collections;

namespace ASPhere.Changeable {
    /// <summary>
    /// Provides data for the Changed event of the ChangeableObject class.
    /// </summary>
    public class ChangeEventArgs : EventArgs {
        private object item;
        /// <summary>
        /// Links to the change that caused this one, so nested changes form a chain.
        /// </summary>
        private ChangeEventArgs innerChange;

        /// <summary>
        /// Returns the ChangeableObject that fires the event.
        /// </summary>
        public object Item
        {
            get { return item; }
        }

        /// <summary>
        /// Returns the event arguments form an inner change.
        /// </summary>
        public ChangeEventArgs InnerChange
        {
            get { return innerChange; }
        }

        /// <summary>
        /// Initialzies a new instance of the ChangeableEventArgs class.
        /// </summary>
        public ChangeEventArgs() { }

        /// <summary>
        /// Initialzies a new instance of the ChangeableEventArgs class.
        /// </summary>
        /// <param name="item">The ChangeableObject that fires the event.</param>
        /// <param name="innerChange">The event arguments form an inner change.</param>
        public ChangeEventArgs(object item, ChangeEventArgs innerChange) {
            this.innerChange = innerChange;
            this.item = item;
        }

        /// <summary>
        /// Initialzies a new instance of the ChangeableEventArgs class.
        /// </summary>
        /// <param name="item">The ChangeableObject that fires the event.</param>
        public ChangeEventArgs(object item) {
            this.item = item;
        }

        /// <summary>
        /// Returns the first collection change of element type T along the InnerChange chain,
        /// starting with this instance. Returns null if there is none.
        /// </summary>
        public ItemsChangedEventArgs<T> GetChangedItems<T>() {
            return GetChangedItems<T>(this);
        }

        private static ItemsChangedEventArgs<T> GetChangedItems<T>(ChangeEventArgs e) {
            // This only matches this exact T. An instance built with another element type is
            // passed over, and the search continues inward.
            if (e is ChildItemsChangeEventArgs<T>) {
                return ((ChildItemsChangeEventArgs<T>)e).ItemsChanged;
            }
            else if (e.InnerChange != null) {
                return GetChangedItems<T>(e.InnerChange);
            }
            return null;
        }
    }
}
