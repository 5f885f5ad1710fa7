// Stand-in for FarsiLibrary (FarsiLibrary.Win.FATabStripItem): a small working replacement written for the program; not the original.
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
	/// <summary>
	/// One page of a FATabStrip; its Title is shown on the tab.
	/// </summary>
	public class FATabStripItem : Panel
	{
		private string title = "";

		public string Title
		{
			get { return title; }
			set
			{
				title = value ?? "";
				if (Parent != null)
					Parent.Invalidate();
			}
		}
	}
}
