/*
 * Tests for the XML model. They cover loading text into a node tree that gives the text back
 * exactly, mapping character offsets to nodes and to parts of a node, and editing the tree and
 * seeing the edits in the text. They also cover following node changes in a changeable collection,
 * reporting malformed input with line and column, and indenting inserted elements. Each test
 * builds its own document from a string, so no state is shared between tests. Offsets are
 * zero-based positions in the loaded string, while parse errors give one-based lines and columns.
 */
using System;
using System.Linq;
using ASPhere.Changeable;
using ASPhere.Xml;
using Org.System.Xml.Sax;
using Xunit;

namespace ASPhere.Tests
{
	public class XmlModelTests
	{
		[Fact]
		public void DocumentGivesBackItsTextCharacterForCharacter()
		{
			// The text mixes CRLF and LF line ends, both quote styles and extra whitespace inside
			// tags. It also holds a DTD with an entity and a comment containing "]", references,
			// CDATA and a processing instruction, so the round trip covers every kind of node and
			// spacing.
			string text = "<?xml version=\"1.0\" encoding='utf-8'?>\r\n" +
				"<!DOCTYPE root [\n  <!ENTITY e \"x>y\">\n  <!-- it's ] -->\n]>\n" +
				"<!-- a comment -->\r\n" +
				"<root a=\"1\"  b = 'two' \t>\n\t<item/>\n\t<item\r\n\t\tc=\"&amp;&#x41;\" />text &e; more" +
				"<![CDATA[<raw> & ]]><?pi x=\"y\" ?><empty></empty></root >\n<!-- end -->\n";

			XmlDocument doc = XmlDocument.LoadXml(text);

			Assert.Equal(text, doc.ToString());
			// Whitespace between top-level constructs becomes XmlTextNode children of the
			// document, and the XML declaration is parsed as an XmlProcessingInstruction.
			Assert.Equal(new[] { typeof(XmlProcessingInstruction), typeof(XmlTextNode), typeof(XmlDtdDeclaration),
				typeof(XmlTextNode), typeof(XmlComment), typeof(XmlTextNode), typeof(XmlElement), typeof(XmlTextNode),
				typeof(XmlComment), typeof(XmlTextNode) }, doc.ChildNodes.Select(n => n.GetType()));
			XmlElement root = doc.DocumentElement;
			Assert.Equal("two", root.GetAttribute("b").Value);
			// Node lengths add up to the whole text, so each character belongs to exactly one
			// top-level node.
			Assert.Equal(text.Length, doc.ChildNodes.Sum(n => n.Length));
			Assert.Equal(root.ToString().Length, root.Length);
			Assert.Contains(root.ChildNodes, n => n is XmlCDataSection);
		}

		[Fact]
		public void OffsetsMapToNodesAndPartsOfNodes()
		{
			string text = "<root>\r\n\t<item name=\"a\">text</item>\r\n</root>";
			XmlDocument doc = XmlDocument.LoadXml(text);
			// Index 1 because index 0 is the "\r\n\t" text node before <item>.
			XmlElement item = (XmlElement)doc.DocumentElement.ChildNodes[1];
			int itemStart = doc.FindNodeAbsolutePosition(item);
			Assert.Equal(text.IndexOf("<item"), itemStart);

			// Finds the node at an offset, then asks where the offset falls inside that node,
			// measured from the node's own start.
			Func<int, PositionInsideNode> at = offset =>
			{
				XmlNode node = doc.FindNodeByPosition(offset).Node1;
				return PositionInsideNode.GetPositionInsideNode(node, offset - doc.FindNodeAbsolutePosition(node));
			};

			// Two characters into the name "item", so Position is 2 and SurroundingText is the
			// whole name.
			PositionInsideNode p = at(text.IndexOf("item") + 2);
			Assert.Equal(PositionInsideNodeType.ElementName, p.Type);
			Assert.Equal(2, p.Position);
			Assert.Equal("item", p.SurroundingText);

			p = at(text.IndexOf("name") + 1);
			Assert.Equal(PositionInsideNodeType.AttributeName, p.Type);
			// AdditionalInfo carries the attribute object itself.
			Assert.Same(item.GetAttribute("name"), p.AdditionalInfo);

			// Right before the closing quote: the end of the value; right after it: no longer in the value.
			p = at(text.IndexOf("\"a\"") + 2);
			Assert.Equal(PositionInsideNodeType.AttributeValue, p.Type);
			Assert.Equal(1, p.Position);
			Assert.NotEqual(PositionInsideNodeType.AttributeValue, at(text.IndexOf("\"a\"") + 3).Type);

			// The first "text" in the string is the element's content, and Position counts from
			// the start of that text node.
			p = at(text.IndexOf("text") + 2);
			Assert.Equal(PositionInsideNodeType.TextContent, p.Type);
			Assert.Equal(2, p.Position);

			// Between the opening tag and the text: two nodes meet.
			int afterTag = text.IndexOf(">text");
			// At a boundary both neighbours come back: Node1 is the node that ends or encloses the
			// offset, and Node2 the node that starts at it.
			XmlDocument.FoundNodes found = doc.FindNodeByPosition(afterTag + 1);
			Assert.Same(item, found.Node1);
			Assert.IsType<XmlTextNode>(found.Node2);
			// Measured against the item itself, the offset just past the opening tag's ">" is
			// BetweenTags.
			Assert.Equal(PositionInsideNodeType.BetweenTags, PositionInsideNode.GetPositionInsideNode(item, afterTag + 1 - itemStart).Type);

			// Position 4 is counted from the "<" of "</item>", landing on the "e".
			p = at(text.IndexOf("</item>") + 4);
			Assert.Equal(PositionInsideNodeType.EndingTag, p.Type);
			Assert.Equal(4, p.Position);

			found = doc.FindNodeByPosition(itemStart);
			Assert.IsType<XmlTextNode>(found.Node1);
			Assert.Same(item, found.Node2);
			// Just past the item's last character, the following "\r\n" text node begins.
			found = doc.FindNodeByPosition(itemStart + item.Length);
			Assert.Same(item, found.Node1);
			Assert.Equal("\r\n", found.Node2.ToString());
		}

		[Fact]
		public void EditsInTheTreeAreEditsInTheText()
		{
			// Root's children alternate whitespace text and elements, so a and b sit at indexes 1
			// and 3.
			XmlDocument doc = XmlDocument.LoadXml("<root>\r\n\t<a x=\"1\"/>\r\n\t<b>old</b>\r\n</root>");
			XmlElement root = doc.DocumentElement;
			XmlElement a = (XmlElement)root.ChildNodes[1];
			XmlElement b = (XmlElement)root.ChildNodes[3];
			ChangeEventArgs last = null;
			// Keeps only the most recent change event, which is later checked for the inserted c.
			doc.Changed += (s, e) => last = e;

			// The value grows from one to two characters, so b's absolute position must shift by
			// one.
			a.GetAttribute("x").Value = "22";
			((XmlTextNode)b.ChildNodes[0]).Content = "new";
			Assert.Equal("<root>\r\n\t<a x=\"22\"/>\r\n\t<b>new</b>\r\n</root>", doc.ToString());
			Assert.Equal(doc.ToString().IndexOf("<b>"), doc.FindNodeAbsolutePosition(b));

			// InsertElement adds an empty element with no whitespace: self-closing <a/> becomes
			// <a><d/></a>, and c goes after the last child, right before </root>.
			XmlElement d = a.InsertElement("d");
			XmlElement c = root.InsertElement("c");
			string text = doc.ToString();
			Assert.Equal("<root>\r\n\t<a x=\"22\"><d/></a>\r\n\t<b>new</b>\r\n<c/></root>", text);
			Assert.Equal(text.IndexOf("<d/>"), doc.FindNodeAbsolutePosition(d));
			Assert.Equal(text.IndexOf("<c/>"), doc.FindNodeAbsolutePosition(c));
			Assert.Equal(text.IndexOf("<b>"), doc.FindNodeAbsolutePosition(b));
			Assert.Same(root, c.Parent);
			// GetLevel gives 1 for a direct child of the document element.
			Assert.Equal(1, c.GetLevel());
			Assert.Contains(c, last.GetChangedItems<XmlNode>().AddedItems);
		}

		[Fact]
		public void ChildListsFollowTheChangesOfTheNodesTheyHold()
		{
			XmlTextNode a = new XmlTextNode("a"), b = new XmlTextNode("b");
			var changed = new System.Collections.Generic.List<object>();
			// The collection follows each node it holds and raises ItemChanged with that node when
			// the node changes.
			var nodes = new ASPhere.Collections.ChangeableItemsCollection<XmlNode>(new XmlNode[] { a });
			nodes.ItemChanged += (s, e) => changed.Add(e.Item);
			a.Content = "a1";
			Assert.Equal(new object[] { a }, changed);

			// Taken out and put back while suspended, a node is followed once.
			nodes.SuppressChangeEvents();
			nodes.Remove(a);
			nodes.Add(a);
			nodes.ResumeChangeEvents(true);
			changed.Clear();
			a.Content = "a2";
			// A doubled subscription would list a twice here.
			Assert.Equal(new object[] { a }, changed);

			// Resumed without reporting, the nodes added and removed are still followed or let go.
			nodes.SuppressChangeEvents();
			nodes.Add(b);
			nodes.Remove(a);
			nodes.ResumeChangeEvents(false);
			changed.Clear();
			a.Content = "a3";
			b.Content = "b1";
			// a, removed, no longer reports, while b, added, does.
			Assert.Equal(new object[] { b }, changed);

			// Suspended without tracking, a node taken out is let go and one put in is followed.
			nodes.SuppressChangeEvents(false);
			nodes.Remove(b);
			nodes.Add(a);
			nodes.ResumeChangeEvents(false);
			changed.Clear();
			b.Content = "b2";
			a.Content = "a4";
			// Only a, put back, reports; b no longer does.
			Assert.Equal(new object[] { a }, changed);
		}

		[Theory]
		[InlineData("<root>\r\n  <a>\r\n</root>", 3, 3)]
		[InlineData("<?xml version=\"1.0\"?>\n<root a=1/>", 2, 9)]
		[InlineData("<root>\n\t<a b=\"1\" b=\"2\"/>\n</root>", 2, 11)]
		[InlineData("<root>\r\n<!-- open", 2, 10)]
		[InlineData("<root/>\r\n<second/>", 2, 1)]
		public void MalformedTextThrowsWithLineAndColumn(string text, int line, int column)
		{
			SaxParseException e = Assert.Throws<SaxParseException>(() => XmlDocument.LoadXml(text));
			Assert.Equal(line, e.Error.LineNumber);
			Assert.Equal(column, e.Error.ColumnNumber);
		}

		[Fact]
		public void FormatterIndentsAnInsertedElementOneNodeIndentALevel()
		{
			XmlDocument doc = XmlDocument.LoadXml("<root>\r\n\t<a/>\r\n</root>");
			XmlElement a = (XmlElement)doc.DocumentElement.ChildNodes[1];
			XmlFormatter formatter = new XmlFormatter();

			// Text is added only around b and before </a>, and a's own leading tab stays. b gets
			// two NodeIndents, one per level below the document element, and </a> gets one.
			formatter.FormatNode(a.InsertElement("b"));

			// The expected text uses Environment.NewLine and NodeIndent for what the formatter
			// inserts, while the loaded CRLF and tab stay as they were.
			string nl = Environment.NewLine, indent = formatter.NodeIndent;
			Assert.Equal("<root>\r\n\t<a>" + nl + indent + indent + "<b/>" + nl + indent + "</a>\r\n</root>", doc.ToString());

			// Without its children formatted, an element ending in a child element still gets its
			// closing tag on its own line.
			doc = XmlDocument.LoadXml("<root><c><d/></c></root>");
			// With false, d stays right after <c>; c itself still goes on its own line with one
			// indent, and </root> moves to a new line.
			formatter.FormatNode(doc.DocumentElement.ChildNodes[0], false);
			Assert.Equal("<root>" + nl + indent + "<c><d/>" + nl + indent + "</c>" + nl + "</root>", doc.ToString());
		}
	}
}
