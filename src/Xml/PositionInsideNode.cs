using System.Collections.Generic;
using System.Text;

namespace ASPhere.Xml
{
    /// <summary>
    /// Tells in which part of a node's text an offset lies (see <see cref="PositionInsideNodeType"/>).
    /// An offset between two characters belongs to the part that holds the character before it,
    /// with two exceptions: after the closing quote of a value, and after the "&gt;" of an opening
    /// tag that has an ending tag, it belongs to the part that follows. SurroundingText is the
    /// text of that part and Position the offset counted from its start; for an attribute value
    /// it counts from the first character after the opening quote, and for the brackets and name
    /// of an ending tag from the "&lt;" of "&lt;/".
    /// </summary>
    public class PositionInsideNode
    {
        PositionInsideNodeType type;
        int position;
        object additionalInfo;
        string surroundingText;

        public PositionInsideNodeType Type
        {
            get { return type; }
        }

        public int Position
        {
            get { return position; }
        }

        /// <summary>
        /// The <see cref="XmlAttribute"/> when the offset is in one (its whitespace, name, equal
        /// sign or value); otherwise null.
        /// </summary>
        public object AdditionalInfo
        {
            get { return additionalInfo; }
        }

        public string SurroundingText
        {
            get { return surroundingText; }
        }

        PositionInsideNode(PositionInsideNodeType type, int position, object additionalInfo, string surroundingText)
        {
            this.type = type;
            this.position = position;
            this.additionalInfo = additionalInfo;
            this.surroundingText = surroundingText;
        }

        /// <summary>
        /// One part of a node's text: the characters [Start, End) belong to it, Position is counted
        /// from Base. A part that Yields hands the offset at its end to the next part.
        /// </summary>
        class Part
        {
            public PositionInsideNodeType Type;
            public int Start;
            public int End;
            public int Base;
            public string Text;
            public object Info;
            public bool Yields;
        }

        static void AddPart(List<Part> parts, PositionInsideNodeType type, int start, int end, int textBase, string text, object info, bool yields)
        {
            Part part = new Part();
            part.Type = type;
            part.Start = start;
            part.End = end;
            part.Base = textBase;
            part.Text = text;
            part.Info = info;
            part.Yields = yields;
            parts.Add(part);
        }

        static int AddPart(List<Part> parts, PositionInsideNodeType type, int start, string text, object info)
        {
            AddPart(parts, type, start, start + text.Length, start, text, info, false);
            return start + text.Length;
        }

        public static PositionInsideNode GetPositionInsideNode(XmlNode node, int offsetInNode)
        {
            List<Part> parts = GetParts(node);

            Part found = null;
            int index = 0;
            if (offsetInNode <= 0)
                found = parts[0];
            else
            {
                for (; index < parts.Count; index++)
                {
                    Part part = parts[index];
                    if (offsetInNode - 1 >= part.Start && offsetInNode - 1 < part.End)
                    {
                        found = part;
                        if (part.Yields && offsetInNode == part.End && index + 1 < parts.Count)
                            found = parts[index + 1];
                        break;
                    }
                }
                if (found == null)
                    found = parts[parts.Count - 1];
            }

            return new PositionInsideNode(found.Type, offsetInNode - found.Base, found.Info, found.Text);
        }

        static List<Part> GetParts(XmlNode node)
        {
            List<Part> parts = new List<Part>();
            int pos = 0;

            if (node is XmlElement)
            {
                XmlElement element = (XmlElement)node;
                pos = AddPart(parts, PositionInsideNodeType.StartingBrackets, pos, "<", null);
                pos = AddPart(parts, PositionInsideNodeType.ElementName, pos, element.Name, null);
                pos = AddAttributeParts(parts, pos, element);
                if (element.IsClosed)
                    AddPart(parts, PositionInsideNodeType.EndingBrackets, pos, "/>", null);
                else
                {
                    AddPart(parts, PositionInsideNodeType.EndingBrackets, pos, pos + 1, pos, ">", null, true);
                    pos++;

                    StringBuilder children = new StringBuilder();
                    foreach (XmlNode child in element.ChildNodes)
                        children.Append(child.ToString());
                    string content = children.ToString();
                    pos = AddPart(parts, PositionInsideNodeType.BetweenTags, pos, content, null);

                    // "</name whitespace>": the brackets and the name share the whole ending tag as
                    // their text.
                    string endingTag = element.ToString().Substring(pos);
                    int tagStart = pos;
                    int nameEnd = tagStart + 2 + element.Name.Length;
                    AddPart(parts, PositionInsideNodeType.EndingBrackets, tagStart, tagStart + 1, tagStart, endingTag, null, false);
                    AddPart(parts, PositionInsideNodeType.EndingTag, tagStart + 1, nameEnd, tagStart, endingTag, null, false);
                    AddPart(parts, PositionInsideNodeType.WhiteSpace, nameEnd,
                        endingTag.Substring(nameEnd - tagStart, endingTag.Length - (nameEnd - tagStart) - 1), null);
                    AddPart(parts, PositionInsideNodeType.EndingBrackets, tagStart + endingTag.Length - 1,
                        tagStart + endingTag.Length, tagStart, endingTag, null, false);
                }
            }
            else if (node is XmlProcessingInstruction)
            {
                XmlProcessingInstruction instruction = (XmlProcessingInstruction)node;
                pos = AddPart(parts, PositionInsideNodeType.StartingBrackets, pos, "<?", null);
                pos = AddPart(parts, PositionInsideNodeType.ElementName, pos, instruction.Name, null);
                pos = AddAttributeParts(parts, pos, instruction);
                AddPart(parts, PositionInsideNodeType.EndingBrackets, pos, "?>", null);
            }
            else if (node is XmlComment)
            {
                pos = AddPart(parts, PositionInsideNodeType.StartingBrackets, pos, "<!--", null);
                pos = AddPart(parts, PositionInsideNodeType.TextContent, pos, ((XmlComment)node).Content, null);
                AddPart(parts, PositionInsideNodeType.EndingBrackets, pos, "-->", null);
            }
            else if (node is XmlCDataSection)
            {
                pos = AddPart(parts, PositionInsideNodeType.StartingBrackets, pos, "<![CDATA[", null);
                pos = AddPart(parts, PositionInsideNodeType.TextContent, pos, ((XmlCDataSection)node).Content, null);
                AddPart(parts, PositionInsideNodeType.EndingBrackets, pos, "]]>", null);
            }
            else
            {
                // Text, and the DOCTYPE declaration, which keeps its whole text as content.
                AddPart(parts, PositionInsideNodeType.TextContent, pos, node.ToString(), null);
            }

            return parts;
        }

        static int AddAttributeParts(List<Part> parts, int pos, XmlAttributeNode node)
        {
            foreach (XmlAttribute attribute in node.Attributes)
            {
                pos = AddPart(parts, PositionInsideNodeType.AttributeWhiteSpace, pos, attribute.LeadingWhitespace, attribute);
                if (attribute is XmlAttributeWhitespace)
                    continue;

                pos = AddPart(parts, PositionInsideNodeType.AttributeName, pos, attribute.Name, attribute);
                pos = AddPart(parts, PositionInsideNodeType.AttributeSpecialChars, pos, attribute.SpecialChars, attribute);
                // The opening quote belongs to the value; the closing quote hands its end to the
                // next part.
                int valueEnd = pos + 1 + attribute.Value.Length;
                AddPart(parts, PositionInsideNodeType.AttributeValue, pos, valueEnd, pos + 1, attribute.Value, attribute, false);
                AddPart(parts, PositionInsideNodeType.AttributeValue, valueEnd, valueEnd + 1, pos + 1, attribute.Value, attribute, true);
                pos = valueEnd + 1;
            }
            return pos;
        }
    }
}
