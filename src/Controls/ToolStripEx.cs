/*
 * A tool strip that, while ClickThrough is on, turns the mouse-activate answer "activate and
 * discard the click" into plain "activate", so one click on an inactive window both activates it
 * and reaches the button.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ASPhere.Controls {
	public class ToolStripEx : ToolStrip {
		private const uint WM_MOUSEACTIVATE = 0x21;
		private const uint MA_ACTIVATE = 1;
		private const uint MA_ACTIVATEANDEAT = 2;

		private bool clickThrough = true;

		[DefaultValue(true)]
		public bool ClickThrough {
			get { return clickThrough; }
			set { clickThrough = value; }
		}

		protected override void WndProc(ref Message m) {
			base.WndProc(ref m);

			if (clickThrough && m.Msg == WM_MOUSEACTIVATE) {
				if (m.Result == new IntPtr(MA_ACTIVATEANDEAT)) {
					m.Result = new IntPtr(MA_ACTIVATE);
				}
			}
		}
	}
}
