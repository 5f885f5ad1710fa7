using System;
using System.Drawing;
using System.Windows.Forms;

namespace ASPhere.Controls
{
	/// <summary>
	/// The panel opened under a typed attribute's row: a plain editor that fits the attribute's
	/// type (a number, hours/minutes/seconds or a text field) and writes its value back through
	/// the row's AttributeText.
	/// </summary>
	public class DetailsView : UserControl
	{
		private AttributeChanger changer;
		private NumericUpDown number;
		private NumericUpDown hours, minutes, seconds;
		private TextBox text;

		public DetailsView(AttributeChanger changer)
		{
			this.changer = changer;
			Height = 30;
			BorderStyle = BorderStyle.FixedSingle;
			string value = changer.AttributeText;

			switch (changer.Attribute.Type)
			{
				case AttributeType.Int:
					number = AddNumber(int.MaxValue, 4, 120);
					int i;
					if (int.TryParse(value, out i))
						number.Value = Math.Max(i, 0);
					number.ValueChanged += delegate { changer.AttributeText = number.Value.ToString(); };
					break;
				case AttributeType.TimeSpan:
					hours = AddNumber(int.MaxValue, 4, 60);
					minutes = AddNumber(59, 68, 45);
					seconds = AddNumber(59, 117, 45);
					TimeSpan span;
					if (TimeSpan.TryParse(value, out span) && span >= TimeSpan.Zero)
					{
						hours.Value = (int)span.TotalHours;
						minutes.Value = span.Minutes;
						seconds.Value = span.Seconds;
					}
					EventHandler changed = delegate
					{
						changer.AttributeText = new TimeSpan((int)hours.Value, (int)minutes.Value, (int)seconds.Value).ToString();
					};
					hours.ValueChanged += changed;
					minutes.ValueChanged += changed;
					seconds.ValueChanged += changed;
					break;
				default:
					text = new TextBox();
					text.SetBounds(4, 4, Width - 10, 20);
					text.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					text.Text = value;
					text.TextChanged += delegate { changer.AttributeText = text.Text; };
					Controls.Add(text);
					break;
			}
		}

		private NumericUpDown AddNumber(int maximum, int left, int width)
		{
			NumericUpDown box = new NumericUpDown();
			box.Maximum = maximum;
			box.SetBounds(left, 4, width, 20);
			Controls.Add(box);
			return box;
		}
	}
}
