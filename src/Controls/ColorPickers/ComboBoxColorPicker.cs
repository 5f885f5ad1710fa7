using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ASPhere.Controls.ColorPickers {
	/// <summary>
	/// Drop-down list of the named colours, each drawn as a swatch, ending with a "Custom..." entry
	/// that opens a ColorDialog. A colour that is not in the list is added to it when assigned.
	/// </summary>
	[DefaultEvent("SelectedColorChanged")]
	[DefaultProperty("Color")]
	public class ComboBoxColorPicker : ComboBox {
		private const string CUSTOM = "Custom...";

		private Color color = Color.Black;
		private bool closeAfterColorSelect = true;
		/// <summary>
		/// True while the selection is changed from code, so OnSelectedIndexChanged takes no action.
		/// </summary>
		private bool changing;
		/// <summary>
		/// True while the drop-down list is open; a pick made then may reopen it.
		/// </summary>
		private bool droppedDown;

		public event EventHandler SelectedColorChanged;
		protected virtual void OnSelectedColorChanged(EventArgs e) {
			if (SelectedColorChanged != null)
				SelectedColorChanged(this, e);
		}

		/// <summary>
		/// The selected colour. Assigning a colour that is not listed adds it before "Custom...".
		/// SelectedColorChanged is raised whenever the value changes.
		/// </summary>
		public Color Color {
			get { return color; }
			set {
				SelectColorItem(value);
				if (!color.Equals(value)) {
					color = value;
					OnSelectedColorChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// When false, the list opens again after a colour is picked from it, so several colours
		/// can be tried in turn; it then closes by clicking elsewhere or with Escape.
		/// </summary>
		[DefaultValue(true)]
		public bool CloseAfterColorSelect {
			get { return closeAfterColorSelect; }
			set { closeAfterColorSelect = value; }
		}

		public ComboBoxColorPicker() {
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
			DropDownWidth = 150;
			MaxDropDownItems = 16;

			changing = true;
			foreach (KnownColor known in Enum.GetValues(typeof(KnownColor))) {
				Color c = Color.FromKnownColor(known);
				if (!c.IsSystemColor && c.A == 255)
					Items.Add(c);
			}
			Items.Add(CUSTOM);
			SelectColorItem(color);
			changing = false;
		}

		/// <summary>
		/// Selects the list entry equal to the colour, adding one before "Custom..." if none is.
		/// </summary>
		private void SelectColorItem(Color value) {
			int index = Items.IndexOf(value);
			bool wasChanging = changing;
			changing = true;
			if (index < 0) {
				index = Items.Count - 1;
				Items.Insert(index, value);
			}
			SelectedIndex = index;
			changing = wasChanging;
		}

		protected override void OnDropDown(EventArgs e) {
			droppedDown = true;
			base.OnDropDown(e);
		}

		protected override void OnDropDownClosed(EventArgs e) {
			droppedDown = false;
			base.OnDropDownClosed(e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e) {
			base.OnSelectedIndexChanged(e);
			if (changing || SelectedIndex < 0)
				return;

			if (SelectedItem is Color) {
				bool reopen = droppedDown && !closeAfterColorSelect;
				Color = (Color)SelectedItem;
				if (reopen)
					BeginInvoke(new MethodInvoker(delegate { DroppedDown = true; }));
			}
			else {
				// "Custom...": the dialog starts from the current colour. Cancelling it puts the
				// selection back on that colour.
				using (ColorDialog dialog = new ColorDialog()) {
					dialog.Color = color;
					dialog.FullOpen = true;
					if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
						Color = dialog.Color;
					else
						SelectColorItem(color);
				}
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e) {
			e.DrawBackground();
			if (e.Index >= 0) {
				object item = Items[e.Index];
				Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Height * 2, e.Bounds.Height - 5);
				string text;
				if (item is Color) {
					Color c = (Color)item;
					text = c.IsNamedColor ? c.Name : string.Format("{0}, {1}, {2}, {3}", c.A, c.R, c.G, c.B);
					// The edit part of the narrow pickers is only a swatch across the whole width.
					if (e.Bounds.Width < swatch.Width + 40)
						swatch.Width = e.Bounds.Width - 5;
					if (!Enabled)
						c = Color.FromArgb(80, c);
					using (SolidBrush brush = new SolidBrush(c))
						e.Graphics.FillRectangle(brush, swatch);
					e.Graphics.DrawRectangle(Enabled ? Pens.Black : SystemPens.GrayText, swatch);
				}
				else {
					text = (string)item;
					swatch.Width = 0;
				}

				Rectangle textRect = new Rectangle(swatch.Right + 4, e.Bounds.Y, e.Bounds.Right - swatch.Right - 4, e.Bounds.Height);
				if (textRect.Width > 0) {
					Color foreColor = !Enabled ? SystemColors.GrayText
						: (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
					TextRenderer.DrawText(e.Graphics, text, Font, textRect, foreColor,
						TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
				}
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
