/*
 * Dockable panel that shows an element's properties in a PropViewer above a description area with
 * a name, a text and a link button. ShowProperties and ClearProperties fill or empty both parts
 * together, while focus moving into or out of a viewer control switches the description to that
 * property or clears it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ASPhere.Forms
{
    public partial class PropertiesExplorer : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private const string URL = "http://msdn.microsoft.com/en-us/library/";
        private string url;

        public Controls.PropViewer PropViewer { get { return propViewer; } }

        public PropertiesExplorer()
        {
            InitializeComponent();
        }

        public void ClearProperties()
        {
            propViewer.ClearProperties();
            SetDescription("", "", "");
        }

        public void ShowProperties(ElementInfo info)
        {
            propViewer.ShowProperties(info);
            SetDescription(info.Name, info.Description, info.Url);
        }

        private void SetDescription(string name, string text, string url)
        {
            lblDescName.Text = name;
            lblDescription.Text = text;
            // The constant base is prepended even to an empty key, but the button is then hidden,
            // so that link cannot be clicked.
            this.url = URL + url;
            // Below, the button position is recomputed on every call: with the designer sizes the
            // bordered panel's client area is 282 by 67, giving 282 - 35 - 2 = 245 and 67 - 10 - 2
            // = 55.
            msdnImageButton.Visible = !string.IsNullOrEmpty(url);
            // Mono doesn't move a hidden control with its anchor: the button goes back to the
            // panel's bottom right corner.
            msdnImageButton.Location = new System.Drawing.Point(panel1.ClientSize.Width - msdnImageButton.Width - 2, panel1.ClientSize.Height - msdnImageButton.Height - 2);
        }

        private void propViewer_ControlGotFocus(object sender, EventArgs e)
        {
            SetDescription(propViewer.SelectedPropertyName,
                propViewer.SelectedPropertyDescription, propViewer.Url);
        }

        /// <summary>
        /// Leaving the viewer empties the description and hides the button.
        /// </summary>
        private void propViewer_ControlLostFocus(object sender, EventArgs e)
        {
            SetDescription("", "", "");
        }

        private void msdnImageButton_Click(object sender, EventArgs e)
        {
            Utils.Utils.FollowLink(url);
        }
    }
}
