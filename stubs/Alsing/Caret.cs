// Stand-in for Alsing SyntaxBox (Alsing.Windows.Forms caret and selection): a small working replacement written for the program; not the original.
using System;
using Alsing.SourceCode;

namespace Alsing.Windows.Forms
{
	/// <summary>
	/// The caret of a SyntaxBoxControl. Position is the caret's own point: setting its X or Y
	/// moves the caret there.
	/// </summary>
	public class Caret
	{
		private SyntaxBoxControl owner;
		private TextPoint position = new TextPoint();

		internal Caret(SyntaxBoxControl owner)
		{
			this.owner = owner;
			position.Change += new EventHandler(position_Change);
		}

		public TextPoint Position
		{
			get
			{
				TextPoint point = owner.Document.IntPosToPoint(owner.CaretOffset);
				position.Set(point.X, point.Y);
				return position;
			}
		}

		public void SetPos(TextPoint point)
		{
			owner.MoveCaret(owner.Document.PointToIntPos(point), false);
		}

		/// <summary>
		/// Moves one character left; a line break counts as one character. With select the
		/// selection is extended from where it is anchored.
		/// </summary>
		public void MoveLeft(bool select)
		{
			string text = owner.Document.Text;
			int pos = owner.CaretOffset;
			if (pos > 1 && text[pos - 1] == '\n' && text[pos - 2] == '\r')
				pos -= 2;
			else if (pos > 0)
				pos--;
			owner.MoveCaret(pos, select);
		}

		public void MoveRight(bool select)
		{
			string text = owner.Document.Text;
			int pos = owner.CaretOffset;
			if (pos + 1 < text.Length && text[pos] == '\r' && text[pos + 1] == '\n')
				pos += 2;
			else if (pos < text.Length)
				pos++;
			owner.MoveCaret(pos, select);
		}

		private void position_Change(object sender, EventArgs e)
		{
			owner.MoveCaret(owner.Document.PointToIntPos(position), false);
		}
	}

	/// <summary>
	/// The selection of a SyntaxBoxControl: the text between the anchor and the caret.
	/// </summary>
	public class Selection
	{
		private SyntaxBoxControl owner;

		internal Selection(SyntaxBoxControl owner)
		{
			this.owner = owner;
		}

		public bool IsValid
		{
			get { return owner.AnchorOffset != owner.CaretOffset; }
		}

		/// <summary>
		/// Deletes the selected text as one undo step; the caret goes to where it began.
		/// </summary>
		public void DeleteSelection()
		{
			int start = Math.Min(owner.AnchorOffset, owner.CaretOffset),
				end = Math.Max(owner.AnchorOffset, owner.CaretOffset);
			if (start == end)
				return;
			owner.MoveCaret(start, false);
			owner.Document.Delete(start, end - start, true);
		}
	}
}
