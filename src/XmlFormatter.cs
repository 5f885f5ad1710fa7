/*
 * Pretty-prints an XML tree in place by inserting or rewriting whitespace text nodes. FormatNode
 * builds an indent from the node's level, then recursively makes each non-text node start on its
 * own indented line. It puts a newline after the node when a non-text sibling follows, and ends a
 * parent's last child with a newline at the parent's indent. Change notifications from the
 * parent's children are suppressed during these edits and resumed at the end. The indent unit is a
 * tab, or NumOfSpaces spaces when ReplaceTabs is on.
 */
using System;
using System.Collections.Generic;

using ASPhere.Utils;
using ASPhere.Xml;

namespace ASPhere
{
    public class XmlFormatter
    {
        /// <summary>
        /// Width of the space indent, used only while ReplaceTabs is true.
        /// </summary>
        int spacesNum = 5;
        string nodeIndentStr = "\t";

        bool replaceTabs;
        public bool ReplaceTabs
        {
            get { return replaceTabs; }
            // Rebuilds the indent unit at once: true builds it from spaces using spacesNum, and
            // false restores a tab.
            set
            {
                replaceTabs = value;

                if (!replaceTabs)
                    nodeIndentStr = "\t";
                else
                    nodeIndentStr = Utils.Utils.GetWhiteSpaceString(' ', spacesNum);
            }
        }

        public int NumOfSpaces
        {
            get { return spacesNum; }
            set
            {
                // Takes effect at once only in space mode; in tab mode the width is applied when
                // ReplaceTabs is next turned on.
                spacesNum = value;

                if (replaceTabs)
                    nodeIndentStr = Utils.Utils.GetWhiteSpaceString(' ', spacesNum);
            }
        }

        public string NodeIndent
        {
            get { return nodeIndentStr; }
        }

        bool enabled = true;
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public void FormatNode(XmlNode node)
        {
            FormatNode(node, true);
        }

        public void FormatNode(XmlNode node, bool formatChildren)
        {
            // Nodes without a parent and text nodes are left as they are.
            if (node.Parent == null || node is XmlTextNode)
                return;

            string whiteString = Utils.Utils.GetWhiteSpaceString(nodeIndentStr, node.GetLevel());

            FormatNode(node, formatChildren, whiteString);
        }

        void FormatNode(XmlNode node, bool formatChildren, string whiteString)
        {
            if (node.Parent == null || node is XmlTextNode)
                return;

            // Holds back notifications while several text nodes are inserted; ResumeChangeEvents
            // below releases them.
            node.Parent.ChildNodes.SuppressChangeEvents();

            // Check the child nodes
            if (node is IChildNodesParent)
            {
                IChildNodesParent parent = (IChildNodesParent)node;
                if (parent.ChildNodes.Count > 0)
                {
                    // if true then the nodes contains only empty spaces
                    bool isEmpty = true;

                    // Exact type comparison, so a subclass of XmlTextNode counts as non-text
                    // content.
                    Type textType = typeof(XmlTextNode);

                    foreach (XmlNode child in parent.ChildNodes)
                    {
                        if (child.GetType() != textType)
                        {
                            isEmpty = false;
                            break;
                        }

                        if (isEmpty)
                        {
                            XmlTextNode text = (XmlTextNode)child;
                            string content = text.Content;
                            for (int i = 0; i < content.Length; i++)
                            {
                                char c = content[i];
                                if (!char.IsWhiteSpace(c))
                                {
                                    isEmpty = false;
                                    break;
                                }
                            }
                        }
                    }

                    // The child nodes hold only white spaces, remove them
                    if (isEmpty)
                    {
                        // Whitespace-only content is dropped entirely; the element stays open with
                        // nothing between its tags.
                        parent.ChildNodes.Clear();
                    }
                    else
                    {
                        if (formatChildren)
                        {
                            // Children are copied first because formatting a child inserts new
                            // siblings into this same collection.
                            List<XmlNode> childList = new List<XmlNode>(parent.ChildNodes);

                            foreach (XmlNode child in childList)
                            {
                                // Each level deeper appends one more indent unit.
                                FormatNode(child, true, whiteString + nodeIndentStr);
                            }
                        }

                        // Makes the ending tag start on its own line at this element's indent,
                        // adjusting a trailing text node or appending a new one.
                        if (parent.ChildNodes[parent.ChildNodes.Count - 1].GetType() == typeof(XmlTextNode))
                            TryFormatTextNode((XmlTextNode)parent.ChildNodes[parent.ChildNodes.Count - 1], whiteString);
                        else
                            InsertNewTextNode(parent, Environment.NewLine + whiteString, parent.ChildNodes.Count);
                    }
                }
            }
            // A preceding text sibling is reworked to end with the indent; any other preceding
            // sibling gets a newline-plus-indent node inserted at this node's index, ahead of it.
            if (node.Position > 0)
            {
                XmlNode prevNode = node.Parent.ChildNodes[node.Position - 1];
                if (prevNode.GetType() == typeof(XmlTextNode))
                    TryFormatTextNode((XmlTextNode)prevNode, whiteString);
                else
                    InsertNewTextNode(node.Parent, Environment.NewLine + whiteString, node.Position);
            }
            else if (!(node.Parent is XmlDocument))
                InsertNewTextNode(node.Parent, Environment.NewLine + whiteString, node.Position);

            // A following non-text sibling is pushed onto its own line by inserting whitespace
            // right after this node.
            if (node.Position < node.Parent.ChildNodes.Count - 1 &&
                !(node.Parent.ChildNodes[node.Position + 1] is XmlTextNode))
            {
                InsertNewTextNode(node.Parent, Environment.NewLine + whiteString, node.Position + 1);
            }

            // When this node is last inside an element, a newline at the parent's indent is
            // appended, so the parent's ending tag lines up with its opening tag.
            if (node.Position == node.Parent.ChildNodes.Count - 1 && !(node.Parent is XmlDocument))
            {
                string parentWhiteString = Utils.Utils.GetWhiteSpaceString(nodeIndentStr, node.Parent.GetLevel());
                InsertNewTextNode(node.Parent, Environment.NewLine + parentWhiteString,
                    node.Parent.ChildNodes.Count);
            }

            node.Parent.ChildNodes.ResumeChangeEvents(true);
        }

        /// <summary>
        /// Wraps the whitespace in a new text node at the given index among the parent's children.
        /// </summary>
        void InsertNewTextNode(IChildNodesParent parent, string wSpaceText, int position)
        {
            XmlTextNode textNode = new XmlTextNode(wSpaceText);
            parent.ChildNodes.Insert(position, textNode);
        }

        void TryFormatTextNode(XmlTextNode textNode, string whiteString)
        {
            // Splits on '\n' only, so the last piece is the text after the final newline, and any
            // '\r' before it stays on the earlier line.
            string[] lines = textNode.Content.Split('\n');
            if (lines.Length > 0)
            {
                string lastLine = lines[lines.Length - 1];
                bool lastLineHasChars = false;

                foreach (char c in lastLine)
                {
                    if (!char.IsWhiteSpace(c))
                    {
                        lastLineHasChars = true;
                        break;
                    }
                }

                /*
                 * The last line contains text,
                 * append a new line and the white string.
                */
                if (lastLineHasChars)
                {
                    // Text on the last line is kept, and the indent starts a fresh line: "abc"
                    // becomes "abc", a newline, then whiteString.
                    textNode.Content += Environment.NewLine + whiteString;
                    return;
                }
                else if (lines.Length == 1)
                {
                    // A lone whitespace-only line, such as "  ", is replaced by a newline plus
                    // whiteString.
                    textNode.Content = Environment.NewLine + whiteString;
                    return;
                }
                else
                {
                    // If the last line is empty then
                    // replace the last line with the right white spaces
                    textNode.Content = textNode.Content.Substring(
                        0, textNode.Content.Length - lastLine.Length) + whiteString;
                }
            }
        }
    }
}
