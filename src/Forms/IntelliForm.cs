/*
 * Shows a popup list of IntelliItems, each with an icon chosen by its type, and sizes the window
 * to a whole number of rows. SetItems fills the list, SelectItemByFilter moves the selection by
 * name prefix, and SelectedItem maps the selected row back to its IntelliItem. Selection changes,
 * key presses, key downs and double-clicks in the list are raised again as the form's own events.
 * SizeChanged reports whether the form was resized after it was shown, not counting the sizing the
 * form does itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ASPhere.IntelliSense;

namespace ASPhere.Forms {
    public partial class IntelliForm : Form {
        /// <summary>
        /// Holds the items in the same order as the list view rows, so a row index is also an index
        /// into this list.
        /// </summary>
        List<IntelliItem> items;        
    
        /// <summary>
        /// Returning true lets the popup appear without taking focus from the window that opened
        /// it.
        /// </summary>
        protected override bool ShowWithoutActivation {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Pixel height of one row, measured from the first row; it stays 0 for an empty list, and
        /// SetFormSize then leaves the size alone.
        /// </summary>
        int itemHeight = 0;
        /// <summary>
        /// Returns null when no row is selected.
        /// </summary>
        public IntelliItem SelectedItem { 
            get {
                if (itemsListView.SelectedItems.Count > 0) {
                    int index = itemsListView.SelectedItems[0].Index;
                    return items[index];
                }
                return null; 
            } 
        }
        
        string filter = "";
        public string Filter { get { return filter; } }
        
        bool sizeChanged = false;
        public bool SizeChanged { get { return sizeChanged; } }
        
        Size defaultSize = new Size(155, 155);
        
        public IntelliForm() {
            InitializeComponent();
        }
        
        /// <summary>
        /// InitializeComponent must run first, because SetItems uses the list view it creates.
        /// </summary>
        public IntelliForm(ICollection<IntelliItem> items, Size defaultSize) {
           	InitializeComponent();
           	this.defaultSize = defaultSize;
           	SetItems(items);
        }

        public void SetItems(ICollection<IntelliItem> items) {
            List<ListViewItem> list = new List<ListViewItem>();
            // Copying the collection keeps the row indices in step with this list even if the
            // caller's collection changes later.
            this.items = new List<IntelliItem>(items);
                        
            foreach(IntelliItem it in items) {
            	ListViewItem itm = new ListViewItem(it.Name);
            	itm.ToolTipText = it.Description;
            	
            	// Any type not listed here keeps the item's default image index.
            	switch (it.Type) {
            		case ItemType.AttributeValue:
            			itm.ImageIndex = 1;
            			break;
            		case ItemType.Attribute:
            			itm.ImageIndex = 0;
            			break;
            		case ItemType.CDataSection:
            			itm.ImageIndex = 2;
            			break;
            		case ItemType.Comment:
            			itm.ImageIndex = 3;
            			break;
            		case ItemType.Element:
            		case ItemType.ElementClosed:
            		case ItemType.ElementClosedWithAttrib:
            		case ItemType.ElementWithAttrib:
            		case ItemType.ElementClosingTag:
            			itm.ImageIndex = 4;
            			break;
            		case ItemType.XmlInstruction:
            			itm.ImageIndex = 5;
            			break;
            	}
            	
            	list.Add(itm);
            }

            itemsListView.Items.Clear();
            itemsListView.Items.AddRange(list.ToArray());
            itemHeight = list.Count > 0 
            	? itemsListView.GetItemRect(0).Height 
            	: 0;
            	
            SetFormSize();
            // Selecting the first row raises SelectedIndexChanged, so ItemSelected fires and
            // SelectedItem is non-null for a non-empty list.
            if (itemsListView.Items.Count > 0) {
	            itemsListView.Items[0].Selected = true;
	            itemsListView.Items[0].Focused = true;
            }
        }
        
        /// <summary>
        /// Clears the selection first, so a filter that matches nothing leaves no row selected. The
        /// match is a case-insensitive prefix test that stops at the first hit: "di" selects "Div",
        /// and an empty filter selects the first row.
        /// </summary>
        public void SelectItemByFilter(string filter) {
            this.filter = filter;
            
            foreach(ListViewItem itm in itemsListView.SelectedItems) {
                itm.Selected = false;
            }
            
            foreach(ListViewItem itm in itemsListView.Items) {
                if (itm.Text.StartsWith(filter, true, 
                                System.Globalization.CultureInfo.InvariantCulture)) 
                {
                    itm.Selected = true;
                    itm.Focused = true;
                    itm.EnsureVisible();
                    break;
                } 
            }
        }

        /// <summary>
        /// Stays false while SetFormSize resizes the form, so its own resizing does not set
        /// sizeChanged.
        /// </summary>
        bool enableSizeChange = false;
        
        void SetFormSize() {
            enableSizeChange = false;
        
            if (itemHeight > 0) {
				int maxh;
				Rectangle bounds = Screen.PrimaryScreen.Bounds;
				// With a screen 768 pixels high and 17-pixel rows, maxh is 256 and the next line
				// rounds it down to 255, which is 15 whole rows.
				maxh = bounds.Height / 3;

				this.MinimumSize = new Size(60, itemHeight + SystemInformation.SizingBorderWidth * 2 + 6);
				this.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width / 4,
				                            maxh - maxh % itemHeight + SystemInformation.SizingBorderWidth * 2 + 6);
				this.Width = defaultSize.Width;
				this.Height = defaultSize.Height;

				// The target client height is at least min(count, 3) rows and at most count rows,
				// capped by the default height rounded to whole rows. For example, a height of 155
				// with 17-pixel rows gives 9 rows (153 pixels).
				int minheight = Math.Min(items.Count, 3) * itemHeight;
				int maxheight = (int)Math.Round((float)this.Height / itemHeight) * itemHeight;
				// The height is set from the frame the window really has: Mono leaves the caption out
				// of SetClientSizeCore, and draws it once the form is shown.
				this.Height += Math.Max(minheight, Math.Min(maxheight, items.Count * itemHeight)) - ClientSize.Height;
            }
			
			enableSizeChange = true;
        }
        
        public event EventHandler ItemSelected;
        void itemsListView_SelectedIndexChanged(object sender, EventArgs e) {
            OnItemSelected(e);
        }
        
        protected virtual void OnItemSelected(EventArgs e) {
            if (ItemSelected != null) {
                ItemSelected(this, e);
            }
        }
        
        void itemsListView_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }
        void itemsListView_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.OnKeyPress(e);
        }
        
        protected override void OnShown(EventArgs e)
        {
        	base.OnShown (e);
        	// Sized again with the frame the shown window has.
        	SetFormSize();
        	
        	// Cleared after the resize in OnShown, so only resizes that come later set the flag.
        	sizeChanged = false;
        }
        
        protected override void OnSizeChanged(EventArgs e)
        {
        	base.OnSizeChanged (e);
        	
        	// When all the rows are taller than the list, the column is narrowed by the scroll bar
        	// width so it fits beside the vertical scroll bar.
        	int totalHeight = items != null ? itemHeight * items.Count : 0;
        	
        	itemsListView.Columns[0].Width = itemsListView.Width - 
        		(totalHeight > itemsListView.Height 
        			? SystemInformation.VerticalScrollBarWidth 
        			: 0);
        			
        	if (enableSizeChange) {
                sizeChanged = true;
        	}
        }
        void itemsListView_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }
    }
}
