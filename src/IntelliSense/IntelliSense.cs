/*
 * Offers XML completion lists for a SyntaxBoxControl editor, driven by the editor's key events. A
 * trigger key or Ctrl+Space runs TryShowISense, which finds the parsed node at the caret,
 * classifies where the caret sits in it and builds a list of items. For config document files the
 * items come from reference elements served by ReferenceDocumentManager; for other files they come
 * from a few fixed rules such as closing tags, comments, CDATA and processing instructions. A
 * single unambiguous item is inserted at once; otherwise an IntelliForm popup opens, and its key
 * events write text into the editor and refilter until AcceptISense inserts the chosen item. The
 * iForm field being non-null marks an open popup, and the editor's own KeyPress handling stays off
 * until the popup's Closed event clears it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Alsing.Windows.Forms;
using Alsing.SourceCode;
using ASPhere.Xml;
using ASPhere.Forms;
using ASPhere.Utils;
using ASPhere.Files.DocumentFiles;
using System.Drawing;
using System.Windows.Forms;

namespace ASPhere.IntelliSense
{
	public class IntelliSense : IDisposable
	{
		/// <summary>
		/// The open popup, or null. iForm_Closed clears it, and codeEditor_KeyPress does nothing
		/// while it is set.
		/// </summary>
		private IntelliForm iForm;
		/// <summary>
		/// Shows and closes the popup. The constructor attaches it to the main form's window
		/// handle.
		/// </summary>
		private PopupWindowHelper popupHelper;
		private SyntaxBoxControl codeEditor;
		// Read from the file each time: a reloaded file has a new model.
		private XmlDocument document { get { return documentFile.OutputDocument; } }
		/// <summary>
		/// Its runtime type decides which item rules apply: ConfigDocumentFile uses the reference
		/// document, and any other type uses the plain XML rules.
		/// </summary>
		private XmlDocumentFile documentFile;
		private DocumentChangeParser changeParser;

		/// <summary>
		/// One list reused for every lookup. TryShowISense clears it and fills it, and ShowIForm
		/// hands the same instance to the popup.
		/// </summary>
		private List<IntelliItem> iItemList = new List<IntelliItem>();
		/// <summary>
		/// Set by Escape or Space inside the popup. It stops a typed whitespace from reopening the
		/// list. Navigation and editing keys, non-whitespace characters that are neither letters,
		/// digits nor symbols, and each TryShowISense call clear it again.
		/// </summary>
		private bool intelliSenseCancelled = false;
		private bool enabled = true;
		private int keyDownCounter = 0;

		/// <summary>
		/// Popup size for new forms. It is loaded from the "IntelliFormSize" setting and replaced
		/// when the user resizes the popup.
		/// </summary>
		private Size defaultSize;

		/// <summary>
		/// When true, GetAttributes also lists attributes that the element already has.
		/// </summary>
		private bool showInsertedAttributes;
		[System.ComponentModel.DefaultValue(false)]
		public bool ShowInsertedAttributes
		{
			get
			{
				return this.showInsertedAttributes;
			}
			set
			{
				this.showInsertedAttributes = value;
			}
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		public SyntaxBoxControl CodeEditor
		{
			get
			{
				return codeEditor;
			}
		}

		/// <summary>
		/// Reads the saved popup size, attaches the popup helper to the main form and hooks
		/// KeyPress, KeyDown and KeyUp on the editor, so completion works as soon as this object
		/// exists.
		/// </summary>
		public IntelliSense(SyntaxBoxControl syntaxBox, XmlDocumentFile document, DocumentChangeParser changeParser)
		{
			this.changeParser = changeParser;

			defaultSize = (Size)XmlSettings.Instance.GetObjectValue("IntelliFormSize", typeof(Size));
			popupHelper = new PopupWindowHelper();
			this.popupHelper.AssignHandle(ASPhere.Utils.Utils.FindMainForm().Handle);
			this.documentFile = document;
			this.codeEditor = syntaxBox;
			this.codeEditor.KeyPress += new KeyPressEventHandler(codeEditor_KeyPress);
			this.codeEditor.KeyDown += new KeyEventHandler(codeEditor_KeyDown);
			this.codeEditor.KeyUp += new KeyEventHandler(codeEditor_KeyUp);
		}

		/// <summary>
		/// Releases the window handle that the popup helper was given.
		/// </summary>
		public void Dispose()
		{
			if (popupHelper != null)
				popupHelper.ReleaseHandle();
		}

		/// <summary>
		/// Subscribes to ParentChanged on the control and then, recursively, on each of its
		/// ancestors, so a move anywhere up the chain is noticed.
		/// </summary>
		private void SetParentChange(Control ctrl)
		{
			ctrl.ParentChanged += new EventHandler(ctrl_ParentChanged);
			if (ctrl.Parent != null)
				SetParentChange(ctrl.Parent);
		}
		/// <summary>
		/// Once the editor sits on a form, a new popup helper is created and attached to that
		/// form's handle.
		/// </summary>
		private void ctrl_ParentChanged(object sender, EventArgs e)
		{
			if (this.codeEditor.FindForm() != null)
			{
				popupHelper = new PopupWindowHelper();
				this.popupHelper.AssignHandle(this.codeEditor.FindForm().Handle);
			}
		}

		/// <summary>
		/// Ctrl+Space forces a lookup and marks the key handled so that no space is typed. Caret
		/// movement, Backspace, Return and Delete clear the cancelled flag, so whitespace can
		/// trigger the list again.
		/// </summary>
		void codeEditor_KeyDown(object sender, KeyEventArgs e)
		{
			keyDownCounter++;
			if (e.KeyCode == Keys.Space && e.Control && enabled)
			{
				e.Handled = true;
				TryShowISense();
			}

			if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
				e.KeyCode == Keys.Back || e.KeyCode == Keys.Return || e.KeyCode == Keys.Delete)
			{
				intelliSenseCancelled = false;
			}
		}

		/// <summary>
		/// '&lt;' counts as a symbol, so typing it goes through the first branch and can open the
		/// element list. Whitespace triggers a list only in config files, only when the list was
		/// not just cancelled, and never for Return. Other characters, such as '/' or a quote, only
		/// clear the cancelled flag.
		/// </summary>
		void codeEditor_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!enabled || iForm != null)
				return;

			bool letterOrDigit = char.IsLetterOrDigit(e.KeyChar);
			bool symbol = char.IsSymbol(e.KeyChar);
			if (letterOrDigit || symbol)
			{
				TryShowISense(e.KeyChar);
				return;
			}

			bool whiteSpace = char.IsWhiteSpace(e.KeyChar);
			if (whiteSpace)
			{
				if (!intelliSenseCancelled)
					if (e.KeyChar != '\r' && documentFile is ASPhere.Files.DocumentFiles.ConfigDocumentFile)
					{
						TryShowISense(e.KeyChar);
						return;
					}
			}
			else
			{
				intelliSenseCancelled = false;
			}
		}

		/// <summary>
		/// KeyDown records this because Backspace reaches iForm_KeyPress only as a control
		/// character.
		/// </summary>
		private bool backspacePressed = false;
		/// <summary>
		/// While the popup is open it receives the keys. Tab and Return accept the selection, and
		/// Left and Right close the popup. Delete closes it and removes the character to the right
		/// of the caret by selecting one character and deleting the selection.
		/// </summary>
		void iForm_KeyDown(object sender, KeyEventArgs e)
		{

			backspacePressed = e.KeyCode == Keys.Back;
			if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
			{
				AcceptISense();
			}

			// Space and Escape mark the popup as cancelled, so the next whitespace does not reopen
			// it at once. Space closes it in iForm_KeyPress, once the space is written.
			if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Space)
			{
				intelliSenseCancelled = true;
				if (e.KeyCode == Keys.Escape)
					popupHelper.ClosePopup();
			}
			else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
			{
				popupHelper.ClosePopup();
			}

			else if (e.KeyCode == Keys.Delete)
			{
				this.popupHelper.ClosePopup();
				codeEditor.Caret.MoveRight(true);
				codeEditor.Selection.DeleteSelection();
			}
		}

		/// <summary>
		/// Caret position at the moment the popup was last shown or moved. Backspacing to or before
		/// this column on the same line closes the popup.
		/// </summary>
		private TextPoint shownPosition;

		/// <summary>
		/// The popup holds the focus, so printable characters are written into the editor here by
		/// hand and the caret is advanced. The same text extends the popup's filter. A typed space
		/// closes the popup after it is inserted.
		/// </summary>
		void iForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar))
			{
				string text = e.KeyChar.ToString();
				codeEditor.Document.InsertText(text, codeEditor.Caret.Position.X, codeEditor.Caret.Position.Y, true);
				codeEditor.Caret.MoveRight(false);
				if (iForm != null)
					iForm.SelectItemByFilter(iForm.Filter + text);
				if (e.KeyChar == ' ')
					popupHelper.ClosePopup();
			}
			else
			{
				if (backspacePressed)
				{
					// Backspace deletes the character left of the caret and drops the last filter
					// character. An empty filter stays empty, because the substring length is
					// clamped at 0.
					codeEditor.Caret.MoveLeft(true);
					codeEditor.Selection.DeleteSelection();
					iForm.SelectItemByFilter(iForm.Filter.Substring(0, iForm.Filter.Length > 0 ? iForm.Filter.Length - 1 : 0));
					if (shownPosition != null && codeEditor.Caret.Position.X <= shownPosition.X && codeEditor.Caret.Position.Y == shownPosition.Y && iForm != null)
						popupHelper.ClosePopup();
				}
			}
		}

		void iForm_DoubleClick(object sender, EventArgs e)
		{
			AcceptISense();
		}

		void codeEditor_KeyUp(object sender, KeyEventArgs e)
		{
			keyDownCounter = 0;
		}

		/// <summary>
		/// With nothing selected the popup just closes. Values, CDATA, comments, closing tags and
		/// instructions finish a construct, so the popup closes after them. Elements and attributes
		/// look for a follow-up list at the new caret position, such as attribute values inside the
		/// new quotes, and the popup closes only if none is found.
		/// </summary>
		private void AcceptISense()
		{
			if (iForm.SelectedItem == null)
			{
				popupHelper.ClosePopup();
				return;
			}

			AcceptISense(iForm.SelectedItem);
			switch (iForm.SelectedItem.Type)
			{
				case ItemType.AttributeValue:
				case ItemType.CDataSection:
				case ItemType.Comment:
				case ItemType.ElementClosingTag:
				case ItemType.XmlInstruction:
					popupHelper.ClosePopup();
					break;
				default:
					if (!TryShowISense())
						popupHelper.ClosePopup();
					break;
			}
		}

		/// <summary>
		/// Builds the text for the item and deltaX, the caret's offset from the insertion point.
		/// For an attribute named id it builds `id=""` of length 5, and deltaX 4 leaves the caret
		/// between the quotes. For an element named ab it builds `&lt;ab&gt;&lt;/ab&gt;` of length
		/// 9, and 9/2 = 4 leaves the caret after `&lt;ab&gt;`.
		/// </summary>
		private void AcceptISense(IntelliItem iItem)
		{
			int documentCharPosition = codeEditor.Document.PointToIntPos(codeEditor.Caret.Position);
			XmlDocument.FoundNodes fNodes = document.FindNodeByPosition(documentCharPosition);
			XmlNode targetNode = fNodes.Node1;

			string targetNodeContent = targetNode.ToString();
			int targetNodeAbsolutePosition = document.FindNodeAbsolutePosition(targetNode);
			PositionInsideNode positionInNode = PositionInsideNode.GetPositionInsideNode(targetNode, documentCharPosition - targetNodeAbsolutePosition);

			string insertText = "";
			int deltaX = 0;
			switch (iItem.Type)
			{
				case ItemType.Attribute:
					insertText = string.Format("{0}=\"\"", iItem.Name);
					deltaX = insertText.Length - 1;
					break;
				case ItemType.AttributeValue:
					insertText = iItem.Name;
					deltaX = insertText.Length;
					break;
				case ItemType.Element:
					insertText = string.Format("<{0}></{0}>", iItem.Name);
					deltaX = insertText.Length / 2;
					break;
				case ItemType.ElementClosed:
					insertText = string.Format("<{0}/>", iItem.Name);
					deltaX = insertText.Length;
					break;
				case ItemType.ElementClosedWithAttrib:
					insertText = string.Format("<{0} />", iItem.Name);
					deltaX = insertText.Length - 2;
					break;
				case ItemType.ElementWithAttrib:
					insertText = string.Format("<{0} ></{0}>", iItem.Name);
					// `<ab ></ab>` has length 10, and 10/2-1 = 4 leaves the caret after the space,
					// where attributes go.
					deltaX = insertText.Length / 2 - 1;
					break;
				case ItemType.ElementClosingTag:
					insertText = iItem.Name;
					deltaX = insertText.Length;
					break;
				case ItemType.Comment:
					insertText = "<!-- -->";
					deltaX = insertText.Length - 4;
					break;
				case ItemType.CDataSection:
					insertText = "<![CDATA[]]>";
					deltaX = insertText.Length - 3;
					break;
				case ItemType.XmlInstruction:
					insertText = "<??>";
					deltaX = insertText.Length - 2;
					break;
			}

			string filteredText = insertText;
			// Outside attribute whitespace, text already typed in this part of the node is matched
			// against the template, so the shared prefix and suffix are not inserted twice.
			if (positionInNode.Type != PositionInsideNodeType.AttributeWhiteSpace)
			{
				// Offset within the node content where the part under the caret begins. For
				// element names startExtend also takes in the '<'.
				int textStart = (documentCharPosition - targetNodeAbsolutePosition - positionInNode.Position);
				int startExtend = 0;
				if (positionInNode.Type == PositionInsideNodeType.ElementName)
					startExtend++;
				string dynamicStart = targetNodeContent.Substring(textStart - startExtend, positionInNode.Position + startExtend);
				string dynamicEnd = targetNodeContent.Substring(textStart - startExtend + positionInNode.Position + startExtend);
				int startMatch = 0;
				int endMatch = 0;

				string insertTextLower = insertText.ToLower();
				string dynamicStartLower = dynamicStart.ToLower();
				// TrimStart with an empty array trims whitespace. endWhitespace counts the leading
				// whitespace that was removed.
				string dynamicEndLower = dynamicEnd.ToLower().TrimStart(new char[] { });
				
				int endWhitespace = dynamicEnd.Length - dynamicEndLower.Length;

				// Finds the longest tail of the typed text that is a case-insensitive prefix of
				// the template. With `<ab` typed and template `<abc></abc>`, i = 0 matches at once
				// and startMatch is 3.
				for (int i = 0; i < dynamicStart.Length; i++)
				{
					if (insertTextLower.StartsWith(dynamicStartLower.Substring(i)))
					{
						startMatch = dynamicStart.Length - i;
						break;
					}
				}

				endMatch = insertText.Length - startMatch;
				// Takes off the longest start of the text after the caret that the template
				// already ends with, together with the whitespace before it, so that closing text
				// is not duplicated.
				for (int i = dynamicEndLower.Length; i > 0; i--)
				{
					if (insertTextLower.EndsWith(dynamicEndLower.Substring(0, i)))
					{
						endMatch -= i + endWhitespace;
						break;
					}
				}


				int extraEnd = insertText.Length - startMatch - endMatch;
				// If the match is also exact in case, the template is inserted from startMatch on.
				// In the example that gives `c></abc>`, 8 characters.
				if (insertText.StartsWith(dynamicStart.Substring(dynamicStart.Length - startMatch)))
				{
					filteredText = insertText.Substring(startMatch, endMatch);
				}
				else
				{
					// When the case differs, such as `<Ab` typed for abc, the typed characters are
					// deleted from the first differing index (1 here) and the template is inserted
					// from there, giving `abc></abc>`.
					string dStart = dynamicStart.Substring(dynamicStart.Length - startMatch);
					int minDifIndex = 0;
					for (int i = 0; i < dStart.Length; i++)
					{
						if (dStart[i] != insertText[i])
						{
							minDifIndex = i;
							break;
						}
					}
					for (int i = 0; i < dStart.Length - minDifIndex; i++)
					{
						codeEditor.Caret.MoveLeft(true);
					}
					codeEditor.Selection.DeleteSelection();

					filteredText = insertText.Substring(minDifIndex, endMatch + startMatch - minDifIndex);
				}
				// The net effect is to subtract the leading template characters that were not
				// inserted: startMatch in the exact branch or minDifIndex in the other. In the
				// example, deltaX 5 becomes 2, just past `c>`.
				deltaX -= insertText.Length - filteredText.Length - extraEnd;
			}
			codeEditor.Document.InsertText(filteredText, codeEditor.Caret.Position.X, codeEditor.Caret.Position.Y, true);
			codeEditor.Caret.SetPos(new TextPoint(codeEditor.Caret.Position.X + deltaX, codeEditor.Caret.Position.Y));
			codeEditor.ScrollIntoView(codeEditor.Caret.Position);
			codeEditor.Refresh();
		}

		private bool TryShowISense()
		{
			// '\0' means no typed character, as with Ctrl+Space or a lookup after accepting an
			// item.
			return TryShowISense('\0');
		}
		private bool TryShowISense(char typedChar)
		{
			intelliSenseCancelled = false;
			int documentCharPosition = codeEditor.Document.PointToIntPos(codeEditor.Caret.Position);
			XmlDocument.FoundNodes fNodes = document.FindNodeByPosition(documentCharPosition);
			// Gives up unless the caret lies in a text node or an element, or sits between two
			// nodes.
			if (fNodes.Node2 == null && fNodes.Node1.GetType() != typeof(XmlTextNode) && fNodes.Node1.GetType() != typeof(XmlElement))
				return false;
			XmlNode targetNode = fNodes.Node1;
			// When the caret lies between a text node and another node, the text node is
			// preferred.
			if (fNodes.Node2 != null && fNodes.Node2 is XmlTextNode)
				if (!(fNodes.Node1 is XmlTextNode))
					targetNode = fNodes.Node2;
			int targetNodeAbsolutePosition = document.FindNodeAbsolutePosition(targetNode);
			int positionInsideTargetNode = documentCharPosition - targetNodeAbsolutePosition;
			PositionInsideNode positionInNode = PositionInsideNode.GetPositionInsideNode(targetNode, positionInsideTargetNode);
			if (positionInNode.Type == PositionInsideNodeType.EndingTag)
				return false;

			// A list opens only at the end of a word, that is, when the next character is
			// whitespace or '>'.
			if (positionInNode.Position < positionInNode.SurroundingText.Length)
			{
				char nextChar = positionInNode.SurroundingText[positionInNode.Position];
				if (!char.IsWhiteSpace(nextChar) && nextChar != '>')
					return false;
			}

			iItemList.Clear();

			// Config files are matched against reference elements by node path. Other files get
			// only the generic text-content rules.
			if (documentFile is ConfigDocumentFile)
			{
				if (positionInNode.AdditionalInfo is XmlAttribute)
				{
					//Attribute list
					if (!AddAttributeISenseItems(iItemList, targetNode, positionInNode))
						return false;
				}
				else
				{
					if (positionInNode.Type == PositionInsideNodeType.ElementName)
					{
						//<a
						if (!AddElementISenseItems(iItemList, targetNode, positionInNode))
							return false;
					}
					else if (positionInNode.Type == PositionInsideNodeType.EndingBrackets)
					{
						//<a>
						if (positionInNode.Position == positionInNode.SurroundingText.Length)
						{
							// After `<a>` the list holds what the reference allows under the
							// node's parent. At least two characters are needed before the caret.
							if (positionInNode.Position >= 2)
							{
								string nodePath = targetNode.Parent is XmlElement ? ((XmlElement)targetNode.Parent).GetPath() : "";
								System.Xml.XmlElement templateElement = ReferenceDocumentManager.Instance.GetReferenceElement(nodePath);
								iItemList.AddRange(GetElements(targetNode.Parent, templateElement, ""));
							}
						}
					}
					else if (positionInNode.Type == PositionInsideNodeType.BetweenTags)
					{
						//<a>|content</a>
						if (targetNode is XmlElement)
						{
							string nodePath = ((XmlElement)targetNode).GetPath();
							System.Xml.XmlElement templateElement = ReferenceDocumentManager.Instance.GetReferenceElement(nodePath);
							iItemList.AddRange(GetElements((XmlElement)targetNode, templateElement, ""));
						}
					}
					else if (positionInNode.Type == PositionInsideNodeType.TextContent)
					{
						//<a>cont|ent</a>
						if (!AddWhiteSpaceISenseItems(iItemList, targetNode, positionInNode, char.IsWhiteSpace(typedChar) ? '\0' : typedChar))
							return false;
					}
				}
			}
			else
			{
				if (positionInNode.Type == PositionInsideNodeType.TextContent)
				{
					//<a>cont|ent</a>
					if (char.IsWhiteSpace(typedChar))
						return false;
					if (!AddWhiteSpaceXmlISenseItems(iItemList, targetNode, positionInNode, typedChar))
						return false;
				}
			}

			if (iItemList.Count == 0)
				return false;

			// A single match for an attribute name, attribute value or element name is inserted
			// without showing the popup.
			if (iItemList.Count == 1)
			{
				if (positionInNode.Type == PositionInsideNodeType.AttributeName ||
					positionInNode.Type == PositionInsideNodeType.AttributeValue ||
					positionInNode.Type == PositionInsideNodeType.ElementName)
				{
					AcceptISense(iItemList[0]);
					return true;
				}
			}

			ShowIForm();
			return true;
		}

		private void ShowIForm()
		{
			// An open popup is reused with the new items and only moved. A new popup is created,
			// wired to the handlers and shown through the helper.
			bool showNewForm = iForm == null;

			if (iForm == null)
			{
				codeEditor.ScrollIntoView(codeEditor.Caret.Position);
				codeEditor.Refresh();

				iForm = new IntelliForm(iItemList, defaultSize);
				iForm.DoubleClick += new EventHandler(iForm_DoubleClick);
				iForm.KeyPress += new KeyPressEventHandler(iForm_KeyPress);
				iForm.KeyDown += new KeyEventHandler(iForm_KeyDown);
				iForm.Closed += new EventHandler(iForm_Closed);
			}
			else
			{
				iForm.SetItems(iItemList);
			}

			shownPosition = new TextPoint(codeEditor.Caret.Position.X, codeEditor.Caret.Position.Y);
			int lineHeight;
			// The line height is measured from sample text in the editor font. The popup goes one
			// line below the caret.
			using (Font font = new Font(codeEditor.FontName, codeEditor.FontSize))
				lineHeight = System.Windows.Forms.TextRenderer.MeasureText("Xy", font).Height;
			Point iPoint = codeEditor.PointToScreen(codeEditor.PixelFromChar(codeEditor.Caret.Position));
			iPoint.Y += lineHeight;
			//Ensuring form is not moved too right
			if (iPoint.X + iForm.Width > Screen.PrimaryScreen.Bounds.Right)
				iPoint.X -= iForm.Width;
			// The popup flips left of the caret at the primary screen's right edge, and above the
			// caret's line at the bottom edge, where the extra lineHeight clears the line itself.
			if (iPoint.Y + iForm.Height > Screen.PrimaryScreen.Bounds.Bottom)
				iPoint.Y -= iForm.Height + lineHeight;

			if (showNewForm)
			{
				popupHelper.ShowPopup(ASPhere.Utils.Utils.FindMainForm(), iForm, iPoint);
			}
			else
			{
				iForm.Location = iPoint;
			}
		}

		/// <summary>
		/// Stores a user-resized size for later popups. Setting iForm to null lets editor key
		/// presses open a list again.
		/// </summary>
		void iForm_Closed(object sender, EventArgs e)
		{
			if (iForm.SizeChanged)
			{
				defaultSize = iForm.Size;
				XmlSettings.Instance.SetObjectValue("IntelliFormSize", defaultSize);
			}
			iForm = null;
		}

		#region Add ISenseItems Methods

		private delegate bool ContainsAttribute(string name);
		/// <summary>
		/// Returns false only when the node's path has no reference element. A true result can
		/// still leave the list empty, and TryShowISense then shows nothing.
		/// </summary>
		private bool AddAttributeISenseItems(List<IntelliItem> items, XmlNode targetNode, PositionInsideNode positionInNode)
		{
			XmlAttribute partNode = (XmlAttribute)positionInNode.AdditionalInfo;

			System.Xml.XmlElement templateElement = ReferenceDocumentManager.Instance.GetReferenceElement(((XmlAttributeNode)targetNode).GetPath());
			if (templateElement == null)
				return false;

			// Values are offered only with the caret at the end of the value. The "options"
			// attribute holds choices separated by '|'. An empty value lists every choice, and
			// otherwise only choices with the typed value as prefix are kept, compared
			// case-sensitively.
			if (positionInNode.Type == PositionInsideNodeType.AttributeValue && positionInNode.Position == partNode.Value.Length)
			{
				System.Xml.XmlElement attributeRef = GetAttributeElem(templateElement, partNode.Name);
				if (attributeRef != null)
				{
					string[] options = attributeRef.GetAttribute("options").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
					foreach (string option in options)
					{
						if (partNode.Value.Length == 0 || option.StartsWith(partNode.Value))
							items.Add(new IntelliItem(option, "", ItemType.AttributeValue));
					}
				}
			}
			else
			{
				if (positionInNode.Type == PositionInsideNodeType.AttributeWhiteSpace)
				{
					XmlAttributeNode attrNode = (XmlAttributeNode)targetNode;
					// In the whitespace of a tag, attributes that the node already has are left
					// out unless ShowInsertedAttributes is set.
					items.AddRange(GetAttributes(templateElement, delegate(string str) { return attrNode.GetAttribute(str) != null; }));
				}
			}
			return true;
		}

		private bool AddElementISenseItems(List<IntelliItem> items, XmlNode targetNode, PositionInsideNode positionInNode)
		{
			XmlElement element = (XmlElement)targetNode;
			// Works only with the caret at the end of the typed name. The list comes from the
			// parent's reference element, filtered by the name as prefix.
			if (positionInNode.Position == element.Name.Length)
			{
				string parentPath = targetNode.Parent is XmlElement ? ((XmlElement)targetNode.Parent).GetPath() : "";
				System.Xml.XmlElement templateElement = ReferenceDocumentManager.Instance.GetReferenceElement(parentPath);
				if (templateElement == null)
					return false;

				items.AddRange(GetElements(element, templateElement, element.Name));
				// Drops names no longer than what was typed. For typed "ab", "abc" stays but "ab"
				// itself goes, since it has nothing left to complete.
				for (int i = items.Count - 1; i >= 0; i--)
				{
					if (items[i].Name.Length <= element.Name.Length)
						items.RemoveAt(i);
				}
			}
			return true;
		}

		private bool AddWhiteSpaceISenseItems(List<IntelliItem> items, XmlNode targetNode, PositionInsideNode positionInNode, char typedChar)
		{
			string parentPath = targetNode.Parent is XmlElement ? ((XmlElement)targetNode.Parent).GetPath() : "";
			System.Xml.XmlElement templateElement = ReferenceDocumentManager.Instance.GetReferenceElement(parentPath);

			XmlTextNode textNode = (XmlTextNode)targetNode;
			// Searches back from the character before the caret for the nearest '<' and '>'.
			// Math.Max keeps the start index valid when the caret is at offset 0.
			int closestStartTagPosition = textNode.Content.LastIndexOf('<', Math.Max(0, positionInNode.Position - 1));
			int closestEndTagPosition = textNode.Content.LastIndexOf('>', Math.Max(0, positionInNode.Position - 1));

			ParsedElement lastClosedElement = null;
			// The caret is inside an unfinished tag that follows a complete one. That earlier tag
			// is parsed, so its closing tag can be offered.
			if (closestStartTagPosition > closestEndTagPosition && closestEndTagPosition > 0)
			{
				int prevClosestStart = textNode.Content.LastIndexOf('<', closestEndTagPosition);
				if (prevClosestStart > 0)
				{
					string parentNodeContent = textNode.Content.Substring(prevClosestStart, closestEndTagPosition - prevClosestStart);
					lastClosedElement = ParseNodeContent(parentNodeContent);
				}
			}
			// No '<' before the caret: the list of allowed child elements is offered only on a
			// forced lookup, a whitespace or '<'.
			if (closestStartTagPosition < 0)
			{
				if (typedChar == '\0' || typedChar == '<')
				{
					if (templateElement != null)
					{
						items.AddRange(GetElements(targetNode.Parent, templateElement, ""));
					}
					else
						return false;
				}
				else
					return false;
			}
			else
			{
				// '<' after the last '>' means the caret is inside an unfinished tag.
				if (closestEndTagPosition < closestStartTagPosition)
				{
					if (templateElement == null)
					{
						if (lastClosedElement != null && !string.IsNullOrEmpty(lastClosedElement.Name))
						{
							items.Add(new IntelliItem(string.Format("</{0}>", lastClosedElement.Name), "", ItemType.ElementClosingTag));
						}
						else
							return false;
					}
					else
					{
						// The tag text runs from the '<' to the end of the node content, text
						// after the caret included. Comments and processing instructions get no
						// list.
						string nodeContent = textNode.Content.Substring(closestStartTagPosition);
						if (nodeContent.StartsWith("<!") || nodeContent.StartsWith("<?"))
							return false;

						ParsedElement parsedElement = ParseNodeContent(nodeContent);
						// With only '<' typed, the list offers the closing tag of the previous tag
						// if there is one. Otherwise it offers child elements, but only when the
						// caret is right after the '<'.
						if (string.IsNullOrEmpty(parsedElement.Name))
						{
							if (lastClosedElement != null && !string.IsNullOrEmpty(lastClosedElement.Name))
							{
								items.Add(new IntelliItem(string.Format("</{0}>", lastClosedElement.Name), "", ItemType.ElementClosingTag));
							}
							else
								if (positionInNode.Position == (closestStartTagPosition + 1))
								items.AddRange(GetElements(targetNode.Parent, templateElement, ""));
						}
						else
						{
							// With the caret right after the tag name, element names are offered,
							// filtered by that name. Anywhere later in the tag, the attributes of
							// that element are offered, minus those already written in the tag.
							if (positionInNode.Position == (closestStartTagPosition + parsedElement.Name.Length + 1))
								items.AddRange(GetElements(targetNode.Parent, templateElement, parsedElement.Name));
							else
							{
								// Reference paths for child elements are built by joining names
								// with a backslash.
								parentPath = parentPath + "\\" + parsedElement.Name;

								templateElement = ReferenceDocumentManager.Instance.GetReferenceElement(parentPath);
								if (templateElement == null)
									return false;

								items.AddRange(GetAttributes(templateElement, parsedElement.ContainsAttribute));
							}
						}
					}
				}
				else
				{
					//Insert new tag
					string endNodeContent = textNode.Content.Substring(closestStartTagPosition, closestEndTagPosition - closestStartTagPosition);
					// After a complete tag, its closing tag is offered, except after comments,
					// processing instructions and self-closing tags ending in "/".
					if (endNodeContent.StartsWith("<!") || endNodeContent.StartsWith("<?") || endNodeContent.EndsWith("/"))
						return false;
					else
					{
						ParsedElement parsedElement = ParseNodeContent(endNodeContent);
						if (string.IsNullOrEmpty(parsedElement.Name))
							return false;
						else
						{
							items.Add(new IntelliItem(string.Format("</{0}>", parsedElement.Name), "", ItemType.ElementClosingTag));
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Plain XML counterpart of AddWhiteSpaceISenseItems, with no reference document. After a
		/// complete tag it offers that tag's closing tag. Elsewhere it offers the closing tag of
		/// the last complete tag if one was parsed, or else, on a forced lookup or '&lt;', the
		/// comment, CDATA and processing-instruction templates.
		/// </summary>
		private bool AddWhiteSpaceXmlISenseItems(List<IntelliItem> items, XmlNode targetNode, PositionInsideNode positionInNode, char typedChar)
		{
			XmlTextNode textNode = (XmlTextNode)targetNode;
			int closestStartTagPosition = textNode.Content.LastIndexOf('<', Math.Max(0, positionInNode.Position-1));
			int closestEndTagPosition = textNode.Content.LastIndexOf('>', Math.Max(0, positionInNode.Position-1));

			ParsedElement lastClosedElement = null;
			if (closestStartTagPosition > closestEndTagPosition && closestEndTagPosition > 0)
			{
				int prevClosestStart = textNode.Content.LastIndexOf('<', closestEndTagPosition);
				if (prevClosestStart > 0)
				{
					string parentNodeContent = textNode.Content.Substring(prevClosestStart, closestEndTagPosition - prevClosestStart);
					lastClosedElement = ParseNodeContent(parentNodeContent);
				}
			}
			if (closestStartTagPosition < 0 || closestEndTagPosition < closestStartTagPosition)
			{
				if (lastClosedElement != null && !string.IsNullOrEmpty(lastClosedElement.Name))
				{
					items.Add(new IntelliItem(string.Format("</{0}>", lastClosedElement.Name), "", ItemType.ElementClosingTag));
				}
				else
					if (typedChar == '\0' || typedChar == '<')
					{
						items.Add(new IntelliItem("<!--  -->", "Comment", ItemType.Comment));
						items.Add(new IntelliItem("<![CDATA[  ]]>", "CDATA section", ItemType.CDataSection));
						items.Add(new IntelliItem("<?  ?>", "Processing instruction", ItemType.XmlInstruction));
					}
					else
						return false;
			}
			else
			{
				//Insert new tag
				string endNodeContent = textNode.Content.Substring(closestStartTagPosition, closestEndTagPosition - closestStartTagPosition);
				if (endNodeContent.StartsWith("<!") || endNodeContent.StartsWith("<?") || endNodeContent.EndsWith("/"))
					return false;
				else
				{
					ParsedElement parsedElement = ParseNodeContent(endNodeContent);
					if (string.IsNullOrEmpty(parsedElement.Name))
						return false;
					else
					{
						items.Add(new IntelliItem(string.Format("</{0}>", parsedElement.Name), "", ItemType.ElementClosingTag));
					}
				}
			}
			return true;
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Reads a run of letters and digits from position. Only the first character may also be a
		/// symbol other than '&gt;'. Punctuation such as '-' or ':' stops the run, so "my-name"
		/// reads as "my".
		/// </summary>
		private string ReadString(string str, int position)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = position; i < str.Length; i++)
			{
				if (!char.IsLetterOrDigit(str[i]) && !(char.IsSymbol(str[i]) && i == position && str[i] != '>'))
					break;
				sb.Append(str[i]);
			}
			return sb.ToString();
		}

		private int ReadWhitespace(string str, int position)
		{
			int count = 0;
			for (int i = position; i < str.Length; i++)
			{
				if (!char.IsWhiteSpace(str[i]))
					break;
				count++;
			}
			return count;
		}

		/// <summary>
		/// Returns an empty list when the parent or the reference element is null. Entries that are
		/// not "element" nodes are skipped, and name filtering is case-sensitive.
		/// </summary>
		private ICollection<IntelliItem> GetElements(IChildNodesParent parentNode, System.Xml.XmlElement refElem, string filter)
		{
			if (parentNode == null || refElem == null)
				return new List<IntelliItem>();

			List<IntelliItem> newItems = new List<IntelliItem>();

			for (int i = 0; i < refElem.ChildNodes.Count; i++)
			{
				System.Xml.XmlElement element = ReferenceDocumentManager.Instance.GetChildAtIndex(refElem, i, true);
				if (element == null || element.Name != "element")
					continue;
				else
				{
					string name = element.GetAttribute("name");
					if (!(string.IsNullOrEmpty(filter) || name.StartsWith(filter)))
						continue;
					else
					{
						bool nodeContainsElement = false;
						// An element already present under the parent is offered again only when
						// its reference entry has multiple="true".
						foreach (XmlNode child in parentNode)
						{
							if (child is XmlAttributeNode && ((XmlAttributeNode)child).Name == name)
							{
								nodeContainsElement = true;
								break;
							}
						}
						if (!nodeContainsElement || element.GetAttribute("multiple") == "true")
						{
							if (ASPhere.Utils.Utils.CheckVersion(ReferenceDocumentManager.Instance.AspVersion, element.GetAttribute("version")))
							{
								bool elemContainsElements = false;
								bool elemContainsAttributes = false;
								foreach (System.Xml.XmlNode childNode in element.ChildNodes)
								{
									if (childNode.Name == "element")
										elemContainsElements = true;
									else
										if (childNode.Name == "attribute")
											elemContainsAttributes = true;
								}
								// Child "element" entries in the reference select a template with
								// separate open and close tags. Child "attribute" entries select
								// one with a space left for attributes.
								ItemType itemType = ItemType.ElementClosed;
								if (elemContainsElements)
								{
									itemType = elemContainsAttributes ? ItemType.ElementWithAttrib : ItemType.Element;
								}
								else
								{
									itemType = elemContainsAttributes ? ItemType.ElementClosedWithAttrib : ItemType.ElementClosed;
								}
								newItems.Add(new IntelliItem(name, element.GetAttribute("description"), itemType));
							}
						}
					}
				}
			}
			return newItems;
		}

		/// <summary>
		/// Lists the "attribute" entries of the reference element that pass the version check. The
		/// containsAttr callback removes those already present unless showInsertedAttributes is
		/// set.
		/// </summary>
		private ICollection<IntelliItem> GetAttributes(System.Xml.XmlElement refElem, ContainsAttribute containsAttr)
		{
			List<IntelliItem> newItems = new List<IntelliItem>();

			if (showInsertedAttributes)
			{
				foreach (System.Xml.XmlNode node in refElem)
				{
					if (node.Name == "attribute")
					{
						System.Xml.XmlElement attribute = (System.Xml.XmlElement)node;
						string name = attribute.GetAttribute("name");
						if ((showInsertedAttributes || !containsAttr(name)) && ASPhere.Utils.Utils.CheckVersion(ReferenceDocumentManager.Instance.AspVersion, attribute.GetAttribute("version")))
						{
							newItems.Add(new IntelliItem(name, attribute.GetAttribute("description"), ItemType.Attribute));
						}
					}
				}
			}
			else
			{
				foreach (System.Xml.XmlNode node in refElem)
				{
					if (node.Name == "attribute")
					{
						System.Xml.XmlElement attribute = (System.Xml.XmlElement)node;
						string name = attribute.GetAttribute("name");
						if (!containsAttr(name) && ASPhere.Utils.Utils.CheckVersion(ReferenceDocumentManager.Instance.AspVersion, attribute.GetAttribute("version")))
						{
							newItems.Add(new IntelliItem(name, attribute.GetAttribute("description"), ItemType.Attribute));
						}
					}
				}
			}

			return newItems;
		}

		/// <summary>
		/// Returns the first "attribute" entry whose name matches and which passes the version
		/// check, or null when there is none.
		/// </summary>
		private System.Xml.XmlElement GetAttributeElem(System.Xml.XmlElement elem, string attributeName)
		{
			foreach (System.Xml.XmlNode node in elem)
			{
				if (node.Name == "attribute")
				{
					System.Xml.XmlElement attribute = (System.Xml.XmlElement)node;
					if (attribute.GetAttribute("name") == attributeName && ASPhere.Utils.Utils.CheckVersion(ReferenceDocumentManager.Instance.AspVersion, attribute.GetAttribute("version")))
						return attribute;
				}
			}
			return null;
		}

		/// <summary>
		/// Name and attributes read by ParseNodeContent from raw tag text. ContainsAttribute has
		/// the shape of the ContainsAttribute delegate that GetAttributes takes.
		/// </summary>
		private class ParsedElement
		{
			public readonly string Name;
			public readonly ICollection<ParsedAttribute> Attributes;

			public ParsedElement(string name, ICollection<ParsedAttribute> attributes)
			{
				this.Name = name;
				this.Attributes = attributes;
			}

			public bool ContainsAttribute(string name)
			{
				foreach (ParsedAttribute pAttr in Attributes)
				{
					if (pAttr.Name == name)
						return true;
				}
				return false;
			}
		}
		private class ParsedAttribute
		{
			public readonly string Value;
			public readonly string Name;
			public readonly int StartPosition;

			public ParsedAttribute(string name, string value, int position)
			{
				this.Value = value;
				this.Name = name;
				this.StartPosition = position;
			}
		}

		/// <summary>
		/// Parses tag text such as `&lt;item a id="x"&gt;`, reading the name from index 1, after
		/// the '&lt;'. That example gives name "item", attribute a with an empty value and
		/// attribute id with value "x". Parsing stops at the first spot where no whitespace comes
		/// before an attribute, such as the closing '&gt;'.
		/// </summary>
		private ParsedElement ParseNodeContent(string nodeContent)
		{
			List<ParsedAttribute> attributes = new List<ParsedAttribute>();
			//Element name
			string elementName = ReadString(nodeContent, 1);
			if (string.IsNullOrEmpty(elementName))
				return new ParsedElement(elementName, attributes);

			int position = elementName.Length + 1;
			while (position < nodeContent.Length)
			{
				//Entering attributes
				int white = ReadWhitespace(nodeContent, position);
				if (white == 0)
					return new ParsedElement(elementName, attributes);
				else
					position += white;

				//Attribute name
				string attr = ReadString(nodeContent, position);
				if (string.IsNullOrEmpty(attr))
					break;

				position += attr.Length;
				if (position < nodeContent.Length && nodeContent[position] != '=')
				{
					// An attribute not followed by '=' is recorded with an empty value, and its
					// position is the start of its name.
					attributes.Add(new ParsedAttribute(attr, "", position - attr.Length));
					continue;
				}

				position++;
				if (position >= nodeContent.Length)
					break;
				if (nodeContent[position] != '\'' && nodeContent[position] != '\"')
				{
					// '=' followed by something other than a quote also gives an empty value. The
					// recorded position is that of the '='.
					attributes.Add(new ParsedAttribute(attr, "", position - 1));
					continue;
				}

				position++;
				if (position >= nodeContent.Length)
					break;
				StringBuilder attrValue = new StringBuilder();
				int i;
				for (i = position; i < nodeContent.Length; i++)
				{
					// The value runs up to the next occurrence of the opening quote character, so
					// a single quote inside double quotes is kept. An unclosed value runs to the
					// end of the text.
					if (nodeContent[i] == nodeContent[position - 1])
						break;
					attrValue.Append(nodeContent[i]);
				}
				string attrValueString = attrValue.ToString();
				attributes.Add(new ParsedAttribute(attr, attrValueString, position - 1));
				// Past the closing quote, to the whitespace before the next attribute.
				position = position + attrValueString.Length + 1;
			}
			
			return new ParsedElement(elementName, attributes);
		}
		#endregion
	}
}
