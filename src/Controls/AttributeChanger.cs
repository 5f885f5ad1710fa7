/*
 * An editor row for one attribute: a combo box when the attribute lists options separated by '|',
 * otherwise a text box, plus a pair of buttons that toggles whether the attribute goes to output.
 * Types other than String and FilePath also get an expander arrow pair. Typing writes the text
 * into the attribute and marks it for output, and the attribute's Changed event flows back into
 * either the button state or the editor text. Text that differs from the attribute's default is
 * shown bold. Focus changes of the inner editor are raised again as the control's own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ASPhere.Changeable;
using ASPhere.Collections;


namespace ASPhere.Controls 
{
    public partial class AttributeChanger : UserControl
    {

        private const int EXPANDER_WIDTH = 12;
		private ComboBox cBox;
        private TextBox tBox;
        private DetailsView detailsView;
        /// <summary>
        /// Set once in the constructor. The handlers still check it for null.
        /// </summary>
        private AttributeInfo attrib;

        public event ExpanderClickedEventHandler ExpanderClicked;
 
        public AttributeInfo Attribute
        {
            get { return attrib; }
        }

        /// <summary>
        /// Gets/Sets the text of the TextBox or ComboBox.
        /// </summary>
        public string AttributeText
        {
            // After construction exactly one editor exists. The empty string and the no-op setter
            // cover the case where neither does.
            get { 
                if (tBox != null)
                    return tBox.Text;
                else if (cBox != null)
                    return cBox.Text;
                return string.Empty;
            }
            set{ 
                if(tBox != null)
                    tBox.Text = value;
                else if (cBox != null)
                    cBox.Text = value;
            }
        }

        public DetailsView DetailsView
        {
            get { return detailsView; }
            set { detailsView = value; }
        }


        public AttributeChanger(AttributeInfo attr)
        {
            InitializeComponent();
            attrib = attr;


            if (attr.InsertIntoOutput)
                SetAddImage();
            else
                SetRemoveImage();

            // Any non-empty Options string makes a combo box: "a|b|c" gives three items. The width
            // is the control's 134 pixels minus the 16-pixel button, 118, which is where the
            // button sits.
            if (attr.Options != string.Empty) {
                cBox = new ComboBox();
                cBox.Width = this.Width - addPictBox.Width;
                cBox.Items.AddRange(attr.Options.Split('|'));
                cBox.Text = attr.Value;
                cBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                cBox.AutoCompleteSource = AutoCompleteSource.ListItems;
				Controls.Add(cBox);
                cBox.BringToFront();
                cBox.GotFocus += new EventHandler(cBox_GotFocus);
                cBox.LostFocus += new EventHandler(cBox_LostFocus);
                cBox.TextChanged += new EventHandler(cBox_TextChanged);
                cBox.SizeChanged += new EventHandler(cBox_SizeChanged);

                // Bold marks a value that differs from DefaultValue. Each text change reapplies
                // this.
                if (cBox.Text != attrib.DefaultValue) cBox.Font = new Font(cBox.Font, FontStyle.Bold);
                else cBox.Font = new Font(cBox.Font, FontStyle.Regular);
                // The row takes the editor's height, so the control sizes to one line.
                this.Height = cBox.Height;
            }
            else {
                tBox = new TextBox();
                tBox.Width = this.Width - addPictBox.Width;
                tBox.Text = attr.Value;
                tBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                Controls.Add(tBox);
                tBox.BringToFront();
                
                // The arrow takes another 16 pixels, leaving the text box 102 wide beside the
                // arrows at x 103. Only the down arrow shows at first.
                if (attr.Type != AttributeType.String && attr.Type != AttributeType.FilePath) {
                    arrowDownPictBox.Visible = true;
                    arrowUpPictBox.Visible = false;
                    tBox.Width -= arrowUpPictBox.Width;

                }

                tBox.GotFocus += new EventHandler(tBox_GotFocus);
                tBox.LostFocus += new EventHandler(tBox_LostFocus);
                tBox.TextChanged += new EventHandler(tBox_TextChanged);

                if (tBox.Text != attrib.DefaultValue) tBox.Font = new Font(tBox.Font, FontStyle.Bold);
                else tBox.Font = new Font(tBox.Font, FontStyle.Regular);
                this.Height = tBox.Height;
            }
            // Keeps the editor and buttons in step when the attribute changes from elsewhere.
            attr.Changed += new EventHandler<ChangeEventArgs>(attr_Changed);
            
            
        }

        private void attr_Changed(object sender, ChangeEventArgs e)
        {
            // An inserted-change only flips the buttons. Any other change copies Value into the
            // editor, which goes through the TextChanged handlers below.
            if(e is AttributeInsertedChangedEventArgs){
                if(((AttributeInfo)sender).InsertIntoOutput)
                    SetAddImage();
                else
                    SetRemoveImage();
            }
            else
                if(cBox != null)
                    cBox.Text = ((AttributeInfo)sender).Value;
                else if(tBox != null)
                    tBox.Text = ((AttributeInfo)sender).Value;
        }

        void cBox_SizeChanged(object sender, EventArgs e)
        {
            //select nothing
            if (cBox != null)
                cBox.SelectionLength = 0;
        }

        /// <summary>
        /// Any text change, including one copied in by attr_Changed, marks the attribute for output
        /// and stores the text as its Value.
        /// </summary>
        private void tBox_TextChanged(object sender, EventArgs e)
        {
            if (tBox != null && attrib != null)
            {
                this.SetAddImage();
                attrib.InsertIntoOutput = true;
                attrib.Value = this.tBox.Text;
                if(tBox.Text != attrib.DefaultValue)
                    this.tBox.Font = new Font(tBox.Font, FontStyle.Bold);
                else
                    this.tBox.Font = new Font(tBox.Font, FontStyle.Regular);
            }
        }

        private void cBox_TextChanged(object sender, EventArgs e)
        {
            if (cBox != null && attrib != null)
            {
                this.SetAddImage();
                attrib.InsertIntoOutput = true;
                attrib.Value = this.cBox.Text;
                if (cBox.Text != attrib.DefaultValue)
                    this.cBox.Font = new Font(cBox.Font, FontStyle.Bold);
                else
                    this.cBox.Font = new Font(cBox.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Forwards the inner editor's focus loss, so listeners on this control see it.
        /// </summary>
        private void cBox_LostFocus(object sender, EventArgs e)
        {
            base.OnLostFocus(e);
        }

        private void tBox_LostFocus(object sender, EventArgs e)
        {
            base.OnLostFocus(e);
        }

        private void tBox_GotFocus(object sender, EventArgs e)
        {
            base.OnGotFocus(e);
        }

        private void cBox_GotFocus(object sender, EventArgs e)
        {
            //select nothing
            if (cBox != null)
                cBox.SelectionLength = 0;

            base.OnGotFocus(e);
        }

        /// <summary>
        /// A visible add button means the attribute is included. Clicking it excludes the attribute
        /// and shows the other button.
        /// </summary>
        private void addPictBox_Click(object sender, EventArgs e)
        {
            SetRemoveImage();
            if(attrib != null)
                attrib.InsertIntoOutput = false;
        }

        /// <summary>
        /// The editor text is written to Value before the attribute is included again, so output
        /// uses what is shown.
        /// </summary>
        private void remPictBox_Click(object sender, EventArgs e)
        {
            SetAddImage();
            if(attrib != null){
                attrib.Value = this.AttributeText;
                attrib.InsertIntoOutput = true;
            }
        }

        // Mono doesn't move a hidden control with its anchor, so the button shown takes the place
        // of the one that was showing.
        private void SetRemoveImage()
        {
            if (addPictBox.Visible)
                remPictBox.Location = addPictBox.Location;
            addPictBox.Visible = false;
            remPictBox.Visible = true;
        }

        private void SetAddImage()
        {
            if (remPictBox.Visible)
                addPictBox.Location = remPictBox.Location;
            addPictBox.Visible = true;
            remPictBox.Visible = false;
        }

        protected virtual void OnExpanderClicked(ExpanderClickedEventArgs e)
        {
            if (ExpanderClicked != null)
                ExpanderClicked(this, e);
        }

        /// <summary>
        /// The down arrow reports IsExpanded false and puts the up arrow in its place. The up arrow
        /// reports true and swaps back.
        /// </summary>
        private void arrowDownPictBox_Click(object sender, EventArgs e)
        {
            OnExpanderClicked(new ExpanderClickedEventArgs(false));
            arrowUpPictBox.Location = arrowDownPictBox.Location;
            arrowUpPictBox.Visible = true;
            arrowDownPictBox.Visible = false;
        }

        private void arrowUpPictBox_Click(object sender, EventArgs e)
        {
            OnExpanderClicked(new ExpanderClickedEventArgs(true));
            arrowDownPictBox.Location = arrowUpPictBox.Location;
            arrowDownPictBox.Visible = true;
            arrowUpPictBox.Visible = false;
        }

    }
    
    /// <summary>
    /// Carries the state the clicked arrow reports to ExpanderClicked listeners.
    /// </summary>
    public class ExpanderClickedEventArgs : EventArgs{
        private bool isExpanded;

        public bool IsExpanded
        {
            get { return isExpanded; }
        }

        public ExpanderClickedEventArgs(bool expanded) {
            this.isExpanded = expanded;
        }
    }

    
}
