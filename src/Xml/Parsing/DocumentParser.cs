/*
 * Parses XML text into the program's text model by hand, walking the text with one shared index
 * instead of a reader. ParseDocumentFromText resets that index and handles the root level, while
 * ParseElement and ParseContent call each other for nested elements; every Parse method starts
 * with pos on its opening markup and leaves it just past its end. The reading helpers move pos
 * forward and throw as soon as the text breaks a rule. Every error passes through Error, which
 * turns a character offset into the line and column of the exception.
 */
using System;
using System.Collections.Generic;

using Org.System.Xml.Sax;

namespace ASPhere.Xml.Parsing
{
    /// <summary>
    /// Builds the text model from text, keeping every character: whitespace, comments, CDATA
    /// sections, processing instructions, the DOCTYPE declaration and the quote kind of each
    /// attribute. Text that is not well-formed throws <see cref="SaxParseException"/> with the
    /// 1-based line and column of the fault.
    /// </summary>
    public class DocumentParser
    {
        string text;
        /// <summary>
        /// Index of the next unread character, shared by every method below; each Parse method
        /// expects it on the first character of its markup.
        /// </summary>
        int pos;

        public XmlDocument ParseDocumentFromText(string text)
        {
            this.text = text ?? String.Empty;
            // Reset on every call, so one parser can read several texts one after another.
            pos = 0;

            XmlDocument document = new XmlDocument();
            bool rootFound = false;
            bool doctypeFound = false;

            // Each branch consumes at least one character or throws, so the loop always reaches
            // the end of the text.
            while (pos < this.text.Length)
            {
                if (this.text[pos] != '<')
                {
                    // Only whitespace may lie between root nodes: in "a<r/>" no whitespace is
                    // read, the next character is 'a', and the error is raised at offset 0.
                    string whitespace = ReadWhitespace();
                    if (pos < this.text.Length && this.text[pos] != '<')
                        throw Error(pos, "Data at the root level is invalid");
                    document.ChildNodes.Add(new XmlTextNode(whitespace));
                }
                else if (StartsWith("<?"))
                    document.ChildNodes.Add(ParseProcessingInstruction());
                else if (StartsWith("<!--"))
                    document.ChildNodes.Add(ParseComment());
                else if (StartsWith("<!DOCTYPE"))
                {
                    // A DOCTYPE declaration is accepted once, and only before the root element.
                    if (rootFound || doctypeFound)
                        throw Error(pos, "Unexpected DOCTYPE declaration");
                    doctypeFound = true;
                    document.ChildNodes.Add(ParseDoctype());
                }
                else if (StartsWith("</"))
                    throw Error(pos, "Unexpected end tag");
                else if (StartsWith("<!"))
                    throw Error(pos, "Unexpected markup at the root level");
                else
                {
                    if (rootFound)
                        throw Error(pos, "There are multiple root elements");
                    rootFound = true;
                    document.ChildNodes.Add(ParseElement());
                }
            }

            // Here pos equals the text length, so the error points just past the last character.
            if (!rootFound)
                throw Error(pos, "Root element is missing");

            return document;
        }

        #region Nodes

        XmlElement ParseElement()
        {
            int tagStart = pos;
            // Steps over '<'; ReadName throws if no valid name follows, e.g. for "< a>".
            pos++;
            XmlElement element = new XmlElement(ReadName());
            // ParseAttributes stops on ">" or "/>" without consuming it.
            ParseAttributes(element, false);

            if (StartsWith("/>"))
            {
                pos += 2;
                return element;
            }

            // Steps over '>'; IsClosed is set to false only for an element written with a separate
            // end tag.
            pos++;
            element.IsClosed = false;
            // ParseContent returns only with pos on "</" and throws otherwise, so the next line
            // skips exactly those two characters.
            ParseContent(element, tagStart);

            // At "</"
            pos += 2;
            int nameStart = pos;
            string endName = ReadName();
            if (endName != element.Name)
            {
                int line, column;
                GetLineAndColumn(tagStart, out line, out column);
                throw Error(nameStart, String.Format(
                    "The '{0}' start tag on line {1} position {2} does not match the end tag of '{3}'",
                    element.Name, line, column, endName));
            }
            // Whitespace before '>' in an end tag, such as "</a  >", is stored on the element
            // rather than dropped.
            string whitespace = ReadWhitespace();
            Expect(">");
            if (whitespace.Length > 0)
                element.SetEndingTagWhitespace(whitespace);

            return element;
        }

        /// <summary>
        /// Reads the nodes between the tags of the element up to its ending tag.
        /// </summary>
        void ParseContent(XmlElement element, int tagStart)
        {
            while (true)
            {
                // The text ended before the element's end tag; the message names the line and
                // column where the element started.
                if (pos >= text.Length)
                {
                    int line, column;
                    GetLineAndColumn(tagStart, out line, out column);
                    throw Error(pos, String.Format(
                        "Unexpected end of file. The '{0}' element started on line {1} position {2} is not closed",
                        element.Name, line, column));
                }

                if (text[pos] != '<')
                {
                    int start = pos;
                    // A text run ends at the next '<'; each '&' must start a well-formed
                    // reference, but the run keeps the reference as written.
                    while (pos < text.Length && text[pos] != '<')
                    {
                        if (text[pos] == '&')
                            ReadReference();
                        else
                            pos++;
                    }
                    element.ChildNodes.Add(new XmlTextNode(text.Substring(start, pos - start)));
                }
                else if (StartsWith("</"))
                    return;
                else if (StartsWith("<?"))
                    element.ChildNodes.Add(ParseProcessingInstruction());
                else if (StartsWith("<!--"))
                    element.ChildNodes.Add(ParseComment());
                else if (StartsWith("<![CDATA["))
                    element.ChildNodes.Add(ParseCDataSection());
                else if (StartsWith("<!"))
                    throw Error(pos, "Unexpected markup inside an element");
                else
                    element.ChildNodes.Add(ParseElement());
            }
        }

        XmlProcessingInstruction ParseProcessingInstruction()
        {
            // Skips "<?"; the target is read as a name, and pseudo-attributes such as
            // version="1.0" go through ParseAttributes, after which pos += 2 skips "?>".
            pos += 2;
            XmlProcessingInstruction instruction = new XmlProcessingInstruction(ReadName());
            ParseAttributes(instruction, true);
            pos += 2;
            return instruction;
        }

        XmlComment ParseComment()
        {
            // Skips the 4 characters of "<!--".
            pos += 4;
            return new XmlComment(ReadUntil("-->", "comment"));
        }

        XmlCDataSection ParseCDataSection()
        {
            // Skips the 9 characters of "<![CDATA[".
            pos += 9;
            return new XmlCDataSection(ReadUntil("]]>", "CDATA section"));
        }

        /// <summary>
        /// The whole "&lt;!DOCTYPE ...&gt;" text, internal subset included, becomes the content.
        /// </summary>
        XmlDtdDeclaration ParseDoctype()
        {
            int start = pos;
            // Skips the 9 characters of "<!DOCTYPE".
            pos += 9;
            if (ReadWhitespace().Length == 0)
                throw Error(pos, "Whitespace is expected after DOCTYPE");

            // Counts the '[' of the internal subset, so a '>' inside it doesn't end the
            // declaration; in <!DOCTYPE r [<!ENTITY e "x>">]> the quoted '>' and the '>' at depth
            // 1 are passed over, and only the last '>' ends it.
            int depth = 0;
            while (pos < text.Length)
            {
                char c = text[pos];
                if (c == '"' || c == '\'')
                {
                    int end = text.IndexOf(c, pos + 1);
                    if (end < 0)
                        throw Error(text.Length, "Unexpected end of file in the DOCTYPE declaration");
                    // Lands on the closing quote; the pos++ below moves past it, so brackets
                    // inside quotes are never counted.
                    pos = end;
                }
                else if (depth > 0 && StartsWith("<!--"))
                {
                    pos += 4;
                    ReadUntil("-->", "comment");
                    // ReadUntil has already moved past "-->", so the pos++ below must be skipped.
                    continue;
                }
                else if (c == '[')
                    depth++;
                else if (c == ']')
                    depth--;
                else if (c == '>' && depth == 0)
                {
                    pos++;
                    return new XmlDtdDeclaration(text.Substring(start, pos - start));
                }
                pos++;
            }
            throw Error(pos, "Unexpected end of file in the DOCTYPE declaration");
        }

        /// <summary>
        /// Reads the attributes of a tag up to "&gt;" or "/&gt;" (or "?&gt;" for an instruction),
        /// leaving the position there. Whitespace before the end is kept as an
        /// <see cref="XmlAttributeWhitespace"/>.
        /// </summary>
        void ParseAttributes(XmlAttributeNode node, bool instruction)
        {
            // Attribute names already read in this tag; List.Contains compares them ordinally, so
            // "a" and "A" are different names.
            List<string> names = new List<string>();
            while (true)
            {
                // The whitespace before each attribute is stored with it, and whitespace before
                // the end of the tag becomes its own node.
                string whitespace = ReadWhitespace();
                if (pos >= text.Length)
                    throw Error(pos, "Unexpected end of file in a tag");

                // Inside an instruction only "?>" ends the tag; a lone '>' then fails as an
                // unexpected character.
                if (instruction ? StartsWith("?>") : (text[pos] == '>' || StartsWith("/>")))
                {
                    if (whitespace.Length > 0)
                        node.Attributes.Add(new XmlAttributeWhitespace(whitespace));
                    return;
                }

                if (!IsNameStartChar(text[pos]))
                    throw Error(pos, String.Format("Unexpected character '{0}'", text[pos]));
                // The first attribute also needs whitespace after the element name; in "<a
                // b='1'c='2'>" the error points at 'c'.
                if (whitespace.Length == 0)
                    throw Error(pos, "Whitespace is required between attributes");

                int nameStart = pos;
                string name = ReadName();
                if (names.Contains(name))
                    throw Error(nameStart, String.Format("'{0}' is a duplicate attribute name", name));
                names.Add(name);

                int specialStart = pos;
                ReadWhitespace();
                Expect("=");
                ReadWhitespace();
                // Everything from the end of the name to the quote, e.g. " = " in a = "1", so the
                // spacing around '=' is kept.
                string specialChars = text.Substring(specialStart, pos - specialStart);

                if (pos >= text.Length || (text[pos] != '"' && text[pos] != '\''))
                    throw Error(pos, "A quote is expected to start the attribute value");
                char quote = text[pos];
                pos++;
                int valueStart = pos;
                // The value ends only at the quote kind that opened it, so "it's" may sit inside
                // double quotes; '<' is rejected, and each reference is checked.
                while (pos < text.Length && text[pos] != quote)
                {
                    if (text[pos] == '<')
                        throw Error(pos, "'<' is not allowed in an attribute value");
                    if (text[pos] == '&')
                        ReadReference();
                    else
                        pos++;
                }
                if (pos >= text.Length)
                    throw Error(pos, "Unexpected end of file in an attribute value");
                string value = text.Substring(valueStart, pos - valueStart);
                // Moves past the closing quote.
                pos++;

                node.Attributes.Add(new XmlAttribute(whitespace, name, specialChars, quote, value));
            }
        }

        #endregion

        #region Reading

        bool StartsWith(string s)
        {
            // Near the end of the text the remainder is shorter than s, so the ordinal compare
            // finds them unequal and returns false.
            return String.CompareOrdinal(text, pos, s, 0, s.Length) == 0;
        }

        void Expect(string s)
        {
            if (!StartsWith(s))
                throw Error(pos, String.Format("'{0}' is expected", s));
            pos += s.Length;
        }

        static bool IsWhitespace(char c)
        {
            // Only the four XML whitespace characters count; other Unicode spaces are treated as
            // data.
            return c == ' ' || c == '\t' || c == '\r' || c == '\n';
        }

        static bool IsNameStartChar(char c)
        {
            // Digits, '-' and '.' may not start a name, so "<1a>" is rejected at the '1'.
            return char.IsLetter(c) || c == '_' || c == ':';
        }

        static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == ':' || c == '-' || c == '.' || c == '\u00B7';
        }

        string ReadWhitespace()
        {
            int start = pos;
            while (pos < text.Length && IsWhitespace(text[pos]))
                pos++;
            return text.Substring(start, pos - start);
        }

        string ReadName()
        {
            int start = pos;
            // The message differs when the text ends where a name is expected.
            if (pos >= text.Length || !IsNameStartChar(text[pos]))
                throw Error(pos, pos < text.Length
                    ? String.Format("Name cannot begin with the '{0}' character", text[pos])
                    : "Unexpected end of file while a name is expected");
            while (pos < text.Length && IsNameChar(text[pos]))
                pos++;
            return text.Substring(start, pos - start);
        }

        /// <summary>
        /// Reads up to the terminator and past it, returning the text before it.
        /// </summary>
        string ReadUntil(string terminator, string what)
        {
            // The terminator never appearing means the construct runs off the end, so the error is
            // placed at the text length.
            int end = text.IndexOf(terminator, pos, StringComparison.Ordinal);
            if (end < 0)
                throw Error(text.Length, String.Format("Unexpected end of file while parsing a {0}", what));
            string content = text.Substring(pos, end - pos);
            pos = end + terminator.Length;
            return content;
        }

        /// <summary>
        /// Checks an entity or character reference ("&amp;name;", "&amp;#10;", "&amp;#xA;") and
        /// moves past it; the text itself is kept as written.
        /// </summary>
        void ReadReference()
        {
            int start = pos;
            pos++;
            if (pos < text.Length && text[pos] == '#')
            {
                pos++;
                // Only a lowercase 'x' marks hex: "&#X41;" finds no digits and throws "Invalid
                // character reference".
                bool hex = pos < text.Length && text[pos] == 'x';
                if (hex)
                    pos++;
                int digitsStart = pos;
                while (pos < text.Length && (char.IsDigit(text[pos]) ||
                    (hex && "abcdefABCDEF".IndexOf(text[pos]) >= 0)))
                    pos++;
                // "&#;" and "&#x;" end up here; "&#xA;" reads 'A' and reaches the ';' check.
                if (pos == digitsStart)
                    throw Error(start, "Invalid character reference");
            }
            else if (pos < text.Length && IsNameStartChar(text[pos]))
                ReadName();
            else
                throw Error(start, "An entity name is expected after '&'");

            // The error points at the character that should have been ';'.
            if (pos >= text.Length || text[pos] != ';')
                throw Error(pos, "';' is expected to end the reference");
            pos++;
        }

        #endregion

        #region Errors

        void GetLineAndColumn(int offset, out int line, out int column)
        {
            line = 1;
            int lineStart = 0;
            for (int i = 0; i < offset && i < text.Length; i++)
            {
                if (text[i] == '\n' || (text[i] == '\r' && (i + 1 >= text.Length || text[i + 1] != '\n')))
                {
                    line++;
                    lineStart = i + 1;
                }
            }
            // An offset equal to the text length yields the column just past the last character.
            column = offset - lineStart + 1;
        }

        SaxParseException Error(int offset, string message)
        {
            int line, column;
            GetLineAndColumn(offset, out line, out column);
            // Line and column are both 1-based, matching the numbers written into the messages
            // above.
            return new SaxParseException(new ParseError(message, line, column));
        }

        #endregion
    }
}
