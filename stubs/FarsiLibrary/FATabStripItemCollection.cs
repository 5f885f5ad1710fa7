// Stand-in for FarsiLibrary (FarsiLibrary.Win.FATabStripItemCollection): a small working replacement written for the program; not the original.
using System.Collections;
using System.Collections.Generic;

namespace FarsiLibrary.Win
{
	/// <summary>
	/// The tabs of a FATabStrip, in order. Adding or removing here adds or removes the tab.
	/// </summary>
	public class FATabStripItemCollection : IEnumerable<FATabStripItem>
	{
		private FATabStrip owner;
		private List<FATabStripItem> items = new List<FATabStripItem>();

		internal FATabStripItemCollection(FATabStrip owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public FATabStripItem this[int index]
		{
			get { return items[index]; }
		}

		public void Add(FATabStripItem item)
		{
			items.Add(item);
			owner.ItemAdded(item);
		}

		public void Remove(FATabStripItem item)
		{
			int index = items.IndexOf(item);
			if (index < 0)
				return;
			items.RemoveAt(index);
			owner.ItemRemoved(item, index);
		}

		internal int IndexOf(FATabStripItem item)
		{
			return items.IndexOf(item);
		}

		public IEnumerator<FATabStripItem> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
