using System.Windows.Forms;

namespace Menees.DiffUtils.Controls
{
	/// <summary>
	/// An delegate used for DiffLineClick event handling.
	/// </summary>
	public delegate void DiffLineClickEventHandler(object sender, DiffLineClickEventArgs e);
}
