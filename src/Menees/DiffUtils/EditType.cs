namespace Menees.DiffUtils
{
	/// <summary>
	/// Defines all the type of edits that can be made from a diff.
	/// </summary>
	public enum EditType
	{
		/// <summary>
		/// No Edits
		/// </summary>
		None = 0,

		/// <summary>
		/// A line has been deleted.
		/// </summary>
		Delete,

		/// <summary>
		/// A line has been inserted.
		/// </summary>
		Insert,

		/// <summary>
		/// Some lines have been replaced.
		/// </summary>
		Change
	}
}
