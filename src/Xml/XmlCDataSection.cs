namespace ASPhere.Xml
{
    /// <summary>
    /// Represents a &lt;![CDATA[...]]&gt; section; Content is the text between the delimiters.
    /// </summary>
    public class XmlCDataSection : XmlNode
    {
        readonly string content;

        public string Content
        {
            get { return content; }
        }

        internal XmlCDataSection(string content)
        {
            this.content = content;
            // "<![CDATA[" and "]]>"
            length = content.Length + 12;
        }

        public override string ToString()
        {
            return "<![CDATA[" + content + "]]>";
        }
    }
}
