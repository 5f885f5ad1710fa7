// Stand-in for Alsing SyntaxBox (Alsing.SourceCode undo types): a small working replacement written for the program; not the original.
using System.Collections.Generic;

namespace Alsing.SourceCode
{
	public enum UndoAction
	{
		InsertRange,
		DeleteRange
	}

	/// <summary>
	/// One recorded edit: Text was inserted or deleted starting at Position (column X, row Y,
	/// taken before the edit; the same place still names that offset after it).
	/// </summary>
	public class UndoBlock
	{
		public UndoAction Action;
		public TextPoint Position;
		public string Text = "";
		/// <summary>
		/// True when the edit stays within one row (its text holds no line break).
		/// </summary>
		public bool RowModified;
	}

	/// <summary>
	/// The blocks of one undo step, in the order they were applied.
	/// </summary>
	public class UndoBlockCollection : List<UndoBlock>
	{
	}

	/// <summary>
	/// The undo history: one UndoBlockCollection per step. Steps are compared by reference.
	/// </summary>
	public class UndoBuffer : List<UndoBlockCollection>
	{
	}
}
