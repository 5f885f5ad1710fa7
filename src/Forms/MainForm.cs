using System;
using System.Drawing;
using System.Windows.Forms;

namespace ASPhere.Forms
{
	/// <summary>
	/// The main window: the documents in the middle, the reference nodes on the left, the project
	/// and the properties on the right. The panes are DockContent windows shown as child windows
	/// of a split layout.
	/// </summary>
	public class MainForm : Form
	{
		private MenuStrip menu = new MenuStrip();
		private SplitContainer mainSplit = new SplitContainer();
		private SplitContainer centerSplit = new SplitContainer();
		private SplitContainer sideSplit = new SplitContainer();

		public MainForm()
		{
			Text = Application.ProductName;
			Size = new Size(1000, 700);

			ToolStripMenuItem file = new ToolStripMenuItem("&File");
			file.DropDownItems.Add("E&xit", null, delegate { Close(); });
			menu.Items.Add(file);

			mainSplit.Dock = DockStyle.Fill;
			mainSplit.SplitterDistance = 220;
			mainSplit.FixedPanel = FixedPanel.Panel1;
			centerSplit.Dock = DockStyle.Fill;
			centerSplit.FixedPanel = FixedPanel.Panel2;
			sideSplit.Dock = DockStyle.Fill;
			sideSplit.Orientation = Orientation.Horizontal;
			mainSplit.Panel2.Controls.Add(centerSplit);
			centerSplit.Panel2.Controls.Add(sideSplit);

			Controls.Add(mainSplit);
			Controls.Add(menu);
			MainMenuStrip = menu;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			centerSplit.SplitterDistance = Math.Max(centerSplit.Width - 280, 0);
		}

		/// <summary>
		/// Shows a pane as a borderless child window filling the given part of the layout.
		/// </summary>
		private static void ShowPane(Form pane, Control host)
		{
			pane.TopLevel = false;
			pane.FormBorderStyle = FormBorderStyle.None;
			pane.Dock = DockStyle.Fill;
			host.Controls.Add(pane);
			pane.Show();
		}
	}
}
