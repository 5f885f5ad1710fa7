using System.Windows.Forms;

namespace Menees
{
	/// <summary>
	/// Sound type.
	/// </summary>
	public enum SystemSound
	{
		/// <summary>
		/// Default sound
		/// </summary>
		Default = 0x00,
		/// <summary>
		/// Question sound
		/// </summary>
		Question = 0x20,
		/// <summary>
		/// Error sound
		/// </summary>
		Error = 0x10,
		/// <summary>
		/// Warning sound
		/// </summary>
		Warning = 0x30,
		/// <summary>
		/// Information sound
		/// </summary>
		Information = 0x40,
		/// <summary>
		/// Simple beep
		/// </summary>
		Simple = -1
	}
}
