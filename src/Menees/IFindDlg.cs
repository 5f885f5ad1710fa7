using System.Windows.Forms;

namespace Menees
{
	/// <summary>
	/// Find dialog interface
	/// </summary>
	public interface IFindDlg
	{
		/// <summary>
		/// The caller passes the owner window and the find data; the result is a bool.
		/// </summary>
		bool Execute(IWin32Window Owner, FindData Data);
	}
}
