/*
 * Keeps an XML node tree in step with edits in an editor's SyntaxDocument by replaying undo-buffer
 * changes as local reparses instead of reparsing the whole text. The editor's Change and
 * UndoBufferChanged events drive ParseChanges. ParseChanges copies the live undo steps and diffs
 * them against the copy kept in oldUndoBuffer. It then turns the differing blocks into sorted
 * offset/text changes and patches the node or nodes each change touches. Patched text is reparsed
 * inside a wrapper element, and text that fails to parse becomes a plain text node. Suspend stops
 * parsing on ordinary edits, and Resume resets the stored undo copy so edits made while suspended
 * are not replayed.
 */
using System;
using System.Collections.Generic;
using Alsing.SourceCode;
using Alsing.Windows.Forms;
using ASPhere.Xml.Parsing;
using ASPhere.Xml;
using ASPhere.Collections;

namespace ASPhere
{
	public class DocumentChangeParser
	{
		private Alsing.SourceCode.SyntaxDocument syntaxDocument;
		private ASPhere.Xml.XmlDocument document;
		/// <summary>
		/// Undo steps already applied to the tree, up to UndoStep; a fresh copy is compared with it
		/// to find what changed.
		/// </summary>
		private UndoBuffer oldUndoBuffer = new UndoBuffer();
		private DocumentParser parser = new DocumentParser();
		private bool suspended;
		private bool parsing;
		/// <summary>
		/// Contains the contents of the document before the last change (document.Text)
		/// </summary>
		private string oldText = "";
		/// <summary>
		/// Set when ParseChanges finds no new undo step yet, so the next UndoBufferChanged performs
		/// the parse; while set, oldText is not refreshed.
		/// </summary>
		private bool waitForUndoBufferChange;

		public bool Parsing
		{
			get { return this.parsing; }
		}

		public bool Suspended
		{
			get { return this.suspended; }
		}

		// A reloaded file hands over its new model.
		public XmlDocument Document
		{
			set { this.document = value; }
		}

		public event EventHandler ParsingCompleted;

		protected virtual void OnParsingCompleted(EventArgs e)
		{
			if (this.ParsingCompleted != null)
				this.ParsingCompleted(this, e);
		}

		public DocumentChangeParser(Alsing.SourceCode.SyntaxDocument syntaxDocument, XmlDocument document)
		{
			this.syntaxDocument = syntaxDocument;
			this.document = document;

			syntaxDocument.Change +=new EventHandler(syntaxDocument_Change);
			syntaxDocument.UndoBufferChanged +=new EventHandler(syntaxDocument_UndoBufferChanged);
		}

		/// <summary>
		/// Ordinary edits parse at once; undo/redo edits are left to the UndoBufferChanged handler.
		/// </summary>
		private void syntaxDocument_Change(object sender, EventArgs e)
		{
			if (!suspended && !syntaxDocument.PerformingUndoRedo)
				ParseChanges();

			if (!waitForUndoBufferChange)
				oldText = this.syntaxDocument.Text;
		}

		/// <summary>
		/// Runs the deferred parse for an undo/redo, or for an edit whose undo step was not yet
		/// recorded; this path does not check suspended.
		/// </summary>
		private void syntaxDocument_UndoBufferChanged(object sender, EventArgs e)
		{
			if (syntaxDocument.PerformingUndoRedo || waitForUndoBufferChange)
			{
				waitForUndoBufferChange = false;
				ParseChanges();
			}
		}

		/// <summary>
		/// One inserted or deleted run of text at an absolute character offset, sortable so changes
		/// are applied in order.
		/// </summary>
		private class ContinuousTextInfo : IComparable<ContinuousTextInfo>
		{
			private string text;
			public readonly UndoAction ChangeAction;
			private int absolutePosition;

			public string Text
			{
				get { return text; }
				set { text = value; }
			}
			public int AbsolutePosition
			{
				get { return absolutePosition; }
				set { absolutePosition = value; }
			}

			public ContinuousTextInfo(int absolutePosition, string text, UndoAction changeAction)
			{
				this.absolutePosition = absolutePosition;
				this.text = text;
				this.ChangeAction = changeAction;
			}

			/// <summary>
			/// Orders by offset, except that an insert and a delete of the same text with
			/// overlapping ranges put the delete first. Example: a delete of "abc" at 5 and an
			/// insert of "abc" at 6 sort delete, then insert.
			/// </summary>
			public int CompareTo(ContinuousTextInfo other)
			{
				if (other.ChangeAction != this.ChangeAction && other.text == this.text && intersects(other))
				{
					if (this.ChangeAction == UndoAction.DeleteRange)
						return -1;
					else
						return 1;
				}
				else
				{
					return this.absolutePosition.CompareTo(other.AbsolutePosition);
				}
			}

			public override string ToString()
			{
				return text + "; " + ChangeAction;
			}

			private bool intersects(ContinuousTextInfo info)
			{
				// Strict comparisons: ranges starting at the same offset, or only touching, do not
				// intersect. Example: this at 5 with length 3 and info at 7 intersect (8 > 7);
				// info at 8 does not.
				if ((info.absolutePosition < this.absolutePosition && info.absolutePosition + info.text.Length > this.absolutePosition) ||
					this.absolutePosition < info.absolutePosition && this.absolutePosition + text.Length > info.absolutePosition)
					return true;
				
				return false;
			}
		}

		public void ParseChanges()
		{
			parsing = true;

			//Get differences
			UndoBuffer newUndoBuffer = new UndoBuffer();
			// Only steps below UndoStep are copied, so undone steps still kept for redo are left
			// out.
			for (int i = 0; i < syntaxDocument.UndoStep; i++)
				newUndoBuffer.Add(syntaxDocument.UndoBuffer[i]);

			UndoBuffer undoDifferences = GetUndoDifferences(oldUndoBuffer, newUndoBuffer);
			
			// && binds before ||: defer when it is a plain edit with UndoStep 0, or when nothing
			// differs from the stored copy.
			if (!syntaxDocument.PerformingUndoRedo && syntaxDocument.UndoStep == 0 ||
				undoDifferences.Count == 0)
			{
				waitForUndoBufferChange = true;
				return;
			}

			// The new copy becomes the baseline for the next comparison.
			oldUndoBuffer.Clear();
			oldUndoBuffer.AddRange(newUndoBuffer);

			//Convert to (absoluteStartPosition, changedText)
			ICollection<ContinuousTextInfo> changedTexts = FindChangedText(undoDifferences);

			//Parse
			foreach (ContinuousTextInfo info in changedTexts)
			{
				int textAbsolutePos = info.AbsolutePosition;

				// With an empty tree, the changed text is tried as a whole document; if loading
				// throws, the change falls through to the node search below.
				if (document.ChildNodes.Count == 0)
				{
					//Document is empty. Parse all text and go on with the next change.
					try
					{
						document.LoadDocumentFromXml(info.Text);
						continue;
					}
					catch { /*Text cannot be loaded at this point*/ }
				}

				ASPhere.Xml.XmlDocument.FoundNodes foundNodes;
				// When Node2 is set, the branches below treat the offset as lying between Node1
				// and Node2.
				foundNodes = document.FindNodeByPosition(textAbsolutePos);

				if (foundNodes.Node1 == null)
					throw new Exception("Changed text outside any node");

				if (info.ChangeAction == UndoAction.InsertRange)
				{
					//Text inserted

					//Convert a Separator (null) or TextNode to the node where to insert
					XmlNode nodeToModify = null;
					// Between two nodes, an existing text node is preferred. Otherwise an empty
					// text node is created and placed by comparing levels: after Node1 when equal,
					// as Node1's first child when Node1's level is lower, else as Node2's last
					// child.
					if (foundNodes.Node2 != null)
					{
						if (foundNodes.Node2.GetType() == typeof(XmlTextNode))
						{
							//Nodes are <aaaaa> and <b/> and we need the inside of <aaaaa></aaaaa> to insert
							nodeToModify = foundNodes.Node2;
						}
						else if (foundNodes.Node1.GetType() == typeof(XmlTextNode))
						{
							nodeToModify = foundNodes.Node1;
						}
						else
						{
							int level1 = foundNodes.Node1.GetLevel(),
								level2 = foundNodes.Node2.GetLevel();

							nodeToModify = new XmlTextNode("");

							if (level1 == level2)
							{
								foundNodes.Node1.Parent.ChildNodes.Insert(foundNodes.Node1.Position + 1, nodeToModify);
							}
							else if (level1 < level2)
							{
								if(foundNodes.Node1 is IChildNodesParent)
									((IChildNodesParent)foundNodes.Node1).ChildNodes.Insert(0, nodeToModify);
							}
							else
							{
								if (foundNodes.Node2 is IChildNodesParent)
									((IChildNodesParent)foundNodes.Node2).ChildNodes.Insert(((IChildNodesParent)foundNodes.Node2).ChildNodes.Count, nodeToModify);
							}
						}

					}
					else
					{
						nodeToModify = foundNodes.Node1;
					}

					//new text to insert
					int nodeabspos = document.FindNodeAbsolutePosition(nodeToModify);

					bool handled = false;

					// Letters or digits typed inside an attribute value only change the value
					// string, with Math.Min clamping the insert point to the value's end. An empty
					// string passes this check.
					if (nodeToModify is XmlAttributeNode && CheckAllCharsAreLetterOrDigit(info.Text))
					{
						//text inside an attribute, just change the attribute value, not the attribute itself

						PositionInsideNode pos = PositionInsideNode.GetPositionInsideNode(nodeToModify, textAbsolutePos - nodeabspos);
						if (pos.Type == PositionInsideNodeType.AttributeValue &&
							pos.AdditionalInfo is XmlAttribute)
						{
							XmlAttribute attr = (XmlAttribute)pos.AdditionalInfo;
							attr.Value = attr.Value.Insert(Math.Min(pos.Position, attr.Value.Length), info.Text);
							handled = true;
						}
					}

					if(!handled)
					{
						string nodeText = nodeToModify.ToString();
						// Splices the text into the node's serialized text at the relative offset
						// and reparses it. Example: node "<a>" at 10 with "b" inserted at 12 gives
						// "<ab>".
						string newText = nodeText.Insert(textAbsolutePos - nodeabspos, info.Text);
						SetNodeText(nodeToModify, newText);
					}
				}
				else
				{
					//Text removed

					int deletedTextEnd = textAbsolutePos + info.Text.Length;

					// Finds the node at the end of the deleted range, preferring Node2 there.
					XmlDocument.FoundNodes endNodes = document.FindNodeByPosition(deletedTextEnd);
					XmlNode node1 = foundNodes.Node1,
							node2 = endNodes.Node2 ?? endNodes.Node1;

					string n1str = node1.ToString();

					if (node1 == node2)
					{
						int nodeabspos = document.FindNodeAbsolutePosition(node1);
						int modinnodepos = textAbsolutePos - nodeabspos;
						string newText = "";
						
						// If the deleted text still sits at that offset in the node, it is removed
						// directly; otherwise the loop below counts how many characters to remove.
						if (n1str.Length >= modinnodepos + info.Text.Length && n1str.Substring(modinnodepos, info.Text.Length) == info.Text)
						{
							newText = n1str.Remove(modinnodepos, info.Text.Length);
						}
						else
						{
							//undo
							string[] lines = info.Text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
							// Each non-empty '\n' piece adds its length minus any trailing '\r',
							// then 2 if the node text has '\r' at that point, else 1. Example: for
							// "ab\r", 2 is added, and a '\r' at modinnodepos+2 makes it 4.
							int charcount = 0;
							foreach (string line in lines)
							{
								char lastchar;
								int startpos = modinnodepos;
								charcount += line.Length;
								if (line.Length > 0 && line[line.Length - 1] == '\r')
									charcount--;

								if (n1str.Length > startpos + charcount)
								{
									lastchar = n1str[startpos + charcount];
									if (lastchar == '\r')
										charcount += 2;
									else
										charcount += 1;
								}
							}

							newText = n1str.Remove(modinnodepos, charcount);
						}

						SetNodeText(node1, newText);
					}
					else if (node1.Parent == node2.Parent && node1.Parent != null && !(node1 is XmlComment)
						&& !(node1 is XmlCDataSection) && !(node2 is XmlComment) && !(node2 is XmlCDataSection))
					{
						// For siblings other than comments or CDATA, the text before the deletion
						// in node1 is joined with the text after it in node2. Example: node1 "<a>"
						// at 0, node2 "xyz" at 3, deleting offsets 2 to 5 gives "<a" + "z".
						int absPos1 = document.FindNodeAbsolutePosition(node1),
							absPos2 = document.FindNodeAbsolutePosition(node2);

						string n2str = node2.ToString();

						string firstPart = n1str.Substring(0, textAbsolutePos - absPos1);
						string lastPart = n2str.Substring(deletedTextEnd - absPos2);

						var parent = node1.Parent;

						//Reposition
						int node1pos = node1.Position;
						int deletedLength = 0;
						// Removes from node2 back to just after node1, going downward so lower
						// indices stay valid.
						for (int i = node2.Position; i > node1pos; i--)
						{
							deletedLength += parent.ChildNodes[i].Length;
							parent.ChildNodes.RemoveAt(i);
						}

						SetNodeText(node1, firstPart + lastPart);
					}
					else
					{
						// Otherwise climbs to an ancestor at most two levels below the shallower
						// node, floored at 0, or to the top. Example: levels 5 and 3 give target
						// level 1.
						int nodelvl = Math.Max(Math.Min(node1.GetLevel(), node2.GetLevel()) - 2, 0);

						var ancestor = node1.Parent;
						while (ancestor.GetLevel() > nodelvl && ancestor.Parent != null)
							ancestor = ancestor.Parent;
						// An ancestor that is not an XmlNode is the document itself, which starts
						// at offset 0.
						int nodeabspos = ancestor is XmlNode ? this.document.FindNodeAbsolutePosition((XmlNode)ancestor) : 0;
						string ancestorText = ancestor.ToString();
						string newtxt = ancestorText.Remove(textAbsolutePos - nodeabspos, info.Text.Length);

						if (ancestor is XmlNode)
							SetNodeText((XmlNode)ancestor, newtxt);
						else
						{
							XmlDocument doc = (XmlDocument)ancestor;
							ChangeableItemsCollection<XmlNode> parsedNodes;
							// At document level, all top-level children are replaced by the parsed
							// nodes, or by one text node holding the whole text when it does not
							// parse.
							if (TryParseText(newtxt, out parsedNodes))
							{
								doc.ChildNodes.Clear();
								doc.ChildNodes.AddRange(parsedNodes);
							}
							else
							{
								XmlTextNode tn = new XmlTextNode(newtxt);
								doc.ChildNodes.SuppressChangeEvents();
								doc.ChildNodes.Clear();
								doc.ChildNodes.Add(tn);
								doc.ChildNodes.ResumeChangeEvents(true);
							}
						}
					}
				}
			}

			// The early return above skips this event.
			OnParsingCompleted(EventArgs.Empty);
			parsing = false;
		}

		/// <summary>
		/// Parsable text replaces the node with the parsed nodes. Otherwise a non-text node becomes
		/// a text node merged with adjacent text nodes, and a text node just gets the new content.
		/// </summary>
		private void SetNodeText(XmlNode node, string text)
		{
			ChangeableItemsCollection<XmlNode> nodes;
			if (TryParseText(text, out nodes))
			{
				IChildNodesParent parent = node.Parent;
				int pos = parent.ChildNodes.IndexOf(node);
				parent.ChildNodes.SuppressChangeEvents();
				parent.ChildNodes.RemoveAt(pos);
				parent.ChildNodes.InsertRange(pos, nodes);
				parent.ChildNodes.ResumeChangeEvents(true);
			}
			else if (node.GetType() != typeof(XmlTextNode))
			{
				IChildNodesParent parent = node.Parent;
				int pos = parent.ChildNodes.IndexOf(node);
				parent.ChildNodes.SuppressChangeEvents();

				// The next sibling is merged first so pos stays valid; merging the previous
				// sibling then shifts pos down by one.
				if (pos < parent.ChildNodes.Count - 1 && parent.ChildNodes[pos + 1].GetType() == typeof(XmlTextNode))
				{
					text += parent.ChildNodes[pos + 1].ToString();
					parent.ChildNodes.RemoveAt(pos + 1);
				}

				if (pos > 0 && parent.ChildNodes[pos - 1].GetType() == typeof(XmlTextNode))
				{
					text = parent.ChildNodes[pos - 1].ToString() + text;
					parent.ChildNodes.RemoveAt(pos-1);
					pos--;
				}

				parent.ChildNodes.RemoveAt(pos);
				parent.ChildNodes.Insert(pos, new XmlTextNode(text));

				parent.ChildNodes.ResumeChangeEvents(true);
			}
			else
			{
				((XmlTextNode)node).Content = text;
			}

		}

		/// <summary>
		/// Wraps the text in a dummy root so bare text or several top-level nodes parse as one
		/// fragment, and returns that root's children. Any exception yields false with parsedNodes
		/// null.
		/// </summary>
		private bool TryParseText(string text, out ChangeableItemsCollection<XmlNode> parsedNodes)
		{
			parsedNodes = null;

			try
			{
				XmlDocument doc = parser.ParseDocumentFromText("<foo>" + text + "</foo>");
				parsedNodes = doc.DocumentElement.ChildNodes;
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Flattens every block of every step, converting each line/column position to an absolute
		/// offset in the current text, then sorts with CompareTo.
		/// </summary>
		private ICollection<ContinuousTextInfo> FindChangedText(UndoBuffer undoBuffer)
		{
			List<ContinuousTextInfo> list = new List<ContinuousTextInfo>();
			
			for (int i = 0; i < undoBuffer.Count; i++)
			{
				UndoBlockCollection undoBlockCollection = undoBuffer[i];
				foreach (UndoBlock undoBlock in undoBlockCollection)
				{
					int absolutePosition = syntaxDocument.PointToIntPos(undoBlock.Position);

					ContinuousTextInfo info = new ContinuousTextInfo(absolutePosition, undoBlock.Text, undoBlock.Action);
					list.Add(info);
				}
			}

			list.Sort();

			return list;
		}

		/// <summary>
		/// Finds the common prefix of steps compared with ==, then inverts every old step past it
		/// and appends every new one. Example: old [A,B,C] and new [A,B,D] give [inverse C, D].
		/// </summary>
		private UndoBuffer GetUndoDifferences(UndoBuffer oldUndo, UndoBuffer newUndo)
		{
			UndoBuffer differences = new UndoBuffer();

			//1) Look for where old and new are the same
			int equals = 0;

			while (oldUndo.Count > equals && newUndo.Count > equals &&
				oldUndo[equals] == newUndo[equals])
			{
				//nothing was undone / nothing happened
				equals++;
			}

			//2) Add every new operation

			//2.1) every old operation must be removed from buffer, so inverse the oldbuffers actions
			for (int i = equals; i < oldUndo.Count; i++)
			{
				UndoBlockCollection inverseStep = new UndoBlockCollection();

				foreach (UndoBlock block in oldUndo[i])
				{
					UndoBlock inverseBlock = new UndoBlock();
					// Only insert and delete are swapped; position, row flag and text are kept.
					inverseBlock.Action = block.Action == UndoAction.DeleteRange ? UndoAction.InsertRange : UndoAction.DeleteRange;
					inverseBlock.Position = block.Position;
					inverseBlock.RowModified = block.RowModified;
					inverseBlock.Text = block.Text;

					inverseStep.Add(inverseBlock);
				}

				differences.Add(inverseStep);
			}

			//2.2) and every new operation
			for (int i = equals; i < newUndo.Count; i++)
			{
				differences.Add(newUndo[i]);
			}

			return differences;
		}

		/// <summary>
		/// Returns true for an empty string.
		/// </summary>
		private bool CheckAllCharsAreLetterOrDigit(string str)
		{
			foreach (char chr in str)
				if (!char.IsLetterOrDigit(chr))
					return false;

			return true;
		}

		public void Suspend()
		{
			suspended = true;
		}

		/// <summary>
		/// Makes the current undo steps the baseline, so edits made while suspended are not
		/// replayed by the next ParseChanges.
		/// </summary>
		public void Resume()
		{
			suspended = false;
			this.oldUndoBuffer.Clear();
			for (int i = 0; i < syntaxDocument.UndoStep; i++)
				oldUndoBuffer.Add(syntaxDocument.UndoBuffer[i]);
		}
	}
}
