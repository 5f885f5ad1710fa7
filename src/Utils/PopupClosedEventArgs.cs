using System.Windows.Forms;
using Menees;

namespace ASPhere.Utils
{
    /// <summary>
    /// Event handler for <see cref="PopupClosedEventArgs"/>
    /// </summary>
    public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);

    /// <summary>
    /// Event handler for <see cref="PopupCancelEventArgs"/>
    /// </summary>
    public delegate void PopupCancelEventHandler(object sender, PopupCancelEventArgs e);

    /// <summary>
    /// The data of a closed popup; the program hands none on.
    /// </summary>
    public class PopupClosedEventArgs : System.EventArgs
    {
    }
}
