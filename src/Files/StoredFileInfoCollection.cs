using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace ASPhere.Files
{
	/// <summary>
	/// A list of stored files, kept in the settings as "path, info" entries joined by "; ".
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(StoredFileInfoCollectionTypeConverter))]
	public class StoredFileInfoCollection : IEnumerable<StoredFileInfo>
	{
		private List<StoredFileInfo> files = new List<StoredFileInfo>();

		public int Count
		{
			get { return files.Count; }
		}

		public StoredFileInfo this[int index]
		{
			get { return files[index]; }
		}

		public void Add(StoredFileInfo info)
		{
			files.Add(info);
		}

		public void RemoveAt(int index)
		{
			files.RemoveAt(index);
		}

		public void Clear()
		{
			files.Clear();
		}

		public IEnumerator<StoredFileInfo> GetEnumerator()
		{
			return files.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public override string ToString()
		{
			return string.Join("; ", files.ConvertAll(f => f.ToString()).ToArray());
		}
	}

	public class StoredFileInfoCollectionTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Each entry is split at its first comma: the path before it, the info after it.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
				return base.ConvertFrom(context, culture, value);

			StoredFileInfoCollection collection = new StoredFileInfoCollection();
			foreach (string entry in text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int comma = entry.IndexOf(',');
				if (comma >= 0)
					collection.Add(new StoredFileInfo(entry.Substring(0, comma).Trim(), entry.Substring(comma + 1).Trim()));
			}
			return collection;
		}
	}
}
