/*
 * Edits the diff library's shared settings through a modal dialog. OptionsDlg_Load copies each
 * value from Menees.DiffUtils.Controls.DiffOptions.Instance into a control, and btnOK_Click writes
 * every control back inside one BeginUpdate/EndUpdate bracket. The Cancel button has no handler,
 * so closing the dialog with it leaves the instance as it was. This form has the same class name
 * as the library class, so each reference to the shared instance spells out the full namespace.
 */
using System;
using System.Windows.Forms;
using Menees.DiffUtils;
using Menees.DiffUtils.Controls;
using ASPhere.Controls.ColorPickers;
using System.Xml;

namespace ASPhere.Forms {
    public partial class DiffOptions : Form {
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.FontDialog FontDlg;
        private System.Windows.Forms.ColorDialog ColorDlg;
        private TabControl tabOptions;
        private TabPage tabPageFileDiff;
        private GroupBox grpXML;
        /// <summary>
        /// Items follow System.Xml.WhitespaceHandling order (All = 0, Significant = 1, None = 2),
        /// because the selected index is cast directly to that enum in both directions.
        /// </summary>
        private ComboBox cbXMLWhitespace;
        private CheckBox chkXML;
        private Label lblXMLWhitespace;
        private GroupBox grpGeneral;
        private CheckBox chkBinary;
        private CheckBox chkIgnoreWhitespace;
        private CheckBox chkIgnoreCase;
        /// <summary>
        /// List order stands in for HashType values: the index is cast straight to the enum both
        /// ways, so reordering or inserting items changes which hash type is stored.
        /// </summary>
        private ComboBox cbHashType;
        private Label lblCompareBy;
        private TabPage tabPageView;
        private GroupBox grpComparingOptions;
        private CheckBox chkShowWSInLineDiff;
        private CheckBox chkHatchDeadSpace;
        private CheckBox chkUseTranslucentOverview;
        private CheckBox chkGoToFirstDiff;
        private CheckBox chkShowChangeAsDeleteInsert;
        private GroupBox grpColors;
        private TableLayoutPanel tableLayoutPanel4;
        private Label labelDeleted;
        private ComboBoxColorPicker insertedColorPicker;
        private ComboBoxColorPicker deletedColorPicker;
        private Label labelChanged;
        private ComboBoxColorPicker changedColorPicker;
        private Label labelInserted;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// The designer limits this to 1 through 31, and its decimal Value is cast to int when
        /// saved.
        /// </summary>
        private NumericUpDown nudBinarySize;

        public DiffOptions() {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when OK is clicked; the button's DialogResult also closes the dialog. Every control
        /// is written back to the shared instance between BeginUpdate and EndUpdate, so any new
        /// setting belongs between those two calls to be part of the same update.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e) {
            Menees.DiffUtils.Controls.DiffOptions.Instance.BeginUpdate();
            Menees.DiffUtils.Controls.DiffOptions.Instance.BinaryCompare = chkBinary.Checked;
            Menees.DiffUtils.Controls.DiffOptions.Instance.BinaryCompareSize = (int)nudBinarySize.Value;
            Menees.DiffUtils.Controls.DiffOptions.Instance.IgnoreCase = chkIgnoreCase.Checked;
            Menees.DiffUtils.Controls.DiffOptions.Instance.IgnoreWhitespace = chkIgnoreWhitespace.Checked;
            Menees.DiffUtils.Controls.DiffOptions.Instance.TreatDataAsXml = chkXML.Checked;
            // For example, index 1 (CRC32) is stored as the HashType whose numeric value is 1.
            Menees.DiffUtils.Controls.DiffOptions.Instance.HashType = (HashType)cbHashType.SelectedIndex;
            Menees.DiffUtils.Controls.DiffOptions.Instance.XMLWhitespaceHandling = (WhitespaceHandling)cbXMLWhitespace.SelectedIndex;
            Menees.DiffUtils.Controls.DiffOptions.Instance.DeletedColor = deletedColorPicker.Color;
            Menees.DiffUtils.Controls.DiffOptions.Instance.InsertedColor = insertedColorPicker.Color;
            Menees.DiffUtils.Controls.DiffOptions.Instance.ChangedColor = changedColorPicker.Color;
            Menees.DiffUtils.Controls.DiffOptions.Instance.HatchDeadSpace = chkHatchDeadSpace.Checked;
            Menees.DiffUtils.Controls.DiffOptions.Instance.AutoGoToFirstDiff = chkGoToFirstDiff.Checked;
            Menees.DiffUtils.Controls.DiffOptions.Instance.UseTranslucentOverview = chkUseTranslucentOverview.Checked;
            Menees.DiffUtils.Controls.DiffOptions.Instance.ShowWhitespaceInLineDiff = chkShowWSInLineDiff.Checked;
            Menees.DiffUtils.Controls.DiffOptions.Instance.ShowChangesAsDeletesAndInserts = chkShowChangeAsDeleteInsert.Checked;
            Menees.DiffUtils.Controls.DiffOptions.Instance.EndUpdate();
        }

        /// <summary>
        /// Wired to the form's Load event, so the controls show the current shared settings when
        /// the dialog is first shown, replacing the designer's defaults such as the black color
        /// pickers.
        /// </summary>
        private void OptionsDlg_Load(object sender, System.EventArgs e) {
            chkBinary.Checked = Menees.DiffUtils.Controls.DiffOptions.Instance.BinaryCompare;
            // A stored size outside 1 through 31 makes this assignment throw
            // ArgumentOutOfRangeException, since NumericUpDown enforces its Minimum and Maximum.
            nudBinarySize.Value = Menees.DiffUtils.Controls.DiffOptions.Instance.BinaryCompareSize;
            chkIgnoreCase.Checked = Menees.DiffUtils.Controls.DiffOptions.Instance.IgnoreCase;
            chkIgnoreWhitespace.Checked = Menees.DiffUtils.Controls.DiffOptions.Instance.IgnoreWhitespace;
            chkXML.Checked = Menees.DiffUtils.Controls.DiffOptions.Instance.TreatDataAsXml;
            // The stored enum value must be 0, 1 or 2 to match one of the three list items;
            // otherwise setting SelectedIndex throws.
            cbHashType.SelectedIndex = (int)Menees.DiffUtils.Controls.DiffOptions.Instance.HashType;
            cbXMLWhitespace.SelectedIndex = (int)Menees.DiffUtils.Controls.DiffOptions.Instance.XMLWhitespaceHandling;
            deletedColorPicker.Color = Menees.DiffUtils.Controls.DiffOptions.Instance.DeletedColor;
            insertedColorPicker.Color = Menees.DiffUtils.Controls.DiffOptions.Instance.InsertedColor;
            changedColorPicker.Color = Menees.DiffUtils.Controls.DiffOptions.Instance.ChangedColor;
            chkGoToFirstDiff.Checked = Menees.DiffUtils.Controls.DiffOptions.Instance.AutoGoToFirstDiff;
            chkUseTranslucentOverview.Checked = Menees.DiffUtils.Controls.DiffOptions.Instance.UseTranslucentOverview;
            chkShowWSInLineDiff.Checked = Menees.DiffUtils.Controls.DiffOptions.Instance.ShowWhitespaceInLineDiff;
            chkShowChangeAsDeleteInsert.Checked = Menees.DiffUtils.Controls.DiffOptions.Instance.ShowChangesAsDeletesAndInserts;
            chkHatchDeadSpace.Checked = Menees.DiffUtils.Controls.DiffOptions.Instance.HatchDeadSpace;
        }

    }
}
