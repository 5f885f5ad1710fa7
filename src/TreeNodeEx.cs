using System.Windows.Forms;

namespace ASPhere
{
	/// <summary>
	/// A tree node whose full path is set by its maker rather than built from the node texts, so
	/// it can hold element names where the texts show display names.
	/// </summary>
	public class TreeNodeEx : TreeNode
	{
		private string fullPath = string.Empty;

		public TreeNodeEx()
		{
		}

		public TreeNodeEx(string text) : base(text)
		{
		}

		public new string FullPath
		{
			get { return fullPath; }
			set { fullPath = value; }
		}
	}
}
