/*
 * Hosts a structure viewer (nodesViewer) and a code editor (syntaxBox) for one DocumentFile and
 * keeps the two in step. For an XmlDocumentFile, viewer edits raise the document's Changed event,
 * which rewrites the editor text and pushes an IStackFrame onto undoRedoStack. Text typed in the
 * editor records an editor-caused step instead. Undo and Redo pop a pair of cause stacks to decide
 * whether to replay the editor's own undo buffer or a frame. Caret moves select the matching
 * element in the viewer, and selecting an element moves the caret, with a flag that stops the two
 * from feeding back into each other. Split orientation, view mode and splitter distance are read
 * from and written back to XmlSettings; other document types show the editor alone.
 */
using System;
using System.Collections.Generic;
using FarsiLibrary.Win;
using Alsing.SourceCode;
using System.IO;
using System.Windows.Forms;
using ASPhere.Forms;
using ASPhere.Files.DocumentFiles;
using System.Drawing;
using ASPhere.UndoRedo;
using ASPhere.IntelliSense;
using System.ComponentModel;

namespace ASPhere.Controls
{
	// Provides a tab item for our tabstrip which has a nodesviewer, a codeeditor and 
	// provides a splitview between them.
	public partial class DocumentTabStripItem : FATabStripItem
	{
		/// <summary>
		/// Tab title used when there is no document, or when the document has neither an alias nor
		/// a path.
		/// </summary>
		const string NEW_DOC = "New document";
		#region Private fields
		// Vars
		bool performingUndoRedo = false;
		/// <summary>
		/// True between KeyDown and KeyUp, so caret syncing is skipped while a key is held; KeyUp
		/// then runs it once.
		/// </summary>
		bool keyPressed = false;
		/// <summary>
		/// Starts true so splitter moves made by InitializeComponent and the constructor's restored
		/// settings are not written back to the settings; the constructor clears it, and BeginEdit
		/// sets it again.
		/// </summary>
		bool suppressSplitterSave = true;
		DocumentFile document;
		XmlDocumentFile xmlDocument;
		/// <summary>
		/// Holds frames only for changes made through the viewer. Each CausedByNodesViewer entry in
		/// the cause stacks must match one frame here, or Undo and Redo would replay the wrong
		/// frame.
		/// </summary>
		UndoRedoStack undoRedoStack = new UndoRedoStack();
		/// <summary>
		/// Cause stacks record which side made each step, in order, so one Undo or Redo can span
		/// editor and viewer edits.
		/// </summary>
		Stack<UndoRedoCaused> undoCausedStack = new Stack<UndoRedoCaused>();
		Stack<UndoRedoCaused> redoCausedStack = new Stack<UndoRedoCaused>();
		Orientation splitStyle;
		DocumentTabStripView splitView = DocumentTabStripView.BothView;
		/// <summary>
		/// Set while SetCodeEditorText assigns text, so codeEditorControl_TextChanged does not
		/// record that as a user edit.
		/// </summary>
		bool settingDocumentText = false;
		DocumentChangeParser changeParser;
		IntelliSense.IntelliSense intelliSense;
		/// <summary>
		/// Set between BeginEdit and EndEdit so editor text changes in that span are not recorded.
		/// </summary>
		bool suppressSyntaxBoxChange = false;

		private enum UndoRedoCaused
		{
			CausedByEditor, CausedByNodesViewer
		}
		#endregion

		#region Editor stuff
		/// <summary>
		/// Counts come from the cause stacks, not from the editor. Undo pops without checking, and
		/// Stack.Pop throws on an empty stack, so callers check CanUndo first; CanRedo plays the
		/// same role for Redo.
		/// </summary>
		public bool CanUndo { get { return undoCausedStack.Count > 0; } }
		public bool CanRedo { get { return redoCausedStack.Count > 0; } }
		#endregion

		#region Properties
		[Browsable(false)]
		public NodesViewer NodesViewer { get { return nodesViewer; } }
		[Browsable(false)]
		public Alsing.Windows.Forms.SyntaxBoxControl CodeEditor { get { return syntaxBox; } }
		[Browsable(false)]
		public DocumentFile Document { get { return document; } }
		
		// The split style of the tab
		public Orientation SplitOrientation
		{
			get { return splitStyle; }
			// Setting a button's Checked raises HorizontalVerticalChanged, which sets this
			// property again with the same value. That nested call changes no Checked state, so it
			// raises no further event and the recursion ends. Each set also persists the value.
			set
			{
				splitStyle = value;
				splitContainer1.Orientation = splitStyle;

				toolStripButtonHorizontal.Checked = (splitStyle == Orientation.Horizontal);
				toolStripButtonVertical.Checked = (splitStyle == Orientation.Vertical);

				XmlSettings.Instance.SetObjectValue("SplitOrientation", value);
			}
		}

		// Gets/Sets the view property
		public DocumentTabStripView SplitView
		{
			get { return splitView; }
			// Toggling the buttons here re-enters ViewStyleChanged, which ignores unchecked
			// buttons and re-sets the same view for the checked one.
			set
			{
				splitView = value;
				switch (splitView)
				{
					case DocumentTabStripView.BothView:
						splitContainer1.Panel1Collapsed = false;
						splitContainer1.Panel2Collapsed = false;
						toolStripButtonSplitView.Checked = true;
						toolStripButtonCode.Checked = false;
						toolStripButtonDesign.Checked = false;
						break;

					case DocumentTabStripView.CodeEditorView:
						// Mono's SplitContainer doesn't open the other panel as .NET's does.
						splitContainer1.Panel2Collapsed = false;
						splitContainer1.Panel1Collapsed = true;
						toolStripButtonCode.Checked = true;
						toolStripButtonDesign.Checked = false;
						toolStripButtonSplitView.Checked = false;
						break;

					case DocumentTabStripView.DesignView:
						splitContainer1.Panel1Collapsed = false;
						splitContainer1.Panel2Collapsed = true;
						toolStripButtonDesign.Checked = true;
						toolStripButtonCode.Checked = false;
						toolStripButtonSplitView.Checked = false;
						break;
				}

				// Orientation can only be chosen while both panels are shown.
				toolStripButtonHorizontal.Enabled = toolStripButtonVertical.Enabled = toolStripButtonSplitView.Checked;

				XmlSettings.Instance.SetObjectValue("SplitView", value);
			}
		}
		#endregion

		#region Events
		public event EventHandler UndoRedoChanged;
		protected virtual void OnUndoRedoChanged(EventArgs e)
		{
			if (UndoRedoChanged != null) { UndoRedoChanged(this, e); }
		}

		public event EventHandler EditorSelectionChange;
		/// <summary>
		/// Converts the caret to a character offset and looks up the element there. oldCharIndex
		/// starts at -1, so the first call always runs. nodeSelectionCausedByEditor is held true
		/// during the selection so nodesViewer_NodeSelectedChanged does not move the caret back.
		/// </summary>
		protected virtual void OnEditorSelectionChange(EventArgs e)
		{
			if (xmlDocument != null)
			{
				int offsetPos = syntaxBox.Document.PointToIntPos(syntaxBox.Caret.Position);
				// Only update selected node in outputview if the char index has moved
				// compared to last caret move
				if (oldCharIndex != offsetPos)
				{
					oldCharIndex = offsetPos;
					
					ElementInfo nodeAtPos = xmlDocument.FindElementByPosition(offsetPos);
					nodeSelectionCausedByEditor = true;
					if (nodeAtPos == null)
					{
						nodesViewer.DeselectNode();
					}
					else if (nodesViewer.SelectedElement != nodeAtPos)
					{
						nodesViewer.SelectNode(nodeAtPos);
					}
					nodeSelectionCausedByEditor = false;
				}
			}
			if (EditorSelectionChange != null) { EditorSelectionChange(this, e); }
		}
		#endregion

		#region Construction
		// Default
		public DocumentTabStripItem()
		{
			// Settings are applied only after InitializeComponent has created the controls.
			InitializeComponent();
			
			nodesViewer.BackColor = (Color)XmlSettings.Instance.GetObjectValue("ViusalEditorBackColor", typeof(Color));
			SplitOrientation = (Orientation)XmlSettings.Instance.GetObjectValue("SplitOrientation", typeof(Orientation));
			SplitView = (DocumentTabStripView)XmlSettings.Instance.GetObjectValue("SplitView", typeof(DocumentTabStripView));
			splitContainer1.SplitterDistance = XmlSettings.Instance.GetIntValue("DocumentSplitterDistance");
			XmlSettings.Instance.SettingsSaving += Settings_SettingsSaving;

			// Cleared only after the saved splitter distance is restored, so restoring it is not
			// saved again.
			suppressSplitterSave = false;

			SetTitle();
		}

		// Provide a document
		public DocumentTabStripItem(DocumentFile document)
			: this()
		{
			// The chained default constructor has already applied the settings before the document
			// is attached.
			this.document = document;
			// Set the title of the tab
			SetTitle();

			// If it's a xmldocument, create all the other references
			if (document is XmlDocumentFile)
			{
				xmlDocument = (XmlDocumentFile)document;
				nodesViewer.Document = xmlDocument;

				// Changeparser will take care of parsing code/document when
				// the text changes and update relevant objects.
				changeParser = new DocumentChangeParser(syntaxDocument1, xmlDocument.OutputDocument);

				// IntelliSense shows context menu on keypress
				intelliSense = new IntelliSense.IntelliSense(syntaxBox, xmlDocument, changeParser);
				intelliSense.Enabled = XmlSettings.Instance.GetBoolValue("UseIntelliSense");

				// Pass itemchanges on to the xmlDocument
				xmlDocument.ChangeParser = changeParser;
			}
			else
			{
				// Without an XML document the editor is moved directly onto the tab, and the split
				// container and view toolbar are hidden. changeParser and intelliSense stay null,
				// which the null checks in other handlers rely on.
				syntaxBox.Parent = this;
				splitContainer1.Visible = false;
				toolStripView.Visible = false;
			}

			// Connect Save/SaveAs events with our renderer
			document.Changed += document_DocumentChanged;
			document.DocumentPathChanged += document_DocumentPathChanged;
			document.DocumentFileSaving += document_DocumentFileSaving;
			document.DocumentFileSaved += document_DocumentFileSaved;
			document.DocumentLoaded += document_DocumentLoaded;

			// Show the code
			SetCodeEditorText();
			// Clears every history after the first load, so opening a document cannot be undone.
			syntaxBox.Document.UndoBuffer.Clear();
			undoCausedStack.Clear();
			redoCausedStack.Clear();
			undoRedoStack.ClearUndoRedo();
		}
		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// The settings singleton's event holds a delegate to this item, so the handler is
				// removed here. The tab owns the document and disposes it with itself.
				XmlSettings.Instance.SettingsSaving -= Settings_SettingsSaving;
				// Dispose of document
				if (document != null) { document.Dispose(); document = null; }
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Must be paired with EndEdit. EndEdit clears both flags, restores the saved splitter
		/// distance, resumes layout and resumes the parser.
		/// </summary>
		public void BeginEdit()
		{
			suppressSplitterSave = true;
			suppressSyntaxBoxChange = true;
			nodesViewer.SuspendLayout();
			if (changeParser != null) { changeParser.Suspend(); }
		}

		public void EndEdit()
		{
			suppressSplitterSave = false;
			suppressSyntaxBoxChange = false;
			splitContainer1.SplitterDistance = XmlSettings.Instance.GetIntValue("DocumentSplitterDistance");
			nodesViewer.ResumeLayout();
			nodesViewer.PerformLayout();
			if (changeParser != null) { changeParser.Resume(); }
		}
		#endregion

		#region Eventhandling
		/// <summary>
		/// Runs when settings are saved, re-reading the full-path title option, the viewer colour
		/// and the IntelliSense switch.
		/// </summary>
		private void Settings_SettingsSaving(object sender, EventArgs e)
		{
			SetTitle();
			nodesViewer.BackColor = (Color)XmlSettings.Instance.GetObjectValue("ViusalEditorBackColor", typeof(Color));
			if (intelliSense != null)
			{
				intelliSense.Enabled = XmlSettings.Instance.GetBoolValue("UseIntelliSense");
			}
		}
		// Saving events
		private void document_DocumentFileSaving(object sender, DocumentFileSavingEventArgs e)
		{
			// The editor's text, not document.Text, is what gets written, so unparsed edits are
			// saved too.
			e.TextToSave = syntaxBox.Document.Text;
		}
		private void document_DocumentFileSaved(object sender, EventArgs e)
		{
			// Save the changed mark
			syntaxBox.Document.SaveRevisionMark();
		}
		private void document_DocumentLoaded(object sender, EventArgs e)
		{
			// A reloaded text is not undoable either: its histories start empty again, and the
			// change parser takes the empty history as its baseline.
			if (changeParser != null) { changeParser.Suspend(); }
			syntaxBox.Document.UndoBuffer.Clear();
			syntaxBox.Document.UndoStep = 0;
			if (changeParser != null) { changeParser.Resume(); }
			undoCausedStack.Clear();
			redoCausedStack.Clear();
			undoRedoStack.ClearUndoRedo();
			OnUndoRedoChanged(EventArgs.Empty);
		}
		private void document_DocumentPathChanged(object sender, EventArgs e)
		{
			// Change the title according to new path
			SetTitle();
		}

		// User makes change to the document
		private void document_DocumentChanged(object sender, Changeable.ChangeEventArgs e)
		{
			// Changes made by this item's own Undo or Redo already have frames. Changes the parser
			// makes from editor text are already recorded as editor steps. Both are ignored.
			if (performingUndoRedo || (changeParser != null && changeParser.Parsing)) { return; }

			// The editor text is refreshed for every other change, even when no frame is built
			// below and the change cannot be undone from the stack.
			SetCodeEditorText();

			// Create code undoredo
			IStackFrame stackFrame = null;

			if (e is Changeable.AttributeChangeEventArgs)
			{
				// Attribute change
				Changeable.AttributeChangeEventArgs attrChange = (Changeable.AttributeChangeEventArgs)e;
				stackFrame = new AttributeChangedStackFrame(attrChange.Attribute, attrChange.OldValue, attrChange.Attribute.Value);
			}
			else if (e is Changeable.AttributeInsertedChangedEventArgs)
			{
				// Attribute inserted change
				Changeable.AttributeInsertedChangedEventArgs attrChange = (Changeable.AttributeInsertedChangedEventArgs)e;
				stackFrame = new AttributeInsertedStackFrame(attrChange.Attribute);
			}
			else if (e is Changeable.ElementMovedEventArgs)
			{
				// Node moved
				Changeable.ElementMovedEventArgs nodeMoved = (Changeable.ElementMovedEventArgs)e;
				stackFrame = new NodeMovedStackFrame(nodeMoved.Element, xmlDocument, nodeMoved.OldParent, nodeMoved.NewParent, nodeMoved.OldPosition, nodeMoved.NewPosition);
			}
			else
			{
				// Check for element added/removed
				var items = e.GetChangedItems<ElementInfo>();
				if (items != null)
				{
					// New element added
					if (items.AddedItems != null && items.AddedItems.Count > 0)
					{
						foreach (ElementInfo elem in items.AddedItems)
						{
							// The index is the parent's current child count, for example 3 for a
							// parent with three children, or 0 when there is no parent.
							stackFrame = new NodeAddedStackFrame(elem, xmlDocument, elem.Parent == null ? 0 : elem.Parent.Children.Count);
							break;
						}
					}
					// Element removed
					if (items.RemovedItems != null && items.RemovedItems.Count > 0 && !xmlDocument.MovingNode)
					{
						foreach (ElementInfo elem in items.RemovedItems)
						{
							stackFrame = new NodeDeletedStackFrame(elem, xmlDocument, xmlDocument.RemovedElementIndex);
							break;
						}
					}
				}
			}

			if (stackFrame != null)
			{
				undoRedoStack.NewUndoAction(stackFrame);
				AddNewUndo(UndoRedoCaused.CausedByNodesViewer);
				OnUndoRedoChanged(EventArgs.Empty);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Saves the editor's undo entries and UndoStep, replaces the text with the document's
		/// text, then appends the saved entries back and restores UndoStep. This keeps
		/// editor-caused undo steps after a viewer-driven rewrite. The parser is suspended so it
		/// does not re-parse text that came from the document itself.
		/// </summary>
		private void SetCodeEditorText()
		{
			if (changeParser != null) { changeParser.Suspend(); }
			UndoBuffer buffer = new UndoBuffer();
			int undoStep = syntaxBox.Document.UndoStep;
			buffer.AddRange(syntaxBox.Document.UndoBuffer);
			settingDocumentText = true;
			syntaxBox.Document.Text = this.Document.Text;
			syntaxBox.Document.UndoBuffer.AddRange(buffer);
			syntaxBox.Document.UndoStep = undoStep;
			settingDocumentText = false;
			if (changeParser != null) { changeParser.Resume(); }
		}
		#region Editor undo redo
		/// <summary>
		/// Moves the cause to the redo stack. performingUndoRedo blocks document_DocumentChanged
		/// and codeEditorControl_TextChanged from recording the replay. A viewer frame's bound
		/// element, or an attribute's parent element, is selected before the editor text is
		/// refreshed.
		/// </summary>
		public void Undo()
		{
			performingUndoRedo = true;
			UndoRedoCaused causedBy = undoCausedStack.Pop();
			redoCausedStack.Push(causedBy);
			if (causedBy == UndoRedoCaused.CausedByEditor)
			{
				syntaxBox.Undo();
			}
			else
			{
				IStackFrame stackFrame = undoRedoStack.Undo();
				stackFrame.Execute();
				if (stackFrame.BoundObject is ElementInfo)
				{
					nodesViewer.SelectNode((ElementInfo)stackFrame.BoundObject);
				}
				else if (stackFrame.BoundObject is AttributeInfo)
				{
					nodesViewer.SelectNode(((AttributeInfo)stackFrame.BoundObject).Parent);
				}
				SetCodeEditorText();
			}
			OnUndoRedoChanged(EventArgs.Empty);
			performingUndoRedo = false;
		}
		/// <summary>
		/// Mirrors Undo, but does not select a node after replaying a viewer frame.
		/// </summary>
		public void Redo()
		{
			performingUndoRedo = true;
			UndoRedoCaused causedBy = redoCausedStack.Pop();
			undoCausedStack.Push(causedBy);
			if (causedBy == UndoRedoCaused.CausedByEditor)
			{
				syntaxBox.Redo();
			}
			else
			{
				IStackFrame stackFrame = undoRedoStack.Redo();
				stackFrame.Execute();
				SetCodeEditorText();
			}
			OnUndoRedoChanged(EventArgs.Empty);
			performingUndoRedo = false;
		}
		/// <summary>
		/// Any new step discards the redo history.
		/// </summary>
		private void AddNewUndo(UndoRedoCaused urc)
		{
			undoCausedStack.Push(urc);
			redoCausedStack.Clear();
		}
		#endregion

		/// <summary>
		/// Order of precedence: no document, then alias, then path (also stored in Tag for the
		/// tooltip), then NEW_DOC. With ShowFullPathInTab off, a path ending in web.config shows as
		/// web.config.
		/// </summary>
		public void SetTitle()
		{
			// Reset the tag, will be set in if-clauses below
			Tag = null;

			if (document == null)
			{
				Title = NEW_DOC;
			}
			else if (!string.IsNullOrEmpty(document.Alias))
			{
				Title = document.Alias;
			}
			else if (!string.IsNullOrEmpty(document.Path))
			{
				// Set the tooltip
				Tag = document.Path;
				// Set the title
				Title = XmlSettings.Instance.GetBoolValue("ShowFullPathInTab") ? document.Path : Path.GetFileName(document.Path);
			}
			else { Title = NEW_DOC; }
		}

		#region nodesViewer control events
		private void nodesViewer_DragEnter(object sender, DragEventArgs e)
		{
			// Only text drops are accepted, and only when a document is loaded.
			if (e.Data.GetDataPresent(DataFormats.Text) && document != null) { e.Effect = DragDropEffects.Copy; }
			else { e.Effect = DragDropEffects.None; }
		}
		// Create element on drop
		private void nodesViewer_DragDrop(object sender, DragEventArgs e)
		{
			// Drops onto other document types are accepted but create nothing. For example, "<a/>"
			// followed by NewLine and "desc" calls CreateElement("<a/>", "desc"); data that is
			// only NewLine splits into no parts and creates nothing.
			if (document is ConfigDocumentFile)
			{
				string data = (string)e.Data.GetData(DataFormats.StringFormat);
				// Since the codesnippets can contain text itself, it also carries the description
				// seperated by newline
				if (data.Contains(Environment.NewLine))
				{
					// Empty entries are dropped. text[0] is the element and text[1] its
					// description; a drop with one non-empty part has the element alone.
					string[] text = data.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
					if (text.Length > 1)
						((ConfigDocumentFile)document).CreateElement(text[0], text[1]);
					else if (text.Length == 1)
						((ConfigDocumentFile)document).CreateElement(text[0]);
				}
				else
				{
					((ConfigDocumentFile)document).CreateElement(data);
				}
			}
		}
		private void nodesViewer_NodeSelectedChanged(object sender, EventArgs e)
		{
			// Skipped when the editor caused the selection. Otherwise the caret jumps to the
			// element's absolute offset in the output document and is scrolled into view.
			if (nodesViewer.SelectedElement != null && xmlDocument != null && !nodeSelectionCausedByEditor)
			{
				int absolutePosition = xmlDocument.OutputDocument.FindNodeAbsolutePosition(nodesViewer.SelectedElement.OutputElement);
				syntaxBox.Caret.SetPos(syntaxBox.Document.IntPosToPoint(absolutePosition));
				syntaxBox.ScrollIntoView();
				syntaxBox.Refresh();
			}
		}
		#endregion

		#region codeEditor control events
		/// <summary>
		/// State shared by the editor and viewer sync; see OnEditorSelectionChange.
		/// </summary>
		bool nodeSelectionCausedByEditor = false;
		int oldCharIndex = -1;
		private void codeEditorControl_SelectionChange(object sender, EventArgs e)
		{
			// Selection changes during a keystroke are deferred to KeyUp.
			if (!keyPressed) { OnEditorSelectionChange(EventArgs.Empty); }
		}
		private void codeEditorControl_KeyDown(object sender, KeyEventArgs e)
		{
			keyPressed = true;
			// When the formatter replaces tabs, Tab inserts its NodeIndent instead and moves the
			// caret past it. For example, a four-space indent at column 2 leaves the caret at
			// column 6.
			if (e.KeyCode == Keys.Tab && (xmlDocument != null && xmlDocument.Formatter != null && xmlDocument.Formatter.ReplaceTabs))
			{
				e.Handled = true;
				syntaxBox.SuspendLayout();
				syntaxBox.Document.InsertText(xmlDocument.Formatter.NodeIndent, syntaxBox.Caret.Position.X, syntaxBox.Caret.Position.Y, true);
				syntaxBox.Caret.Position.X += xmlDocument.Formatter.NodeIndent.Length;
				syntaxBox.ResumeLayout();
			}
			else if (!syntaxBox.Selection.IsValid && e.Shift && e.KeyCode == Keys.Delete)
			{
				// Shift+DEL will with alsing syntaxbox remove the selected row
				syntaxBox.RemoveCurrentRow();
			}
		}
		private void codeEditorControl_KeyUp(object sender, KeyEventArgs e)
		{
			keyPressed = false;
			OnEditorSelectionChange(EventArgs.Empty);
		}
		private void codeEditorControl_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Auto insert ending bracket
			if (e.KeyChar == '<' && XmlSettings.Instance.GetBoolValue("AutoInsertEndingBracket"))
			{
				bool insertBracket = false;
				for (int i = syntaxBox.Caret.Position.X; i < syntaxBox.Document.Lines[syntaxBox.Caret.Position.Y].Length; i++)
				{
					char ch = syntaxBox.Document.Lines[syntaxBox.Caret.Position.Y][i];
					if (ch == '<') { break; }
					else if (ch == '>') { insertBracket = true; break; }
				}
				if (!insertBracket)
				{
					syntaxBox.Document.InsertText(">", syntaxBox.Caret.Position.X, syntaxBox.Caret.Position.Y, true);
					syntaxBox.Document.UndoStep++;
				}
			}
		}
		private void codeEditorControl_TextChanged(object sender, EventArgs e)
		{
			// Ignores programmatic, replayed and suspended changes. Each remaining change records
			// one editor step, and marks the document unsaved only if the text now differs from
			// document.Text.
			if (settingDocumentText || performingUndoRedo || suppressSyntaxBoxChange || (changeParser != null && changeParser.Suspended)) { return; }

            if (document != null && document.Text != syntaxBox.Document.Text) { document.IsSaved = false; }
			AddNewUndo(UndoRedoCaused.CausedByEditor);
			OnUndoRedoChanged(EventArgs.Empty);
		}
		#endregion

		#region toolsMenu events
		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Persists the new distance unless a constructor run or BeginEdit is in progress.
			if (!suppressSplitterSave) { XmlSettings.Instance.SetIntValue("DocumentSplitterDistance", splitContainer1.SplitterDistance); }
		}
		#endregion

		#region View style events
		private void ViewStyleChanged(object sender, EventArgs e)
		{

			// Only the button that became checked acts. The buttons that SplitView unchecks
			// re-enter here and return.
			if (!((ToolStripButton)sender).Checked) { return; }
			if (sender == toolStripButtonCode)
			{
				SplitView = DocumentTabStripView.CodeEditorView;
			}
			else if (sender == toolStripButtonDesign)
			{
				SplitView = DocumentTabStripView.DesignView;
			}
			else if (sender == toolStripButtonSplitView)
			{
				SplitView = DocumentTabStripView.BothView;
			}
		}
		private void HorizontalVerticalChanged(object sender, EventArgs e)
		{
			// Any checked sender other than the horizontal button selects vertical.
			if (!((ToolStripButton)sender).Checked) { return; }
			if (sender == toolStripButtonHorizontal)
			{
				SplitOrientation = Orientation.Horizontal;
			}
			else
			{
				SplitOrientation = Orientation.Vertical;
			}
		}
		#endregion

		#region Contextmenu events
		private void cutContextMenu_Click(object sender, EventArgs e) { syntaxBox.Cut(); }
		private void copyContextMenu_Click(object sender, EventArgs e) { syntaxBox.Copy(); }
		private void pasteContextMenu_Click(object sender, EventArgs e) { syntaxBox.Paste(); }
		private void selectAllContextMenu_Click(object sender, EventArgs e) { syntaxBox.SelectAll(); }
		private void reformatContextMenu_Click(object sender, EventArgs e)
		{
			// Reached only with an XML document, because the Opening handler hides this item
			// otherwise. The editor text is re-read after reformatting.
			xmlDocument.Reformat();
			SetCodeEditorText();
		}
		private void editorCMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Enabled states are recomputed each time the menu opens. Cut follows CanCopy, just as
			// Copy does.
			copyContextMenu.Enabled = syntaxBox.CanCopy;
			cutContextMenu.Enabled = syntaxBox.CanCopy;
			pasteContextMenu.Enabled = syntaxBox.CanPaste;
			selectAllContextMenu.Enabled = syntaxBox.Document.Text.Length > 0;
			toolStripMenuItem2.Visible = xmlDocument != null;
			reformatContextMenu.Visible = xmlDocument != null;
		}
		#endregion
		#endregion

		#region Private Methods
		private void syntaxBox_DragDrop(object sender, DragEventArgs e)
		{
			// Editor drops reuse the viewer's element creation. The effect is then cleared, so the
			// editor does not also insert the dropped text.
			nodesViewer_DragDrop(sender, e);
			e.Effect = DragDropEffects.None;
		}
		private void syntaxBox_DragEnter(object sender, DragEventArgs e)
		{
			nodesViewer_DragEnter(sender, e);
		}
		#endregion
	}

	// Defines the splitview between nodesViewer and codeEditor in the document tab
	public enum DocumentTabStripView
	{
		/// <summary>
		/// BothView is the enum's default value and the initial value of splitView.
		/// </summary>
		BothView, CodeEditorView, DesignView
	}
}
