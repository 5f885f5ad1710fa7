/*
 * Holds one entry as a name, a description and an ItemType. The constructor sets all three, and
 * each stays writable through its property.
 */
using System;

namespace ASPhere.IntelliSense
{
    public class IntelliItem
    {
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public ItemType Type
        {
            get { return type; }
            set { type = value; }
        }

        string name;
        string description;
        ItemType type;

        public IntelliItem(string name, string description, ItemType type)
        {
            this.description = description;
            this.name = name;
            this.type = type;
        }
    }
}
