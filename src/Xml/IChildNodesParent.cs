/*
 * A node that holds XmlNode children and is itself a child, so parents can nest.
 */
using System.Collections.Generic;
using ASPhere.Collections;

namespace ASPhere.Xml
{
    public interface IChildNodesParent : IEnumerable<XmlNode>, IChildNode
    {
        ChangeableItemsCollection<XmlNode> ChildNodes { get; }
        XmlElement InsertElement(string name);
    }
}
