/*
 * Argument types for attribute change events. The first carries the attribute and its value before
 * the change; the second carries only the attribute, and AttributeChanger answers it by reading
 * InsertIntoOutput. Both also pass the attribute as the base Item.
 */
using System;

namespace ASPhere.Changeable {
    public class AttributeChangeEventArgs : ChangeEventArgs {
        
        public readonly AttributeInfo Attribute;
        public readonly string OldValue;
        
        public AttributeChangeEventArgs(AttributeInfo attrib, string oldValue) : base(attrib) {
            Attribute = attrib;
            OldValue = oldValue;
        }
    }

    public class AttributeInsertedChangedEventArgs : ChangeEventArgs {
        public readonly AttributeInfo Attribute;

        public AttributeInsertedChangedEventArgs(AttributeInfo attrib) : base(attrib) {
            Attribute = attrib;
        }
    }
}
