// Stand-in for FarsiLibrary (FarsiLibrary.Win.FATabStrip): a small working replacement written for the program; not the original.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
	/// <summary>
	/// A row of tabs above the page of the selected tab. A click on a tab selects it; the selected
	/// tab has a close button, which raises TabStripItemClosing (it may cancel), removes the tab
	/// and raises TabStripItemClosed. Adding and removing tabs raise TabStripItemSelectionChanged
	/// with Added or Removed, and selecting a tab raises it with SelectionChanged.
	/// </summary>
	public class FATabStrip : Control, ISupportInitialize
	{
		private const int CloseSize = 13;
		private FATabStripItemCollection items;
		private FATabStripItem selectedItem;
		private bool drawBorder;

		public event TabStripItemClosingHandler TabStripItemClosing;
		public event TabStripItemChangedHandler TabStripItemSelectionChanged;
		public event TabStripItemClosedHandler TabStripItemClosed;

		public FATabStrip()
		{
			items = new FATabStripItemCollection(this);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public FATabStripItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// The tab whose page is shown. Only a tab of this strip can be selected.
		/// </summary>
		public FATabStripItem SelectedItem
		{
			get { return selectedItem; }
			set
			{
				if (value == selectedItem || (value != null && items.IndexOf(value) < 0))
					return;
				SelectItem(value);
			}
		}

		/// <summary>
		/// Draws a line around the page area.
		/// </summary>
		public bool DrawBorder
		{
			get { return drawBorder; }
			set
			{
				drawBorder = value;
				PerformLayout();
				Invalidate();
			}
		}

		public void AddTab(FATabStripItem item)
		{
			items.Add(item);
		}

		/// <summary>
		/// Removes the tab without TabStripItemClosing or TabStripItemClosed; those belong to the
		/// close button.
		/// </summary>
		public void RemoveTab(FATabStripItem item)
		{
			items.Remove(item);
		}

		/// <summary>
		/// The tab whose header holds the point (client coordinates), or null.
		/// </summary>
		public FATabStripItem GetTabItemByPoint(Point pt)
		{
			Rectangle[] tabs = GetTabBounds();
			for (int i = 0; i < tabs.Length; i++)
				if (tabs[i].Contains(pt))
					return items[i];
			return null;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		#region Items
		internal void ItemAdded(FATabStripItem item)
		{
			item.Visible = false;
			Controls.Add(item);
			PerformLayout();
			Invalidate();
			OnTabStripItemSelectionChanged(new TabStripItemChangedEventArgs(item, FATabStripItemChangeTypes.Added));
			if (selectedItem == null)
				SelectItem(item);
		}

		/// <summary>
		/// When the selected tab goes, the tab that took its place (or else the new last one) is
		/// selected.
		/// </summary>
		internal void ItemRemoved(FATabStripItem item, int index)
		{
			Controls.Remove(item);
			Invalidate();
			OnTabStripItemSelectionChanged(new TabStripItemChangedEventArgs(item, FATabStripItemChangeTypes.Removed));
			if (item == selectedItem)
				SelectItem(items.Count > 0 ? items[Math.Min(index, items.Count - 1)] : null);
		}

		private void SelectItem(FATabStripItem item)
		{
			if (selectedItem != null)
				selectedItem.Visible = false;
			selectedItem = item;
			if (item != null)
				item.Visible = true;
			Invalidate();
			OnTabStripItemSelectionChanged(new TabStripItemChangedEventArgs(item, FATabStripItemChangeTypes.SelectionChanged));
		}

		private void CloseItem(FATabStripItem item)
		{
			TabStripItemClosingEventArgs e = new TabStripItemClosingEventArgs(item);
			OnTabStripItemClosing(e);
			if (e.Cancel)
				return;
			RemoveTab(item);
			OnTabStripItemClosed(new TabStripItemClosedEventArgs(item));
		}

		protected virtual void OnTabStripItemClosing(TabStripItemClosingEventArgs e)
		{
			if (TabStripItemClosing != null)
				TabStripItemClosing(e);
		}

		protected virtual void OnTabStripItemSelectionChanged(TabStripItemChangedEventArgs e)
		{
			if (TabStripItemSelectionChanged != null)
				TabStripItemSelectionChanged(e);
		}

		protected virtual void OnTabStripItemClosed(TabStripItemClosedEventArgs e)
		{
			if (TabStripItemClosed != null)
				TabStripItemClosed(e);
		}
		#endregion

		#region Layout and drawing
		private int HeaderHeight
		{
			get { return Font.Height + 8; }
		}

		/// <summary>
		/// Each tab is as wide as its title plus room for the close button; when they do not fit,
		/// all get an equal share of the width.
		/// </summary>
		private Rectangle[] GetTabBounds()
		{
			Rectangle[] tabs = new Rectangle[items.Count];
			int[] widths = new int[items.Count];
			int total = 0;
			for (int i = 0; i < items.Count; i++)
			{
				widths[i] = TextRenderer.MeasureText(items[i].Title, Font).Width + CloseSize + 16;
				total += widths[i];
			}
			int available = ClientSize.Width - Padding.Horizontal;
			int x = Padding.Left;
			for (int i = 0; i < items.Count; i++)
			{
				int width = total > available ? Math.Max(available / items.Count, CloseSize + 8) : widths[i];
				tabs[i] = new Rectangle(x, Padding.Top, width, HeaderHeight);
				x += width;
			}
			return tabs;
		}

		private static Rectangle GetCloseBounds(Rectangle tab)
		{
			return new Rectangle(tab.Right - CloseSize - 4, tab.Top + (tab.Height - CloseSize) / 2, CloseSize, CloseSize);
		}

		private Rectangle PageBounds
		{
			get
			{
				Rectangle page = new Rectangle(Padding.Left, Padding.Top + HeaderHeight,
					ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical - HeaderHeight);
				if (drawBorder)
					page.Inflate(-1, -1);
				return page;
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle page = PageBounds;
			foreach (FATabStripItem item in items)
				item.Bounds = page;
		}

		protected override void OnPaddingChanged(EventArgs e)
		{
			base.OnPaddingChanged(e);
			PerformLayout();
			Invalidate();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			PerformLayout();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle[] tabs = GetTabBounds();
			int headerBottom = Padding.Top + HeaderHeight - 1;
			g.DrawLine(SystemPens.ControlDark, 0, headerBottom, ClientSize.Width, headerBottom);

			for (int i = 0; i < tabs.Length; i++)
			{
				Rectangle tab = tabs[i];
				bool selected = items[i] == selectedItem;
				g.FillRectangle(selected ? SystemBrushes.Window : SystemBrushes.Control, tab.X, tab.Y + 2, tab.Width - 1, tab.Height - 2);
				g.DrawRectangle(SystemPens.ControlDark, tab.X, tab.Y + 2, tab.Width - 1, tab.Height - 3);

				Rectangle textBounds = new Rectangle(tab.X + 6, tab.Y + 2, tab.Width - CloseSize - 12, tab.Height - 2);
				TextRenderer.DrawText(g, items[i].Title, Font, textBounds, ForeColor,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine |
					TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);

				if (selected)
				{
					Rectangle close = GetCloseBounds(tab);
					close.Inflate(-3, -3);
					g.DrawLine(SystemPens.ControlText, close.Left, close.Top, close.Right, close.Bottom);
					g.DrawLine(SystemPens.ControlText, close.Left, close.Bottom, close.Right, close.Top);
				}
			}

			if (drawBorder)
			{
				Rectangle page = PageBounds;
				page.Inflate(1, 1);
				g.DrawRectangle(SystemPens.ControlDark, page.X, page.Y, page.Width - 1, page.Height - 1);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			Rectangle[] tabs = GetTabBounds();
			for (int i = 0; i < tabs.Length; i++)
			{
				if (!tabs[i].Contains(e.Location))
					continue;
				FATabStripItem item = items[i];
				if (item == selectedItem && GetCloseBounds(tabs[i]).Contains(e.Location))
					CloseItem(item);
				else
					SelectedItem = item;
				return;
			}
		}
		#endregion
	}
}
