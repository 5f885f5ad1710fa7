// Stand-in for Alsing SyntaxBox (Alsing.SourceCode.SyntaxDocument): a small working replacement written for the program; not the original.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alsing.SourceCode.SyntaxDocumentParsers;

namespace Alsing.SourceCode
{
	/// <summary>
	/// The text of an editor. The text is kept exactly as given (line breaks "\r\n", "\n" or "\r"
	/// are left as they are); rows are split at those breaks. Every edit made through the
	/// document is one undo step holding one UndoBlock, and raises Change, then UndoBufferChanged.
	/// Setting Text loads new text: it clears the undo history and is not itself recorded.
	/// </summary>
	public class SyntaxDocument : Component
	{
		private string text = "";
		private int[] lineStarts;
		private string[] lines;
		private UndoBuffer undoBuffer = new UndoBuffer();
		private int undoStep;
		private int maxUndoBufferSize = 1000;
		private bool modified;
		private bool performingUndoRedo;
		private DefaultParser parser;

		public event EventHandler Change;
		public event EventHandler UndoBufferChanged;

		public SyntaxDocument()
		{
		}

		public SyntaxDocument(IContainer container)
		{
			container.Add(this);
		}

		#region Text and rows
		public string Text
		{
			get { return text; }
			set
			{
				text = value ?? "";
				lineStarts = null;
				lines = null;
				undoBuffer.Clear();
				undoStep = 0;
				OnChange(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The rows without their line breaks. Setting it loads the rows joined by "\r\n".
		/// </summary>
		public string[] Lines
		{
			get
			{
				if (lines == null)
				{
					int[] starts = LineStarts;
					lines = new string[starts.Length];
					for (int i = 0; i < starts.Length; i++)
						lines[i] = text.Substring(starts[i], RowEnd(i) - starts[i]);
				}
				return lines;
			}
			set { Text = string.Join("\r\n", value); }
		}

		private int[] LineStarts
		{
			get
			{
				if (lineStarts == null)
				{
					List<int> starts = new List<int>();
					starts.Add(0);
					for (int i = 0; i < text.Length; i++)
					{
						if (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
							i++;
						if (text[i] == '\n' || text[i] == '\r')
							starts.Add(i + 1);
					}
					lineStarts = starts.ToArray();
				}
				return lineStarts;
			}
		}

		/// <summary>
		/// Offset just past the content of a row, before its line break.
		/// </summary>
		internal int RowEnd(int row)
		{
			int[] starts = LineStarts;
			if (row + 1 >= starts.Length)
				return text.Length;
			int end = starts[row + 1] - 1;
			if (end > starts[row] && text[end] == '\n' && text[end - 1] == '\r')
				end--;
			return end;
		}

		internal int RowStart(int row)
		{
			return LineStarts[row];
		}

		internal int RowCount
		{
			get { return LineStarts.Length; }
		}

		/// <summary>
		/// Offset of a point: the start of row Y plus X. A row past the last is taken as the last,
		/// and the result is kept within the text, because undo steps may hold points of an older
		/// text (the program reloads the text and puts the old history back).
		/// </summary>
		public int PointToIntPos(TextPoint point)
		{
			int[] starts = LineStarts;
			int row = Math.Max(0, Math.Min(point.Y, starts.Length - 1));
			return Math.Max(0, Math.Min(starts[row] + point.X, text.Length));
		}

		public TextPoint IntPosToPoint(int pos)
		{
			int[] starts = LineStarts;
			int row = Array.BinarySearch(starts, pos);
			if (row < 0)
				row = ~row - 1;
			return new TextPoint(pos - starts[row], row);
		}
		#endregion

		#region Undo history
		public UndoBuffer UndoBuffer
		{
			get { return undoBuffer; }
		}

		/// <summary>
		/// Number of steps of the history that are applied. It stays between 0 and the number of
		/// steps held.
		/// </summary>
		public int UndoStep
		{
			get { return undoStep; }
			set { undoStep = Math.Max(0, Math.Min(value, undoBuffer.Count)); }
		}

		/// <summary>
		/// Kept for the designer. The history is not cut to this size: DocumentChangeParser
		/// compares the history step by step from its start.
		/// </summary>
		public int MaxUndoBufferSize
		{
			get { return maxUndoBufferSize; }
			set { maxUndoBufferSize = value; }
		}

		/// <summary>
		/// Set by every recorded edit, undo and redo; cleared by SaveRevisionMark.
		/// </summary>
		public bool Modified
		{
			get { return modified; }
			set { modified = value; }
		}

		public void SaveRevisionMark()
		{
			modified = false;
		}

		/// <summary>
		/// True while Undo or Redo applies a step, including while Change and UndoBufferChanged
		/// are raised for it.
		/// </summary>
		public bool PerformingUndoRedo
		{
			get { return performingUndoRedo; }
		}

		public DefaultParser Parser
		{
			get { return parser; }
			set { parser = value; }
		}
		#endregion

		#region Editing
		/// <summary>
		/// Inserts text at column x of row y. The caret is not moved. With storeUndo the insert is
		/// one undo step.
		/// </summary>
		public void InsertText(string text, int x, int y, bool storeUndo)
		{
			Insert(PointToIntPos(new TextPoint(x, y)), text, storeUndo);
		}

		internal void Insert(int pos, string inserted, bool storeUndo)
		{
			if (string.IsNullOrEmpty(inserted))
				return;
			TextPoint point = IntPosToPoint(pos);
			Replace(pos, 0, inserted);
			Record(UndoAction.InsertRange, point, inserted, storeUndo);
		}

		internal void Delete(int pos, int length, bool storeUndo)
		{
			if (length <= 0)
				return;
			TextPoint point = IntPosToPoint(pos);
			string deleted = text.Substring(pos, length);
			Replace(pos, length, "");
			Record(UndoAction.DeleteRange, point, deleted, storeUndo);
		}

		private void Replace(int pos, int length, string inserted)
		{
			text = text.Substring(0, pos) + inserted + text.Substring(pos + length);
			lineStarts = null;
			lines = null;
			modified = true;
		}

		/// <summary>
		/// A new step drops the steps that were undone, then is added and counted. Change comes
		/// after the history holds the step, then UndoBufferChanged.
		/// </summary>
		private void Record(UndoAction action, TextPoint point, string changed, bool storeUndo)
		{
			if (storeUndo)
			{
				UndoBlock block = new UndoBlock();
				block.Action = action;
				block.Position = point;
				block.Text = changed;
				block.RowModified = changed.IndexOf('\n') < 0 && changed.IndexOf('\r') < 0;
				UndoBlockCollection step = new UndoBlockCollection();
				step.Add(block);

				undoBuffer.RemoveRange(undoStep, undoBuffer.Count - undoStep);
				undoBuffer.Add(step);
				undoStep++;
			}

			OnChange(EventArgs.Empty);
			if (storeUndo)
				OnUndoBufferChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Takes back the last applied step, its blocks in reverse order. Returns the offset where
		/// the caret belongs, or -1 when there is nothing to undo.
		/// </summary>
		internal int Undo()
		{
			if (undoStep == 0)
				return -1;

			performingUndoRedo = true;
			undoStep--;
			UndoBlockCollection step = undoBuffer[undoStep];
			int caret = 0;
			for (int i = step.Count - 1; i >= 0; i--)
				caret = Apply(step[i], step[i].Action == UndoAction.DeleteRange);
			OnChange(EventArgs.Empty);
			OnUndoBufferChanged(EventArgs.Empty);
			performingUndoRedo = false;
			return caret;
		}

		/// <summary>
		/// Applies the next undone step again, its blocks in order. Returns the caret offset, or -1
		/// when there is nothing to redo.
		/// </summary>
		internal int Redo()
		{
			if (undoStep >= undoBuffer.Count)
				return -1;

			performingUndoRedo = true;
			UndoBlockCollection step = undoBuffer[undoStep];
			undoStep++;
			int caret = 0;
			foreach (UndoBlock block in step)
				caret = Apply(block, block.Action == UndoAction.InsertRange);
			OnChange(EventArgs.Empty);
			OnUndoBufferChanged(EventArgs.Empty);
			performingUndoRedo = false;
			return caret;
		}

		private int Apply(UndoBlock block, bool insert)
		{
			int pos = PointToIntPos(block.Position);
			if (insert)
			{
				Replace(pos, 0, block.Text);
				return pos + block.Text.Length;
			}
			Replace(pos, Math.Min(block.Text.Length, text.Length - pos), "");
			return pos;
		}
		#endregion

		protected virtual void OnChange(EventArgs e)
		{
			if (Change != null)
				Change(this, e);
		}

		protected virtual void OnUndoBufferChanged(EventArgs e)
		{
			if (UndoBufferChanged != null)
				UndoBufferChanged(this, e);
		}
	}
}
