namespace ASPhere.Xml
{
    /// <summary>
    /// Represents a &lt;!--...--&gt; comment; Content is the text between the delimiters.
    /// </summary>
    public class XmlComment : XmlNode
    {
        readonly string content;

        public string Content
        {
            get { return content; }
        }

        internal XmlComment(string content)
        {
            this.content = content;
            // "<!--" and "-->"
            length = content.Length + 7;
        }

        public override string ToString()
        {
            return "<!--" + content + "-->";
        }
    }
}
