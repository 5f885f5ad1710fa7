using System;
using System.Drawing;
using System.Windows.Forms;

namespace ASPhere.Utils
{
    /// <summary>
    /// Shows a popup form (such as the IntelliSense list) over the window whose handle is assigned
    /// to it. The popup takes the keys while it is open; a mouse button pressed outside it closes
    /// it, and the control that had the focus gets it back once it closes.
    /// </summary>
    public class PopupWindowHelper : NativeWindow, IMessageFilter
    {
        private const int WM_NCACTIVATE = 0x0086;
        private const int WM_ACTIVATEAPP = 0x001C;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCRBUTTONDOWN = 0x00A4;
        private const int WM_NCMBUTTONDOWN = 0x00A7;

        private Form owner;
        private Form popup;
        /// <summary>
        /// The control that had the focus when the popup was shown.
        /// </summary>
        private Control focusedControl;

        /// <summary>
        /// Shows the popup owned by owner, its top-left corner at the screen point. A popup still
        /// open from an earlier call is closed first.
        /// </summary>
        public void ShowPopup(Form owner, Form popup, Point location)
        {
            if (this.popup != null)
                ClosePopup();

            this.owner = owner;
            this.popup = popup;
            focusedControl = FindFocusedControl(owner);

            popup.StartPosition = FormStartPosition.Manual;
            popup.Location = location;
            popup.Closed += new EventHandler(popup_Closed);
            Application.AddMessageFilter(this);
            popup.Show(owner);

            // The popup handles the keys while it is open, so it gets the focus even when it asks
            // to be shown without activation.
            if (!popup.ContainsFocus)
                popup.Activate();
        }

        /// <summary>
        /// Closes the popup, raising its Closed event, and gives the focus back to the control that
        /// had it before the popup was shown.
        /// </summary>
        public void ClosePopup()
        {
            if (popup == null)
                return;

            // Closed runs popup_Closed, which does the clean-up.
            popup.Close();
        }

        private void popup_Closed(object sender, EventArgs e)
        {
            popup.Closed -= new EventHandler(popup_Closed);
            Application.RemoveMessageFilter(this);
            popup = null;

            if (focusedControl != null && !focusedControl.IsDisposed && focusedControl.CanFocus)
                focusedControl.Focus();
            else if (owner != null && owner.ActiveControl != null)
                owner.ActiveControl.Focus();
            focusedControl = null;
            owner = null;
        }

        /// <summary>
        /// Follows the chain of controls that contain the focus down to the one that has it.
        /// </summary>
        private static Control FindFocusedControl(Control parent)
        {
            Control found = parent.ContainsFocus ? parent : null;
            while (found != null && !found.Focused)
            {
                Control inner = null;
                foreach (Control child in found.Controls)
                {
                    if (child.ContainsFocus)
                    {
                        inner = child;
                        break;
                    }
                }
                if (inner == null)
                    break;
                found = inner;
            }
            return found;
        }

        /// <summary>
        /// True when the window belongs to the popup or the point lies on it.
        /// </summary>
        private bool IsOnPopup(IntPtr handle, Point screenPoint)
        {
            for (Control c = Control.FromHandle(handle); c != null; c = c.Parent)
            {
                if (c == popup)
                    return true;
            }
            return popup.Bounds.Contains(screenPoint);
        }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if (popup == null)
                return false;

            switch (m.Msg)
            {
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MBUTTONDOWN:
                case WM_NCLBUTTONDOWN:
                case WM_NCRBUTTONDOWN:
                case WM_NCMBUTTONDOWN:
                    if (!IsOnPopup(m.HWnd, Control.MousePosition))
                        ClosePopup();
                    break;
            }
            // The click still reaches its target, e.g. it places the caret in the editor.
            return false;
        }

        protected override void WndProc(ref Message m)
        {
            if (popup != null)
            {
                // The owner's caption stays drawn as active while the popup has the focus.
                if (m.Msg == WM_NCACTIVATE && m.WParam == IntPtr.Zero)
                    m.WParam = new IntPtr(1);
                // Another application was activated: the popup closes.
                else if (m.Msg == WM_ACTIVATEAPP && m.WParam == IntPtr.Zero)
                    ClosePopup();
            }
            base.WndProc(ref m);
        }
    }
}
