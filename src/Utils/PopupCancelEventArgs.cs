using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ASPhere.Utils
{
    /// <summary>
    /// Data for the PopupCancel event, raised when a mouse button is pressed outside the popup.
    /// Setting Cancel keeps the popup open.
    /// </summary>
    public class PopupCancelEventArgs : CancelEventArgs
    {
        private Form popup;
        private Point cursorLocation;

        public Form Popup
        {
            get { return popup; }
        }

        /// <summary>
        /// Screen position of the pointer when the button was pressed.
        /// </summary>
        public Point CursorLocation
        {
            get { return cursorLocation; }
        }

        public PopupCancelEventArgs(Form popup, Point cursorLocation)
        {
            this.popup = popup;
            this.cursorLocation = cursorLocation;
        }
    }
}
