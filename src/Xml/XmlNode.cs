using System;

using ASPhere.Changeable;

namespace ASPhere.Xml
{
    /// <summary>
    /// A piece of the document text. Every node gives back its exact source text through
    /// ToString, so the text of a document is the text of its nodes one after another.
    /// </summary>
    public abstract class XmlNode : IChildNode, IChangeable
    {
        protected IChildNodesParent parent;
        protected int length;

        /// <summary>
        /// Set by the parent's child collection when the node is added or removed.
        /// </summary>
        public IChildNodesParent Parent
        {
            get { return parent; }
            internal set { parent = value; }
        }

        /// <summary>
        /// The number of characters of the node's text.
        /// </summary>
        public virtual int Length
        {
            get { return length; }
        }

        /// <summary>
        /// The index of the node in its parent's child nodes, or -1 for a detached node.
        /// </summary>
        public int Position
        {
            get { return parent != null ? parent.ChildNodes.IndexOf(this) : -1; }
        }

        public event EventHandler<ChangeEventArgs> Changed;

        protected virtual void OnChanged(ChangeEventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }

        /// <summary>
        /// The root element is level 0 (the document is -1); a detached node counts as level 0.
        /// </summary>
        public int GetLevel()
        {
            return parent != null ? parent.GetLevel() + 1 : 0;
        }

        /// <summary>
        /// The exact source text of the node.
        /// </summary>
        public abstract override string ToString();
    }
}
