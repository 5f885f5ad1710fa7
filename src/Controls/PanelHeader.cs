using System.Windows.Forms;
using System.Drawing;

namespace ASPhere.Controls {
    /// <summary>
    /// This panel is only used as header in a SplitContainer.
    /// The panel has a line at the bottom of the panel.
    /// </summary>
    public class PanelHeader : Panel {
        
        public PanelHeader() {
            // Double buffering stops the bottom line from flickering while the header is resized.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = SystemColors.Window;
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // The last visible pixel row is Height - 1; a line drawn at Height would fall outside
            // the panel.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, this.Height -1, this.Width, this.Height -1);
        }
    }
}
