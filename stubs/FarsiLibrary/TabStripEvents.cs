// Stand-in for FarsiLibrary (FarsiLibrary.Win tab strip events): a small working replacement written for the program; not the original.
using System;

namespace FarsiLibrary.Win
{
	public enum FATabStripItemChangeTypes
	{
		Added,
		Removed,
		SelectionChanged
	}

	public delegate void TabStripItemChangedHandler(TabStripItemChangedEventArgs e);
	public delegate void TabStripItemClosingHandler(TabStripItemClosingEventArgs e);
	public delegate void TabStripItemClosedHandler(TabStripItemClosedEventArgs e);

	public class TabStripItemChangedEventArgs : EventArgs
	{
		private FATabStripItem item;
		private FATabStripItemChangeTypes changeType;

		public TabStripItemChangedEventArgs(FATabStripItem item, FATabStripItemChangeTypes changeType)
		{
			this.item = item;
			this.changeType = changeType;
		}

		public FATabStripItem Item
		{
			get { return item; }
		}

		public FATabStripItemChangeTypes ChangeType
		{
			get { return changeType; }
		}
	}

	/// <summary>
	/// Raised before a tab is closed by its close button; setting Cancel keeps the tab.
	/// </summary>
	public class TabStripItemClosingEventArgs : EventArgs
	{
		private FATabStripItem item;
		private bool cancel;

		public TabStripItemClosingEventArgs(FATabStripItem item)
		{
			this.item = item;
		}

		public FATabStripItem Item
		{
			get { return item; }
		}

		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}
	}

	public class TabStripItemClosedEventArgs : EventArgs
	{
		private FATabStripItem item;

		public TabStripItemClosedEventArgs(FATabStripItem item)
		{
			this.item = item;
		}

		public FATabStripItem Item
		{
			get { return item; }
		}
	}
}
