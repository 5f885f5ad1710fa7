using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ASPhere.Controls {
	/// <summary>
	/// A picture that acts as a button: it shows OverImage while the pointer is over it and Image
	/// otherwise.
	/// </summary>
	public class ImageButton : PictureBox {
		private Image image;
		private Image overImage;
		private bool pointerOver;

		/// <summary>
		/// The picture shown while the pointer is not over the control.
		/// </summary>
		public new Image Image {
			get { return image; }
			set {
				image = value;
				ShowImage();
			}
		}

		/// <summary>
		/// The picture shown while the pointer is over the control; with none, Image stays shown.
		/// </summary>
		[DefaultValue(null)]
		public Image OverImage {
			get { return overImage; }
			set {
				overImage = value;
				ShowImage();
			}
		}

		public ImageButton() {
			Cursor = Cursors.Hand;
		}

		private void ShowImage() {
			base.Image = pointerOver && overImage != null ? overImage : image;
		}

		protected override void OnMouseEnter(EventArgs e) {
			pointerOver = true;
			ShowImage();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e) {
			pointerOver = false;
			ShowImage();
			base.OnMouseLeave(e);
		}
	}
}
