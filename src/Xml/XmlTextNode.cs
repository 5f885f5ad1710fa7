using System;

using ASPhere.Changeable;

namespace ASPhere.Xml
{
    /// <summary>
    /// Character data between tags, kept as written (entity references and whitespace included).
    /// </summary>
    public class XmlTextNode : XmlNode
    {
        string content;

        /// <summary>
        /// The raw text; setting it raises Changed.
        /// </summary>
        public string Content
        {
            get { return content; }
            set
            {
                content = value ?? String.Empty;
                length = content.Length;
                OnChanged(new ChangeEventArgs(this));
            }
        }

        public XmlTextNode(string content)
        {
            this.content = content ?? String.Empty;
            length = this.content.Length;
        }

        public override string ToString()
        {
            return content;
        }
    }
}
