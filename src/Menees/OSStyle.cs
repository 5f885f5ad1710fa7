namespace Menees
{
	/// <summary>
	/// Operating system style.
	/// </summary>
	public enum OSStyle
	{
		/// <summary>
		/// Values are not contiguous, so keep existing numbers when adding members.
		/// </summary>
		Win9x = 0,
		NT4 = 40,
		Windows2000 = 50,
		WindowsXP = 51
	}
}
