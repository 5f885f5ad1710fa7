/*
 * Describes moving an element between parents: the old and new parent and the position in each.
 * The element is also passed to the base as Item. All five values are fixed in readonly fields at
 * construction.
 */
using ASPhere.Collections;

namespace ASPhere.Changeable {
    public class ElementMovedEventArgs : ChangeEventArgs {
        public readonly ElementInfo Element;
        public readonly ElementInfo OldParent;
        public readonly ElementInfo NewParent;
        public readonly int OldPosition;
        public readonly int NewPosition;

        public ElementMovedEventArgs(ElementInfo element, ElementInfo oldParent, ElementInfo newParent, int oldPosition, int newPosition) : base(element) {
            Element = element;
            OldParent = oldParent;
            NewParent = newParent;
            OldPosition = oldPosition;
            NewPosition = newPosition;
        }
    }
}
