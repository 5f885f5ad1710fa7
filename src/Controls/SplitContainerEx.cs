using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace ASPhere.Controls {
    /// <summary>
    /// This class only differs from SplitContainer in the way that the panels will not 
    /// be redrawn when they are resized. This is especially important when using the animating
    /// panel show/hide. This effect is reduced when the panels are resized and redrawn.
    /// 
    /// After resizing of the panels, they will also not be redrawn (panel is drawn on top of them)
    /// </summary>
    public class SplitContainerEx : SplitContainer {

        /// <summary>
        /// Initializes a new instance of the SplitContainerEx class.
        /// </summary>
        public SplitContainerEx() : base() {
            // SetStyle is protected, so reflection is the only way to call it on panels that this
            // class does not derive from; Invoke throws if the method is not found.
            MethodInfo method = typeof(SplitterPanel).GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Instance);
            // Without ResizeRedraw, a resized panel is not fully invalidated, which keeps animated
            // show and hide from redrawing the panel contents at every step.
            method.Invoke(Panel1, new object[] { ControlStyles.ResizeRedraw, false });
            method.Invoke(Panel2, new object[] { ControlStyles.ResizeRedraw, false });
        }

        /// <summary>
        /// Initializes a new instance of the SplitContainerEx class.
        /// </summary>
        /// <param name="container">Specifies the container that the SplitContainerEx assigns the user
        /// control instance to.</param>
        public SplitContainerEx(IContainer container) : this() {
            // Registering with the container lets the designer's components.Dispose also dispose
            // this control.
            container.Add(this);
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(this.BackColor)) {
                // Only the clip rectangle is filled, so each paint covers just the invalidated
                // area.
                e.Graphics.FillRectangle(brush, e.ClipRectangle);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            // Panels skip redraw on resize, so the whole control is repainted after a splitter
            // drag ends.
            this.Invalidate();
        }

        
    }
}
