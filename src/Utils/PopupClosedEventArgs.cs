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
    /// Data for the PopupClosed event: the popup form that was closed.
    /// </summary>
    public class PopupClosedEventArgs : System.EventArgs
    {
        private Form popup;

        public Form Popup
        {
            get { return popup; }
        }

        public PopupClosedEventArgs(Form popup)
        {
            this.popup = popup;
        }
    }
}
