/*
 * Shows one element's attributes as a column of AttributeChanger rows in the right panel of a
 * split container and paints each name beside its row in the left panel. An attribute gets a row
 * only if its version passes the check against ReferenceDocumentManager's ASP version, and the
 * rows are rebuilt when that version or the element changes. An expander click opens or closes a
 * DetailsView laid on this control under the row and moves everything below it by the view's
 * height. Row focus is tracked for the Selected properties and forwarded as events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using ASPhere.Utils;

namespace ASPhere.Controls {
    public partial class PropViewer : UserControl {
        /// <summary>
        /// Pixels added to each row's height, so a row 20 high takes 21 and the next row starts
        /// there.
        /// </summary>
        private const int ITEM_SPACING = 1;
        
        /// <summary>
        /// True only inside DisposeControls, so focus events raised by rows being disposed leave
        /// currentAttributeChanger and the outward events alone.
        /// </summary>
        private bool clearing;
        /// <summary>
        /// The focused row, or null; it feeds the Selected properties and blocks rebuilds on this
        /// element's attribute changes.
        /// </summary>
        private AttributeChanger currentAttributeChanger;
        private ElementInfo currentElement;
        /// <summary>
        /// One delegate instance kept so that the handler added to an element can later be removed
        /// from it.
        /// </summary>
        private EventHandler<ASPhere.Changeable.ChangeEventArgs> elementChanged;

        [Browsable(false)]
        public string SelectedPropertyName {
            get { 
                if (currentAttributeChanger == null)
                    return string.Empty;
                return currentAttributeChanger.Attribute.Name; 
            }
        }

        [Browsable(false)]
        public string SelectedPropertyDescription {
            get {
                if (currentAttributeChanger == null)
                    return string.Empty;
                return currentAttributeChanger.Attribute.Description;
            }
        }

        [Browsable(false)]

        public string Url {
            get { return currentElement == null ? "" : currentElement.Url; }
        }

        public event EventHandler ControlGotFocus;
        public event EventHandler ControlLostFocus;

        protected virtual void OnControlGotFocus(EventArgs e) {
            if (ControlGotFocus != null)
                ControlGotFocus(this, e);
        }

        protected virtual void OnControlLostFocus(EventArgs e) {
            if (ControlLostFocus != null)
                ControlLostFocus(this, e);
        }
        
        public PropViewer() {
            InitializeComponent();
            elementChanged = new EventHandler<ASPhere.Changeable.ChangeEventArgs>(currentElement_Changed);
            // A new version can admit different attributes, so the current element's rows are
            // rebuilt.
            ReferenceDocumentManager.Instance.VersionChanged += new EventHandler(ReferenceDocumentManager_VersionChanged);
        }

        private void ReferenceDocumentManager_VersionChanged(object sender, EventArgs e) {
            if (currentElement != null)
                ShowPropertiesInternal(currentElement);
        }

        internal void ShowProperties(ElementInfo elInfo) {
            // Returning on the same element also keeps Changed from getting the handler twice;
            // elInfo must not be null, since its Changed event is subscribed, and ClearProperties
            // empties the view instead.
            if (elInfo == currentElement)
                return;

            if (currentElement != null)
                currentElement.Changed -= elementChanged;
            currentElement = elInfo;
            currentElement.Changed += elementChanged;

            ShowPropertiesInternal(elInfo);
        }

        private void ShowPropertiesInternal(ElementInfo elInfo) {
            // Old rows and views go first, so each rebuild starts from an empty container.
            DisposeControls();

            if (elInfo != null) {
                propVSplitContainer.SuspendLayout();
                int top = 0;
                List<AttributeChanger> attrChngrs = new List<AttributeChanger>();
                AttributeChanger attrChngr;

                foreach (AttributeInfo attrInfo in elInfo.Attributes) {
                    if (Utils.Utils.CheckVersion(ReferenceDocumentManager.Instance.AspVersion, attrInfo.Version)) {
                        attrChngr = new AttributeChanger(attrInfo);
                        attrChngrs.Add(attrChngr);
                        attrChngr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        attrChngr.Width = propVSplitContainer.Panel2.Width;
                        attrChngr.ExpanderClicked += attrChngr_ExpanderClicked;
                        attrChngr.GotFocus += new EventHandler(attrChngr_GotFocus);
                        attrChngr.LostFocus += new EventHandler(attrChngr_LostFocus);
                        // Example: rows of heights 20 and 30 become 21 and 31, sit at 0 and 21,
                        // and leave top at 52 for the container height.
                        attrChngr.Top = top;
                        attrChngr.Height += ITEM_SPACING;
                        top += attrChngr.Height;
                    }
                }
                propVSplitContainer.Panel2.Controls.AddRange(attrChngrs.ToArray());
                // The container is sized to fit its rows, so scrolling is done by this control,
                // which has AutoScroll on.
                propVSplitContainer.Height = top;
                propVSplitContainer.ResumeLayout();
            }
            // Names are drawn in Panel1's Paint handler, so it must repaint whenever the rows
            // change.
            propVSplitContainer.Panel1.Invalidate();
        }

        internal void ClearProperties() {
            DisposeControls();
            if (currentElement != null)
                currentElement.Changed -= elementChanged;
            currentElement = null;
            propVSplitContainer.Panel1.Invalidate();
        }
        
        private void DisposeControls() {
            clearing = true;
            SuspendLayout();
            propVSplitContainer.SuspendLayout();
            // Counting down, since disposing a control removes it from its collection.
            for (int i = propVSplitContainer.Panel1.Controls.Count - 1; i >= 0; i--)
                propVSplitContainer.Panel1.Controls[i].Dispose();
            for (int i = propVSplitContainer.Panel2.Controls.Count - 1; i >= 0; i--)
                propVSplitContainer.Panel2.Controls[i].Dispose();
            propVSplitContainer.ResumeLayout();
            // A copy, since disposing a view removes it from Controls.
            foreach (Control ctrl in Controls.Cast<Control>().ToArray()) {
                 if (ctrl is DetailsView)
                     ctrl.Dispose();
            }
            currentAttributeChanger = null;
            ResumeLayout();
            clearing = false;
        }

        void attrChngr_ExpanderClicked(object sender, ExpanderClickedEventArgs e) {
            int tmpScroll = HorizontalScroll.Value;
            AttributeChanger attrChanger = (AttributeChanger)sender;
            
            if (attrChanger != null) {
                int shift = 0;
                propVSplitContainer.SuspendLayout();
                // When IsExpanded is false a view is created under the row; otherwise the row's
                // existing view is disposed. shift is the resulting signed height change.
                if (!e.IsExpanded) {
                    var dtlView = new DetailsView(attrChanger);
                    attrChanger.DetailsView = dtlView;
                    dtlView.Width = this.Width - 2;
                    dtlView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    // The view is a child of this scrolled control, not of the panel, so the
                    // scroll offset is subtracted to place it right under the row.
                    dtlView.Top = attrChanger.Top + attrChanger.Height - VerticalScroll.Value;
                    Controls.Add(dtlView);
                    dtlView.BringToFront();

                    shift = dtlView.Height;
                } else {
                    DetailsView dtlView = attrChanger.DetailsView;
                    if (dtlView != null) {
                        shift = -dtlView.Height;
                        dtlView.Dispose();
                    }
                }

                foreach (Control ctrl in propVSplitContainer.Panel1.Controls) {
                    // Only controls more than 10 pixels below the row's top move, which keeps the
                    // clicked row still; with shift 40, a row at 52 moves to 92.
                    if (ctrl.Top > attrChanger.Top + 10) {
                        ctrl.Top += shift;
                    }
                }
                foreach (Control ctrl in propVSplitContainer.Panel2.Controls) {
                    if (ctrl.Top > attrChanger.Top + 10) {
                        ctrl.Top += shift;
                    }
                }
                foreach (Control ctrl in Controls) {
                    // A view's Top is shifted by the scroll, the row's is not.
                    if (ctrl is DetailsView && ctrl.Top + VerticalScroll.Value > attrChanger.Top + 30) {
                        ctrl.Top += shift;
                    }
                }
                // Growing or shrinking the container by the same amount keeps the moved rows
                // inside it.
                propVSplitContainer.Height += shift;
                propVSplitContainer.ResumeLayout();
            }
            HorizontalScroll.Value = tmpScroll;

        }

        private void attrChngr_LostFocus(object sender, EventArgs e) {
            if (!clearing) {
                currentAttributeChanger = null;
                OnControlLostFocus(e);
            }
        }

        private void attrChngr_GotFocus(object sender, EventArgs e) {
            if (!clearing) {
                currentAttributeChanger = (AttributeChanger)sender;
                OnControlGotFocus(e);
            }
        }

        private void currentElement_Changed(object sender, ASPhere.Changeable.ChangeEventArgs e) {
            if (e is ASPhere.Changeable.AttributeInsertedChangedEventArgs)
                return;

            // Attribute changes of this element always take this branch, so while the rebuild is
            // skipped they never reach the changed-items check below.
            if (e is ASPhere.Changeable.AttributeChangeEventArgs && ((ASPhere.Changeable.AttributeChangeEventArgs)e).Attribute.Parent == currentElement) {
                // While a row has focus or a details view is open, a rebuild would dispose it under
                // the user's input (under Mono a click on a details view's arrows doesn't focus it),
                // so attribute changes of this element are skipped then; each row follows its
                // attribute's value itself.
                if (currentAttributeChanger == null && !Controls.OfType<DetailsView>().Any()) {
                    ShowPropertiesInternal(currentElement);
                    return;
                }
            } else {
                var changedItems = e.GetChangedItems<AttributeInfo>();
                if (changedItems != null)
                    ShowPropertiesInternal(currentElement);
            }
                
            
        }

        private void propVSplitContainer_Panel1_Paint(object sender, PaintEventArgs e) {
            AttributeChanger attrChanger;

            // Each name uses its row's Top and Height, so it stays level with the row after a
            // details view shifts it.
            foreach (Control ctrl in propVSplitContainer.Panel2.Controls) {
                if (ctrl is AttributeChanger) {
                    attrChanger = (AttributeChanger)ctrl;
                    TextRenderer.DrawText(e.Graphics, attrChanger.Attribute.Name, Font,
                        new Rectangle(0, ctrl.Top, propVSplitContainer.Panel1.Width, ctrl.Height), ForeColor, TextFormatFlags.VerticalCenter);
                }
            }
        }
	}
}
