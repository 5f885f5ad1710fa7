// Stand-in for Alsing SyntaxBox (Alsing.Windows.Forms.SyntaxBoxControl): a small working replacement written for the program; not the original.
using System;
using System.Drawing;
using System.Windows.Forms;
using Alsing.SourceCode;

namespace Alsing.Windows.Forms
{
	public enum ActiveView
	{
		BottomRight
	}

	public enum BorderStyle
	{
		None
	}

	/// <summary>
	/// A text editor on a multiline TextBox. The SyntaxDocument holds the text; the box shows it.
	/// What the user types, pastes or cuts in the box is found by comparing the box text with the
	/// document text (common start and end) and written to the document as a delete step and an
	/// insert step. Edits made to the document by code are copied into the box the same way.
	/// The key events of the box are raised as this control's events, and the control's
	/// TextChanged is raised once for every change of the document.
	/// </summary>
	public class SyntaxBoxControl : Control
	{
		private EditBox box;
		private SyntaxDocument document;
		private Caret caret;
		private Selection selection;
		// The selection as offsets into the text: the anchor stays, the caret end moves.
		private int anchorOffset;
		private int caretOffset;
		// The box selection as last read or set, and as last reported by SelectionChange.
		private int boxStart;
		private int boxLength;
		private int reportedStart = -1;
		private int reportedLength = -1;
		// Set while code writes into the box, and while a box edit is written to the document.
		private bool updatingBox;
		private bool applyingBoxEdit;
		private string fontName = "Courier New";
		private float fontSize = 10f;
		private bool showLineNumbers = true;

		public event EventHandler SelectionChange;

		public SyntaxBoxControl()
		{
			box = new EditBox(this);
			box.Multiline = true;
			box.AcceptsReturn = true;
			box.AcceptsTab = true;
			box.WordWrap = false;
			box.ScrollBars = ScrollBars.Both;
			box.HideSelection = false;
			box.MaxLength = int.MaxValue;
			box.BorderStyle = System.Windows.Forms.BorderStyle.None;
			box.AllowDrop = true;
			box.Dock = DockStyle.Fill;
			Controls.Add(box);
			// Mono gives a new box a one-line height when it is first shown; lay it out again.
			box.SizeChanged += delegate { if (box.Size != ClientSize) PerformLayout(); };

			caret = new Caret(this);
			selection = new Selection(this);
			Document = new SyntaxDocument();
			ApplyFont();
		}

		#region Document, caret and selection
		public SyntaxDocument Document
		{
			get { return document; }
			set
			{
				if (document != null)
					document.Change -= new EventHandler(document_Change);
				document = value;
				document.Change += new EventHandler(document_Change);
				anchorOffset = caretOffset = 0;
				CopyToBox();
			}
		}

		public Caret Caret
		{
			get { return caret; }
		}

		public Selection Selection
		{
			get { return selection; }
		}

		internal int CaretOffset
		{
			get
			{
				SyncFromBox();
				return caretOffset;
			}
		}

		internal int AnchorOffset
		{
			get
			{
				SyncFromBox();
				return anchorOffset;
			}
		}

		/// <summary>
		/// Puts the caret at an offset; with select the anchor stays, so the selection grows or
		/// shrinks.
		/// </summary>
		internal void MoveCaret(int offset, bool select)
		{
			SyncFromBox();
			caretOffset = Math.Max(0, Math.Min(offset, document.Text.Length));
			if (!select)
				anchorOffset = caretOffset;
			SetBoxSelection();
			ReportSelection();
		}

		private void SetBoxSelection()
		{
			bool wasUpdating = updatingBox;
			updatingBox = true;
			boxStart = Math.Min(anchorOffset, caretOffset);
			boxLength = Math.Abs(caretOffset - anchorOffset);
			box.Select(boxStart, boxLength);
			updatingBox = wasUpdating;
		}

		/// <summary>
		/// Reads a selection the user made in the box. The box gives only start and length, so the
		/// anchor is taken to be the end that stayed where it was. The length is taken from the
		/// selected text, because Mono's TextBox counts line breaks too often in SelectionLength.
		/// </summary>
		private void SyncFromBox()
		{
			if (updatingBox || applyingBoxEdit)
				return;
			int start = box.SelectionStart, length = box.SelectionLength == 0 ? 0 : box.SelectedText.Length;
			if (start == boxStart && length == boxLength)
				return;

			int low = Math.Min(anchorOffset, caretOffset), high = Math.Max(anchorOffset, caretOffset);
			if (length == 0)
				anchorOffset = caretOffset = start;
			else if (start == anchorOffset)
				caretOffset = start + length;
			else if (start + length == anchorOffset)
				caretOffset = start;
			else if (start + length == high && start != low)
			{
				anchorOffset = high;
				caretOffset = start;
			}
			else
			{
				anchorOffset = start;
				caretOffset = start + length;
			}
			boxStart = start;
			boxLength = length;
		}

		private void ReportSelection()
		{
			if (boxStart == reportedStart && boxLength == reportedLength)
				return;
			reportedStart = boxStart;
			reportedLength = boxLength;
			OnSelectionChange(EventArgs.Empty);
		}

		protected virtual void OnSelectionChange(EventArgs e)
		{
			if (SelectionChange != null)
				SelectionChange(this, e);
		}
		#endregion

		#region Keeping box and document in step
		private static void FindChange(string before, string after, out int prefix, out int suffix)
		{
			int max = Math.Min(before.Length, after.Length);
			prefix = 0;
			while (prefix < max && before[prefix] == after[prefix])
				prefix++;
			suffix = 0;
			while (suffix < max - prefix && before[before.Length - 1 - suffix] == after[after.Length - 1 - suffix])
				suffix++;
		}

		/// <summary>
		/// The user changed the box text: the removed part is written to the document as one
		/// delete step, then the added part as one insert step, both at the first changed offset.
		/// </summary>
		private void box_TextChanged()
		{
			if (updatingBox)
				return;
			string before = document.Text, after = box.Text;
			if (before == after)
				return;

			int prefix, suffix;
			FindChange(before, after, out prefix, out suffix);
			// A change that fits in more than one place (typing "<" before "</") is moved back
			// to end at the caret, where the user made it.
			while (prefix > 0 && after.Length - suffix > box.SelectionStart && before[before.Length - suffix - 1] == after[after.Length - suffix - 1])
			{
				prefix--;
				suffix++;
			}
			applyingBoxEdit = true;
			try
			{
				document.Delete(prefix, before.Length - prefix - suffix, true);
				document.Insert(prefix, after.Substring(prefix, after.Length - prefix - suffix), true);
			}
			finally
			{
				applyingBoxEdit = false;
			}
			SyncFromBox();
			ReportSelection();
		}

		/// <summary>
		/// The document changed by code (insert, delete, undo, redo, new text): the box takes the
		/// changed part. The selection stays on the same text; an insert at the caret leaves the
		/// caret before the inserted text.
		/// </summary>
		private void CopyToBox()
		{
			string before = box.Text, after = document.Text;
			if (before == after)
				return;

			int prefix, suffix;
			FindChange(before, after, out prefix, out suffix);
			int changeEnd = before.Length - suffix, delta = after.Length - before.Length;
			anchorOffset = ShiftOffset(anchorOffset, prefix, changeEnd, delta);
			caretOffset = ShiftOffset(caretOffset, prefix, changeEnd, delta);

			updatingBox = true;
			// The whole text is replaced: Mono's TextBox can draw its lines wrongly after a part
			// of mixed line breaks is replaced.
			box.Text = after;
			SetBoxSelection();
			box.ScrollToCaret();
			updatingBox = false;
		}

		private static int ShiftOffset(int offset, int changeStart, int changeEnd, int delta)
		{
			if (offset <= changeStart)
				return offset;
			if (offset >= changeEnd)
				return offset + delta;
			return changeStart;
		}

		private void document_Change(object sender, EventArgs e)
		{
			if (!applyingBoxEdit)
				CopyToBox();
			OnTextChanged(EventArgs.Empty);
		}
		#endregion

		#region Editing
		public void Undo()
		{
			int offset = document.Undo();
			if (offset >= 0)
				MoveCaret(offset, false);
		}

		public void Redo()
		{
			int offset = document.Redo();
			if (offset >= 0)
				MoveCaret(offset, false);
		}

		public void Cut()
		{
			box.Cut();
		}

		public void Copy()
		{
			box.Copy();
		}

		public void Paste()
		{
			box.Paste();
		}

		public void SelectAll()
		{
			box.SelectAll();
			SyncFromBox();
			ReportSelection();
		}

		public bool CanCopy
		{
			get { return selection.IsValid; }
		}

		public bool CanPaste
		{
			get { return Clipboard.ContainsText(); }
		}

		/// <summary>
		/// Deletes the caret's row with its line break (the last row takes the break before it)
		/// as one undo step. The caret goes to where the row began.
		/// </summary>
		public void RemoveCurrentRow()
		{
			int row = document.IntPosToPoint(CaretOffset).Y;
			int start = document.RowStart(row), end = document.Text.Length;
			if (row + 1 < document.RowCount)
				end = document.RowStart(row + 1);
			else if (row > 0)
				start = document.RowEnd(row - 1);
			MoveCaret(start, false);
			document.Delete(start, end - start, true);
		}
		#endregion

		#region View
		public void ScrollIntoView()
		{
			box.ScrollToCaret();
		}

		public void ScrollIntoView(TextPoint point)
		{
			updatingBox = true;
			box.Select(document.PointToIntPos(point), 0);
			box.ScrollToCaret();
			SetBoxSelection();
			updatingBox = false;
		}

		/// <summary>
		/// The top left pixel of a character, in this control's coordinates.
		/// </summary>
		public Point PixelFromChar(TextPoint point)
		{
			Point pixel = box.GetPositionFromCharIndex(document.PointToIntPos(point));
			pixel.Offset(box.Left, box.Top);
			return pixel;
		}

		public string FontName
		{
			get { return fontName; }
			set
			{
				fontName = value;
				ApplyFont();
			}
		}

		public float FontSize
		{
			get { return fontSize; }
			set
			{
				fontSize = value;
				ApplyFont();
			}
		}

		private void ApplyFont()
		{
			box.Font = new Font(fontName, fontSize);
		}

		/// <summary>
		/// Kept; the box shows no line numbers.
		/// </summary>
		public bool ShowLineNumbers
		{
			get { return showLineNumbers; }
			set { showLineNumbers = value; }
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			box.BackColor = BackColor;
			base.OnBackColorChanged(e);
		}

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			box.ContextMenuStrip = ContextMenuStrip;
			base.OnContextMenuStripChanged(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			box.Focus();
		}
		#endregion

		#region Settings kept for the designer (they change nothing here)
		public ActiveView ActiveView { get; set; }
		public TextPoint AutoListPosition { get; set; }
		public string AutoListSelectedText { get; set; }
		public bool AutoListVisible { get; set; }
		public BorderStyle BorderStyle { get; set; }
		public bool CopyAsRTF { get; set; }
		public Color InactiveSelectionBackColor { get; set; }
		public Color InactiveSelectionForeColor { get; set; }
		public int InfoTipCount { get; set; }
		public TextPoint InfoTipPosition { get; set; }
		public int InfoTipSelectedIndex { get; set; }
		public bool InfoTipVisible { get; set; }
		public bool LockCursorUpdate { get; set; }
		public bool ShowGutterMargin { get; set; }
		public bool ShowScopeIndicator { get; set; }
		public bool SmoothScroll { get; set; }
		public int SplitviewH { get; set; }
		public int SplitviewV { get; set; }
		public Color TabGuideColor { get; set; }
		public Color WhitespaceColor { get; set; }
		#endregion

		/// <summary>
		/// The box inside the control. Its key and drag events are raised as the control's own;
		/// its text changes and selection moves are passed to the control.
		/// </summary>
		private class EditBox : TextBox
		{
			private SyntaxBoxControl owner;

			public EditBox(SyntaxBoxControl owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// A handled KeyDown keeps the key from the box. Shift+Delete without a selection is
			/// left to the handlers (the program removes the row there).
			/// </summary>
			protected override void OnKeyDown(KeyEventArgs e)
			{
				owner.OnKeyDown(e);
				if (!e.Handled && e.KeyData == (Keys.Shift | Keys.Delete) && SelectionLength == 0)
					e.Handled = true;
				if (e.Handled)
				{
					e.SuppressKeyPress = true;
					return;
				}
				base.OnKeyDown(e);
			}

			protected override void OnKeyPress(KeyPressEventArgs e)
			{
				owner.OnKeyPress(e);
				if (!e.Handled)
					base.OnKeyPress(e);
			}

			protected override void OnKeyUp(KeyEventArgs e)
			{
				owner.OnKeyUp(e);
				base.OnKeyUp(e);
			}

			/// <summary>
			/// The box's own undo would go around the document's history, so Ctrl+Z and Ctrl+Y
			/// are only offered to the parents (menu shortcuts).
			/// </summary>
			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				if (keyData == (Keys.Control | Keys.Z) || keyData == (Keys.Control | Keys.Y))
				{
					owner.ProcessCmdKey(ref msg, keyData);
					return true;
				}
				return base.ProcessCmdKey(ref msg, keyData);
			}

			protected override void OnTextChanged(EventArgs e)
			{
				base.OnTextChanged(e);
				owner.box_TextChanged();
			}

			protected override void OnDragEnter(DragEventArgs e)
			{
				if (owner.AllowDrop)
					owner.OnDragEnter(e);
			}

			protected override void OnDragDrop(DragEventArgs e)
			{
				if (owner.AllowDrop)
					owner.OnDragDrop(e);
			}

			/// <summary>
			/// After each message (mouse, keys) a moved selection is reported.
			/// </summary>
			protected override void WndProc(ref Message m)
			{
				base.WndProc(ref m);
				if (!owner.updatingBox && !owner.applyingBoxEdit)
				{
					owner.SyncFromBox();
					owner.ReportSelection();
				}
			}
		}
	}
}
