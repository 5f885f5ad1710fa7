namespace ASPhere.Xml
{
    /// <summary>
    /// Reporesents position inside <see cref="XmlNode"/>.
    /// </summary>
    public enum PositionInsideNodeType
    {
        /// <summary>
        /// Position inside node name. <see cref="XmlElement"/> has node name as element name,
        /// other <see cref="XmlNode"/> types has its name in comment. 
        /// </summary>
        ElementName,

        /// <summary>
        /// Postion inside an attribute value. Includes starting and ending quote.
        /// </summary>
        AttributeValue,

        /// <summary>
        /// Position inside special characters of an attribute (equal sign and spaces).
        /// </summary>
        AttributeSpecialChars,

        /// <summary>
        /// Position inside an attribute name.
        /// </summary>
        AttributeName,

        /// <summary>
        /// Postion between attributes in an element.
        /// </summary>
        AttributeWhiteSpace,

        /// <summary>
        /// Position in whitespace.
        /// </summary>
        WhiteSpace,

        /// <summary>
        /// Position inside starting brackets (opening tag, CDATA, instruction, comment).
        /// </summary>
        StartingBrackets,

        /// <summary>
        /// Position inside ending brackets (closing tag, CDATA, instruction, comment).
        /// </summary>
        EndingBrackets,
        
        /// <summary>
        /// Position inside node's content (element's text, CDATA, instruction, comment).
        /// Includes special characters of element's text.
        /// </summary>
        TextContent,

        /// <summary>
        /// Special whitespace position only for <see cref="XmlNode"/> type. Represents possition
        /// inside whitespace between starting and ending tag.
        /// </summary>
        BetweenTags,

        /// <summary>
        /// Position after starting bracket for a closing tag. At leas it is "&lt;/" chars and 
        /// depends on whether element name is typed in.
        /// </summary>
        EndingTag,
    }
}
