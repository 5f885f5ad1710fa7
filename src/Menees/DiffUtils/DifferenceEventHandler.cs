namespace Menees.DiffUtils
{
	/// <summary>
	/// Contains data for the difference event.
	/// </summary>
	public delegate void DifferenceEventHandler(object sender, DifferenceEventArgs e);
}
