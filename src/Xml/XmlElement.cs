/*
 * Element node that owns child nodes and caches its serialized character length. Any change to
 * children, attributes or the closed state, and any call to SetEndingTagWhitespace, sets
 * lengthChanged, so Length recomputes from the opening tag, the children and the ending tag on its
 * next read. Adding children reparents them to this element and reopens a self-closing tag, while
 * removing them clears their parent. ToString writes the same pieces whose lengths Length adds up.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ASPhere.Collections;
using ASPhere.Utils;
using ASPhere.Changeable;

namespace ASPhere.Xml
{
    public class XmlElement : XmlAttributeNode, IChildNodesParent, IEnumerable<XmlNode>
    {
        bool isClosed = true;
        /// <summary>
        /// Whether the tag is self-closing (has no ending tag).
        /// </summary>
        public bool IsClosed
        {
            get { return isClosed; }
            // Raises a change only on a real transition, which also invalidates the cached Length.
            internal set
            {
                if (isClosed != value)
                {
                    isClosed = value;

                    OnElementChanged(new ChangeEventArgs(this));
                }
            }
        }

        /// <summary>
        /// The length of the opening tag: &lt;NODE_NAME ATTRIB="VAL" />
        /// </summary>
        public int OpeningTagLength
        {
            // The brackets, plus "/" when self-closing, add 2 or 3, and no separator sits between
            // name and attributes, matching ToString: "br" closed gives 2 + 0 + 3 = 5 for "<br/>",
            // and "p" open gives 3 for "<p>".
            get { return name.Length + AttributesTotalLength + (isClosed ? 3 : 2); }
        }

        string endingTagWhitespace = "";
        /// <summary>
        /// The length of the ending tag: &lt;/NODE_NAME&gt;
        /// </summary>
        public int EndingTagLength
        {
            // Zero for a self-closing tag; otherwise "</" and ">" plus the stored whitespace, so
            // "p" with no whitespace gives 1 + 3 = 4.
            get { return !IsClosed ? name.Length + 3 + endingTagWhitespace.Length : 0; }
        }

        /// <summary>
        /// True until Length is computed; every change handler and SetEndingTagWhitespace set it
        /// again.
        /// </summary>
        bool lengthChanged = true;
        public override int Length
        {
            get
            {
                if (lengthChanged)
                {
                    // A closed element counts no children, just as ToString writes none for it.
                    if (isClosed)
                        length = OpeningTagLength;
                    else
                    {
                        int total = OpeningTagLength;
                        foreach (XmlNode node in childNodes)
                            total += node.Length;
                        total += EndingTagLength;
                        length = total;
                    }
                    lengthChanged = false;
                }
                return length;
            }
        }

        ChangeableItemsCollection<XmlNode> childNodes = new ChangeableItemsCollection<XmlNode>();

        /// <summary>
        /// A collection of the nodes that are between the starting tag and the ending tag
        /// </summary>
        public ChangeableItemsCollection<XmlNode> ChildNodes
        {
            get { return childNodes; }
        }

        internal XmlElement(string name) : base(name)
        {
            childNodes.CollectionChanged +=
                new EventHandler<ItemsChangedEventArgs<XmlNode>>(childNodes_CollectionChanged);
            childNodes.ItemChanged += 
                new EventHandler<ChangeEventArgs>(childNodes_ItemChanged);
        }

        internal void SetEndingTagWhitespace(string whitespace)
        {
            lengthChanged = true;
            // Only the length cache is dirtied here; no change event is raised.
            endingTagWhitespace = Utils.Utils.ReplaceNewLineInString(whitespace);
        }

        /// <summary>
        /// Adds a element to the child nodes and return it
        /// </summary>
        /// <param name="name">the name of the element</param>
        public XmlElement InsertElement(string name)
        {
            XmlElement e = new XmlElement(name);

            // The Add fires childNodes_CollectionChanged, which sets the new element's Parent and
            // opens this tag.
            childNodes.Add(e);

            return e;
        }

        #region Event handlers

        void childNodes_CollectionChanged(object sender, ItemsChangedEventArgs<XmlNode> e)
        {

            // Null added or removed sequences are treated as empty lists.
            List<XmlNode> added = e.AddedItems != null ? 
                new List<XmlNode>(e.AddedItems) : 
                new List<XmlNode>();

            List<XmlNode> removed = e.RemovedItems != null ? 
                new List<XmlNode>(e.RemovedItems) : 
                new List<XmlNode>();

            // Parent links are updated before the change event is raised.
            foreach (XmlNode node in added)
                node.Parent = this;

            foreach (XmlNode node in removed)
                node.Parent = null;

            // Adding any child turns a self-closing element into an open one; removing every child
            // does not close it again.
            if (added.Count > 0)
            {
                if (isClosed)
                    IsClosed = false;
            }

            OnElementChanged(new ChildItemsChangeEventArgs<XmlNode>(this, e));
        }

        void childNodes_ItemChanged(object sender, ChangeEventArgs e)
        {
            OnElementChanged(e);
        }

        protected virtual void OnElementChanged(ChangeEventArgs e)
        {
            // The dirty flag is set first, so listeners that read Length get a recomputed value.
            lengthChanged = true;
            OnChanged(e);
        }

        protected override void OnAttributesChanged(ChangeEventArgs e)
        {
            // Attribute edits change the opening tag and therefore the element's total Length.
            lengthChanged = true;
            base.OnAttributesChanged(e);
        }

        #endregion

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            // Start tag
            builder.Append("<");
            builder.Append(name);
            builder.Append(GetAttributesString());

            // Children
            if (!isClosed)
            {
                // The ending-tag whitespace sits between the name and ">", as in "</p >".
                builder.Append(">");
                foreach (XmlNode node in childNodes)
                    builder.Append(node.ToString());
                builder.Append("</");
                builder.Append(name);
                builder.Append(endingTagWhitespace);
                builder.Append(">");
            }
            else
                builder.Append("/>");

            return builder.ToString();
        }

        /// <summary>
        /// Get which element is it amongst the preceding sibling elements.
        /// </summary>
        public int GetElementPosition()
        {
            // Counts only the element siblings before this node and skips text; -1 when there is
            // no parent. For example, children [text, a, text, this] give 1.
            if (parent == null)
                return -1;

            int index = 0;
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node == this)
                    break;
                if (node is XmlElement)
                    index++;
            }

            return index;
        }

        /// <summary>
        /// Enumerating an element yields its child nodes in order.
        /// </summary>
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
