using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using ASPhere.Changeable;
using ASPhere.Collections;
using ASPhere.Xml.Parsing;

namespace ASPhere.Xml
{
    /// <summary>
    /// The text model of a document: its top-level nodes, whose texts one after another are the
    /// whole document text. Changes anywhere in the tree are raised by Changed; a change of a child
    /// list carries a <see cref="ChildItemsChangeEventArgs{XmlNode}"/>.
    /// </summary>
    public class XmlDocument : IChildNodesParent
    {
        /// <summary>
        /// The nodes found at an offset. Node2 is set when the offset lies between two nodes:
        /// Node1 then holds the character before the offset and Node2 the character after it (each
        /// the deepest node that does). Otherwise Node1 alone holds the offset.
        /// </summary>
        public class FoundNodes
        {
            public readonly XmlNode Node1;
            public readonly XmlNode Node2;

            internal FoundNodes(XmlNode node1, XmlNode node2)
            {
                Node1 = node1;
                Node2 = node2;
            }
        }

        ChangeableItemsCollection<XmlNode> childNodes = new ChangeableItemsCollection<XmlNode>();

        public ChangeableItemsCollection<XmlNode> ChildNodes
        {
            get { return childNodes; }
        }

        /// <summary>
        /// The first element among the top-level nodes, or null.
        /// </summary>
        public XmlElement DocumentElement
        {
            get
            {
                foreach (XmlNode node in childNodes)
                {
                    if (node is XmlElement)
                        return (XmlElement)node;
                }
                return null;
            }
        }

        /// <summary>
        /// The document has no parent.
        /// </summary>
        public IChildNodesParent Parent
        {
            get { return null; }
        }

        public event EventHandler<ChangeEventArgs> Changed;

        internal XmlDocument()
        {
            childNodes.CollectionChanged +=
                new EventHandler<ItemsChangedEventArgs<XmlNode>>(childNodes_CollectionChanged);
            childNodes.ItemChanged +=
                new EventHandler<ChangeEventArgs>(childNodes_ItemChanged);
        }

        /// <summary>
        /// Parses the text into a new document. Malformed text throws SaxParseException.
        /// </summary>
        public static XmlDocument LoadXml(string text)
        {
            return new DocumentParser().ParseDocumentFromText(text);
        }

        public static XmlDocument Load(string path)
        {
            return LoadXml(File.ReadAllText(path));
        }

        /// <summary>
        /// Replaces the nodes of this document with the nodes parsed from the text, in one change.
        /// Malformed text throws SaxParseException and leaves the document as it was.
        /// </summary>
        public void LoadDocumentFromXml(string text)
        {
            XmlDocument parsed = LoadXml(text);
            List<XmlNode> nodes = new List<XmlNode>(parsed.ChildNodes);
            parsed.ChildNodes.Clear();

            childNodes.SuppressChangeEvents();
            childNodes.Clear();
            childNodes.AddRange(nodes);
            childNodes.ResumeChangeEvents(true);
        }

        /// <summary>
        /// The document is one level above the root element.
        /// </summary>
        public int GetLevel()
        {
            return -1;
        }

        public XmlElement InsertElement(string name)
        {
            XmlElement e = new XmlElement(name);
            childNodes.Add(e);
            return e;
        }

        /// <summary>
        /// Finds the nodes at a character offset of the document text (see <see cref="FoundNodes"/>).
        /// At the start or the end of the text, Node1 is the first or last node; in an empty
        /// document both are null.
        /// </summary>
        public FoundNodes FindNodeByPosition(int position)
        {
            XmlNode before = position > 0 ? FindNodeAtChar(position - 1) : null;
            XmlNode after = FindNodeAtChar(position);

            if (before == null)
                return new FoundNodes(after, null);
            if (after == null || after == before)
                return new FoundNodes(before, null);
            return new FoundNodes(before, after);
        }

        /// <summary>
        /// The deepest node whose own text holds the character at the index, or null past the end.
        /// The characters of an element's children belong to the children.
        /// </summary>
        XmlNode FindNodeAtChar(int index)
        {
            IEnumerable<XmlNode> nodes = childNodes;
            int start = 0;
            bool descended = true;
            XmlNode found = null;

            while (descended)
            {
                descended = false;
                foreach (XmlNode node in nodes)
                {
                    int length = node.Length;
                    if (index < start + length)
                    {
                        found = node;
                        XmlElement element = node as XmlElement;
                        if (element != null && !element.IsClosed)
                        {
                            int childrenStart = start + element.OpeningTagLength;
                            int childrenEnd = start + length - element.EndingTagLength;
                            if (index >= childrenStart && index < childrenEnd)
                            {
                                nodes = element.ChildNodes;
                                start = childrenStart;
                                descended = true;
                            }
                        }
                        break;
                    }
                    start += length;
                }
            }

            return index >= 0 ? found : null;
        }

        /// <summary>
        /// The offset in the document text at which the node's text starts.
        /// </summary>
        public int FindNodeAbsolutePosition(XmlNode node)
        {
            int position = 0;
            IChildNode current = node;
            while (current.Parent != null)
            {
                IChildNodesParent parent = current.Parent;
                foreach (XmlNode sibling in parent.ChildNodes)
                {
                    if (sibling == current)
                        break;
                    position += sibling.Length;
                }
                if (parent is XmlElement)
                    position += ((XmlElement)parent).OpeningTagLength;
                current = parent;
            }
            return position;
        }

        #region Event handlers

        void childNodes_CollectionChanged(object sender, ItemsChangedEventArgs<XmlNode> e)
        {
            // As in XmlElement, parent links follow membership before listeners hear of it.
            if (e.AddedItems != null)
                foreach (XmlNode node in e.AddedItems)
                    node.Parent = this;

            if (e.RemovedItems != null)
                foreach (XmlNode node in e.RemovedItems)
                    node.Parent = null;

            OnChanged(new ChildItemsChangeEventArgs<XmlNode>(this, e));
        }

        void childNodes_ItemChanged(object sender, ChangeEventArgs e)
        {
            OnChanged(e);
        }

        protected virtual void OnChanged(ChangeEventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }

        #endregion

        /// <summary>
        /// The whole document text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (XmlNode node in childNodes)
                builder.Append(node.ToString());
            return builder.ToString();
        }

        public IEnumerator<XmlNode> GetEnumerator()
        {
            return childNodes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
