namespace ASPhere.Xml
{
    /// <summary>
    /// Represents a &lt;!DOCTYPE...&gt; declaration.
    /// </summary>
    public class XmlDtdDeclaration : XmlTextNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlDtdDeclaration"/> class.
        /// </summary>
        /// <param name="content">The content of the declaration.</param>
        public XmlDtdDeclaration(string content) : base(content)
        {
        }
    }
}
