/*
 * Base for XML nodes that carry a name and an ordered attribute collection. Attribute additions,
 * removals and item edits all reach OnAttributesChanged, which dirties the cached total attribute
 * length and then raises OnChanged. GetAttributesString concatenates each attribute's ToString in
 * order, and GetPath builds a backslash-separated name path up through parent elements.
 */
using System;
using System.Text;

using ASPhere.Changeable;
using ASPhere.Collections;

namespace ASPhere.Xml
{
    public abstract class XmlAttributeNode : XmlNode
    {
        protected string name;

        public string Name
        {
            get { return name; }
        }

        private int attributesTotalLength;
        /// <summary>
        /// Sum of every attribute's Length, recomputed only when the dirty flag is set; for
        /// example, attributes of length 7 and 9 give 16.
        /// </summary>
        protected int AttributesTotalLength
        {
            get
            {
                if (attributesTotalLengthChanged)
                {
                    int total = 0;
                    foreach (XmlAttribute att in attributes)
                        total += att.Length;
                    attributesTotalLength = total;
                    attributesTotalLengthChanged = false;
                }
                return attributesTotalLength;
            }
        }

        protected ChangeableItemsCollection<XmlAttribute> attributes =
            new ChangeableItemsCollection<XmlAttribute>();

        public ChangeableItemsCollection<XmlAttribute> Attributes
        {
            get { return attributes; }
        }

        /// <summary>
        /// Starts true, so the first read computes the total.
        /// </summary>
        bool attributesTotalLengthChanged = true;

        protected XmlAttributeNode(string name)
        {
            this.name = name;
            // Without these subscriptions the cached total would go stale after attribute edits.
            attributes.CollectionChanged +=
                new EventHandler<ItemsChangedEventArgs<XmlAttribute>>(attributes_CollectionChanged);
            attributes.ItemChanged +=
                new EventHandler<ChangeEventArgs>(attributes_ItemChanged);
        }

        #region Attributes

        /// <summary>
        /// Linear scan that returns the first attribute whose name matches exactly and
        /// case-sensitively, or null when none matches.
        /// </summary>
        public XmlAttribute GetAttribute(string name)
        {
            foreach (XmlAttribute att in attributes)
            {
                if (att.Name == name)
                    return att;
            }

            return null;
        }

        #endregion

        #region Event handlers

        void attributes_ItemChanged(object sender, ChangeEventArgs e)
        {
            OnAttributesChanged(e);
        }

        void attributes_CollectionChanged(object sender, ItemsChangedEventArgs<XmlAttribute> e)
        {
            // Wraps the collection event together with this node before it is raised.
            OnAttributesChanged(new ChildItemsChangeEventArgs<XmlAttribute>(this, e));
        }

        protected virtual void OnAttributesChanged(ChangeEventArgs e)
        {
            // The cache is dirtied before notifying, so handlers that read lengths get fresh
            // totals.
            attributesTotalLengthChanged = true;
            OnChanged(e);
        }

        #endregion

        protected string GetAttributesString()
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < attributes.Count; i++)
            {
                builder.Append(attributes[i].ToString());
            }
            return builder.ToString();
        }

        public override string ToString()
        {
            return name ?? String.Empty;
        }


        public string GetPath()
        {
            return GetPath(this);
        }

        private string GetPath(IChildNode node)
        {
            // Recurses through non-document parents as elements; for example, "b" under "a" under
            // the document yields "a\b".
            if (node.Parent != null && !(node.Parent is XmlDocument))
                return String.Format(@"{0}\{1}", ((XmlElement)node.Parent).GetPath(), name);

            return name;
        }
    }
}
