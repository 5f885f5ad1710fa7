using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Collections;

namespace ASPhere
{
	/// <remarks>
	/// This collection is restricted, so only the most recent files will be kept.
	/// </remarks>
	[Serializable()]
	[TypeConverter(typeof(RecentFilesCollectionTypeConverter))]
	public class RecentFilesCollection
	{
		public int Capacity
		{
			get { return capacity; }
			set
			{
				capacity = value;
				Organize();
			}
		}

		public int Count
		{
			get { return recentFiles.Count; }
		}

		/// <summary>
		/// Gets or sets the <see cref="RecentFileInfo"/> at the specified
		/// index.
		/// </summary>
		public RecentFileInfo this[int i]
		{
			get { return recentFiles[i]; }
			// Replaces the entry directly, without the duplicate check or trimming.
			set { recentFiles[i] = value; }
		}

		/// <summary>
		/// Adds the specified item to this collection.
		/// </summary>
		public void Add(RecentFileInfo item)
		{
			Insert(recentFiles.Count, item);
		}
		
		public void Clear()
		{
			recentFiles.Clear();
		}

		public void RemoveAt(int index)
		{
			recentFiles.RemoveAt(index);
		}

		/// <summary>
		/// An item already present (by RecentFileInfo.Equals) is moved to the front whatever index
		/// is given; the list is then trimmed to Capacity.
		/// </summary>
		public void Insert(int index, RecentFileInfo item)
		{
			if(ContainsItem(item))
			{
				recentFiles.Remove(item);
				recentFiles.Insert(0, item);
			}
			else
			{
				recentFiles.Insert(index, item);
			}

			Organize();
		}
		

		/// <summary>
		/// Entries are joined by "; ", which the type converter splits on ';' and trims, so the
		/// text round-trips through settings.
		/// </summary>
		public override string ToString()
		{
			if(recentFiles.Count > 0)
			{
				StringBuilder sb = new StringBuilder();

				for(int i = 0; i < recentFiles.Count - 1; i++)
				{
					sb.Append(recentFiles[i].ToString());
					sb.Append("; ");
				}
				
				sb.Append(recentFiles[recentFiles.Count - 1].ToString());

				return sb.ToString();
			}
			else
				return string.Empty;
		}

		#region Enumeration

		public IEnumerator<RecentFileInfo> GetEnumerator()
		{
			foreach(RecentFileInfo rfi in recentFiles)
				yield return rfi;
		}

		#endregion

		#region Implementation

		/// <summary>
		/// This method removes the lowest item out of the capacity.
		/// </summary>
		private void Organize()
		{
			// Removes from the end, so when the list is full an item appended by Add is removed
			// again at once. Lowering Capacity drops the last entries.
			while(recentFiles.Count > capacity)
				recentFiles.RemoveAt(recentFiles.Count - 1);
		}
		
		/// <summary>
		/// Tells whether this collection already contains the specified item.
		/// </summary>
		private bool ContainsItem(RecentFileInfo item)
		{
			if(recentFiles.Count > 0)
			{
				for(int i = 0; i < recentFiles.Count; i++)
				{
					if(recentFiles[i].Equals(item))
						return true;
				}
			}

			return false;
		}

		private List<RecentFileInfo> recentFiles = new List<RecentFileInfo>();
		private int capacity = 5;
		#endregion
	}
}
