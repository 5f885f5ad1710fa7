using System;

namespace ASPhere.Xml
{
    /// <summary>
    /// Whitespace in a tag after the last attribute (before "&gt;", "/&gt;" or "?&gt;"). It is kept
    /// in the attribute list so the tag's text stays as written; it has an empty name.
    /// </summary>
    public class XmlAttributeWhitespace : XmlAttribute
    {
        public override int Length
        {
            get { return LeadingWhitespace.Length; }
        }

        internal XmlAttributeWhitespace(string whitespace)
            : base(whitespace, String.Empty, String.Empty, '"', String.Empty)
        {
        }

        public override string ToString()
        {
            return LeadingWhitespace;
        }
    }
}
