/*
 * Wraps a collection's ItemsChangedEventArgs so that ChangeEventArgs.GetChangedItems can find it
 * at any depth of a chain of inner changes.
 */
using ASPhere.Collections;

namespace ASPhere.Changeable {
    public class ChildItemsChangeEventArgs<T> : ChangeEventArgs {
        public readonly ItemsChangedEventArgs<T> ItemsChanged;

        public ChildItemsChangeEventArgs(object item, ItemsChangedEventArgs<T> itemsChanged, int lengthOffset = 0) : base(item) {
            ItemsChanged = itemsChanged;
        }
    }
}
