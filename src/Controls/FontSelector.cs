using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ASPhere.Controls {
	/// <summary>
	/// Shows a font's name, size and style in that font, with a button that opens a FontDialog to
	/// choose another.
	/// </summary>
	[DefaultEvent("DisplayedFontChanged")]
	public class FontSelector : UserControl {
		private Label fontLabel;
		private Button chooseButton;
		private Font displayedFont;

		public event EventHandler DisplayedFontChanged;
		protected virtual void OnDisplayedFontChanged(EventArgs e) {
			if (DisplayedFontChanged != null)
				DisplayedFontChanged(this, e);
		}

		/// <summary>
		/// The shown font. DisplayedFontChanged is raised when an assigned font differs from the
		/// one shown.
		/// </summary>
		public Font DisplayedFont {
			get { return displayedFont; }
			set {
				bool changed = !object.Equals(displayedFont, value);
				displayedFont = value;
				ShowFont();
				if (changed)
					OnDisplayedFontChanged(EventArgs.Empty);
			}
		}

		public FontSelector() {
			fontLabel = new Label();
			chooseButton = new Button();
			SuspendLayout();

			fontLabel.Dock = DockStyle.Fill;
			fontLabel.BorderStyle = BorderStyle.Fixed3D;
			fontLabel.BackColor = SystemColors.Window;
			fontLabel.TextAlign = ContentAlignment.MiddleLeft;
			fontLabel.AutoEllipsis = true;
			fontLabel.UseMnemonic = false;

			chooseButton.Dock = DockStyle.Right;
			chooseButton.Width = 75;
			chooseButton.Text = "Font...";
			chooseButton.Click += new EventHandler(chooseButton_Click);

			Controls.Add(fontLabel);
			Controls.Add(chooseButton);
			Size = new Size(352, 31);
			ResumeLayout(false);
		}

		/// <summary>
		/// The label shows the font in itself, scaled down when it is too tall for the label.
		/// </summary>
		private void ShowFont() {
			if (displayedFont == null) {
				fontLabel.Text = string.Empty;
				fontLabel.Font = Font;
				return;
			}

			fontLabel.Text = string.Format("{0}, {1}pt{2}", displayedFont.Name, displayedFont.SizeInPoints,
				displayedFont.Style == FontStyle.Regular ? string.Empty : ", " + displayedFont.Style);
			Font shown = displayedFont;
			int room = Math.Max(ClientSize.Height - 8, 8);
			if (shown.Height > room)
				shown = new Font(shown.FontFamily, shown.Size * room / shown.Height, shown.Style, shown.Unit);
			fontLabel.Font = shown;
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			// The base constructor sets the size before the label exists; no font is shown then.
			if (displayedFont != null)
				ShowFont();
		}

		private void chooseButton_Click(object sender, EventArgs e) {
			using (FontDialog dialog = new FontDialog()) {
				if (displayedFont != null)
					dialog.Font = displayedFont;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					DisplayedFont = dialog.Font;
			}
		}
	}
}
