// Stand-in for Alsing SyntaxBox (Alsing.SourceCode.TextPoint): a small working replacement written for the program; not the original.
using System;

namespace Alsing.SourceCode
{
	/// <summary>
	/// A place in a document: X is the column, Y the row (both from 0). The caret hands out its
	/// own point, so setting X or Y on it moves the caret.
	/// </summary>
	public class TextPoint
	{
		private int x;
		private int y;

		internal event EventHandler Change;

		public TextPoint()
		{
		}

		public TextPoint(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public int X
		{
			get { return x; }
			set
			{
				x = value;
				OnChange();
			}
		}

		public int Y
		{
			get { return y; }
			set
			{
				y = value;
				OnChange();
			}
		}

		/// <summary>
		/// Sets both values without telling the owner; used when the owner refreshes the point.
		/// </summary>
		internal void Set(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		private void OnChange()
		{
			if (Change != null)
				Change(this, EventArgs.Empty);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}
}
