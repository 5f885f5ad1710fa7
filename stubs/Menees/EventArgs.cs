// Stand-in for the Menees diff library (Menees, Menees.DiffUtils, Menees.DiffUtils.Controls): the argument types the program's Menees files name; not the original.
using System;

namespace Menees
{
	/// <summary>
	/// What a find dialog searches for; IFindDlg.Execute receives it. Nothing in the program fills it.
	/// </summary>
	public class FindData
	{
	}
}

namespace Menees.DiffUtils
{
	/// <summary>
	/// Data for DifferenceEventHandler; nothing in the program raises the event.
	/// </summary>
	public class DifferenceEventArgs : EventArgs
	{
	}
}

namespace Menees.DiffUtils.Controls
{
	/// <summary>
	/// Data for DiffLineClickEventHandler; nothing in the program raises the event.
	/// </summary>
	public class DiffLineClickEventArgs : EventArgs
	{
	}
}
