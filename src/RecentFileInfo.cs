/*
 * Holds a recent file's path and its alias or project name; equality compares only the paths,
 * ignoring letter case.
 */
using System;

namespace ASPhere
{
	[Serializable]
	public struct RecentFileInfo
	{
		public readonly string Path;

		public readonly string AliasOrProjectName;
		
		public RecentFileInfo(string path, string aliasOrProjectName)
		{
			this.Path = path;
			this.AliasOrProjectName = aliasOrProjectName;
		}
		
		public override string ToString()
		{
			return string.Format("{0}, {1}", Path, AliasOrProjectName);
		}
		
		public override bool Equals(object obj)
		{
			if (obj != null && obj is RecentFileInfo)
			{
				return (((RecentFileInfo)obj).Path.ToLower() == this.Path.ToLower());
			}
			else
			{
				// Null or any other type falls through to ValueType.Equals, which returns false
				// for them.
				return base.Equals (obj);
			}
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
	}
}
