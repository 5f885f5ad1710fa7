/*
 * Draws a section header: the text at the left, vertically centred, then a thin horizontal line at
 * mid height across the rest of the width. Layout measures the text's box, and painting reuses
 * that box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ASPhere.Controls {
	public class HeaderLabel : Control {
		private string text;
		private Rectangle textRect;
		private Color textColor;
		private Color lineColor;

		public override string Text {
			get { return text; }
			set {
				text = value;
				// Re-runs OnLayout so the measured text box matches the new text before the
				// repaint.
				PerformLayout();
				Invalidate();
			}
		}

		public HeaderLabel() {
			textColor = Color.FromArgb(0, 0x33, 0x99);
			lineColor = Color.FromArgb(0xb2, 0xc1, 0xe0);
		}

		protected override void OnLayout(LayoutEventArgs levent) {
			base.OnLayout(levent);

			using (Graphics g = this.CreateGraphics()) {
				Size textSize = TextRenderer.MeasureText(g, this.text, this.Font);
				// The text box starts at x 8 and is capped at Width - 14; e.g. Width 200 with text
				// 250 wide gives a box 186 wide, and the line runs from x 196 to 198.
				this.textRect = new Rectangle(8, 0, Math.Min(textSize.Width, this.Width - 14), this.Height);
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			TextRenderer.DrawText(e.Graphics, this.text, this.Font, this.textRect, textColor, TextFormatFlags.VerticalCenter);
			using (Pen pen = new Pen(lineColor)) {
				e.Graphics.DrawLine(pen, new Point(this.textRect.Right + 2, this.Height / 2), new Point(this.Width - 2, this.Height / 2));
			}
			base.OnPaint(e);
		}
	}
}
