/*
 * A list view that paints its own items. A selected item gets a rounded box with a vertical
 * gradient fill and a border, and so does the item under the mouse when hover selection is on;
 * other items get the default background. Each item then gets its image at x 4 and its text from x
 * 24, cut short with an ellipsis. Mouse moves record the hovered item in a field that painting
 * reads, and each change of hovered item repaints the whole control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace ASPhere.Controls {
	public class OwnerDrawListView : ListView {
		private Color backColor1;
		private Color backColor2;
		private Color borderColor;
		private bool hoverSelection = false;
		private ListViewItem lastHoveredItem = null;

		public OwnerDrawListView() {
			this.OwnerDraw = true;
			this.backColor1 = Color.FromArgb(0xF8, 0xFB, 0xFF);
			this.backColor2 = Color.FromArgb(0xE3, 0xF0, 0xFF);
			this.borderColor = Color.FromArgb(0x84, 0xAC, 0xDD);
		}

		[DefaultValue(false)]
		public bool HoverSelection {
			get { return hoverSelection; }
			set { hoverSelection = value; }
		}

		/// <summary>
		/// Always reports true, so the full repaints caused by hover changes are drawn off screen.
		/// </summary>
		protected override bool DoubleBuffered {
			get { return true; }
			set { base.DoubleBuffered = value; }
		}

		protected override void OnDrawItem(DrawListViewItemEventArgs e) {
			if (e.Item.Selected || (hoverSelection && e.Item == lastHoveredItem)) {
				Brush backBrush = new LinearGradientBrush(e.Bounds, backColor1, backColor2, LinearGradientMode.Vertical);
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				using (Pen borderPen = new Pen(borderColor)) {
					borderPen.StartCap = borderPen.EndCap = LineCap.Round;
					int arc = 6;
					// An item at the very top is moved down a pixel and made two pixels shorter so
					// the control edge doesn't cut off its top border; other items lose one pixel
					// so the bottom border stays inside their bounds.
					int top = (e.Bounds.Top == 0) ? 1 : e.Bounds.Top;
					int height = (e.Bounds.Top == 0) ? e.Bounds.Height - 2 : e.Bounds.Height - 1;
					using (GraphicsPath path = new GraphicsPath()) {
						// The four 6-pixel arcs run clockwise from the top-left corner, and
						// closing the figure joins them with straight edges.
						path.AddArc(e.Bounds.Left, top, arc, arc, 180, 90); //Round corner
						path.AddArc(e.Bounds.Left + e.Bounds.Width - 1 - arc, top, arc, arc, 270, 90);
						path.AddArc(e.Bounds.Left + e.Bounds.Width - 1 - arc, top + height - arc, arc, arc, 0, 90);
						path.AddArc(e.Bounds.Left, top + height - arc, arc, arc, 90, 90);
						path.CloseAllFigures();

						e.Graphics.FillPath(backBrush, path);
						e.Graphics.DrawPath(borderPen, path);
					}
				}
				e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
				backBrush.Dispose();
			}
			else {
				e.DrawBackground();
			}

			Rectangle textBounds = e.Bounds;
			textBounds.X = 24;
			textBounds.Width -= 24;
			if (e.Item.ImageList != null) {
				if (e.Item.ImageIndex >= 0 && e.Item.ImageList.Images.Count > e.Item.ImageIndex) {
					e.Item.ImageList.Draw(e.Graphics, new Point(4, e.Bounds.Y + (e.Bounds.Height - e.Item.ImageList.ImageSize.Height) / 2), e.Item.ImageIndex);
				}
				else if (!string.IsNullOrEmpty(e.Item.ImageKey) && e.Item.ImageList.Images.ContainsKey(e.Item.ImageKey)) {
					e.Graphics.DrawImage(e.Item.ImageList.Images[e.Item.ImageKey], new Point(4, e.Bounds.Y + (e.Bounds.Height - e.Item.ImageList.ImageSize.Height) / 2));
				}
				else {
					// With an image list but no usable image, the text moves left by the image
					// width; with 16-pixel images it starts at x 8.
					textBounds.X -= e.Item.ImageList.ImageSize.Width;
				}
			}

			TextRenderer.DrawText(e.Graphics, e.Item.Text, e.Item.Font ?? this.Font, textBounds, e.Item.ForeColor,
				TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);
			base.OnDrawItem(e);
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if (hoverSelection) {
				ListViewItem hovered = GetItemAt(e.X, e.Y);
				if (hovered != null) {
					if (hovered != lastHoveredItem) {
						lastHoveredItem = hovered;
						Invalidate();
						if (this.Cursor != Cursors.Hand) {
							this.Cursor = Cursors.Hand;
						}
					}
				}
				else if (lastHoveredItem != null) {
					lastHoveredItem = null;
					Invalidate();
					if (this.Cursor == Cursors.Hand) {
						this.Cursor = Cursors.Default;
					}
				}
			}
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			if (lastHoveredItem != null) {
				lastHoveredItem = null;
				Invalidate();
			}
		}
	}
}
