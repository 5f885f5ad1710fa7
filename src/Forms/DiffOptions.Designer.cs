using System.Windows.Forms;

namespace ASPhere.Forms {
    partial class DiffOptions {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) { this.components.Dispose(); }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.FontDlg = new System.Windows.Forms.FontDialog();
            this.ColorDlg = new System.Windows.Forms.ColorDialog();
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tabPageFileDiff = new System.Windows.Forms.TabPage();
            this.tabPageView = new System.Windows.Forms.TabPage();
            this.grpComparingOptions = new System.Windows.Forms.GroupBox();
            this.chkShowWSInLineDiff = new System.Windows.Forms.CheckBox();
            this.chkHatchDeadSpace = new System.Windows.Forms.CheckBox();
            this.chkUseTranslucentOverview = new System.Windows.Forms.CheckBox();
            this.chkGoToFirstDiff = new System.Windows.Forms.CheckBox();
            this.chkShowChangeAsDeleteInsert = new System.Windows.Forms.CheckBox();
            this.grpColors = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelDeleted = new System.Windows.Forms.Label();
            this.labelChanged = new System.Windows.Forms.Label();
            this.labelInserted = new System.Windows.Forms.Label();
            this.grpXML = new System.Windows.Forms.GroupBox();
            this.cbXMLWhitespace = new System.Windows.Forms.ComboBox();
            this.chkXML = new System.Windows.Forms.CheckBox();
            this.lblXMLWhitespace = new System.Windows.Forms.Label();
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.chkBinary = new System.Windows.Forms.CheckBox();
            this.chkIgnoreWhitespace = new System.Windows.Forms.CheckBox();
            this.chkIgnoreCase = new System.Windows.Forms.CheckBox();
            this.cbHashType = new System.Windows.Forms.ComboBox();
            this.lblCompareBy = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.nudBinarySize = new NumericUpDown();
            this.insertedColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
            this.deletedColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
            this.changedColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
            this.tabOptions.SuspendLayout();
            this.tabPageFileDiff.SuspendLayout();
            this.tabPageView.SuspendLayout();
            this.grpComparingOptions.SuspendLayout();
            this.grpColors.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.grpXML.SuspendLayout();
            this.grpGeneral.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBinarySize)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(147, 348);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(228, 348);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // FontDlg
            // 
            this.FontDlg.FontMustExist = true;
            this.FontDlg.ShowEffects = false;
            // 
            // ColorDlg
            // 
            this.ColorDlg.AnyColor = true;
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.tabPageFileDiff);
            this.tabOptions.Controls.Add(this.tabPageView);
            this.tabOptions.Location = new System.Drawing.Point(12, 12);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.Size = new System.Drawing.Size(291, 330);
            this.tabOptions.TabIndex = 11;
            // 
            // tabPageFileDiff
            // 
            this.tabPageFileDiff.Controls.Add(this.grpXML);
            this.tabPageFileDiff.Controls.Add(this.grpGeneral);
            this.tabPageFileDiff.Location = new System.Drawing.Point(4, 22);
            this.tabPageFileDiff.Name = "tabPageFileDiff";
            this.tabPageFileDiff.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFileDiff.Size = new System.Drawing.Size(283, 304);
            this.tabPageFileDiff.TabIndex = 0;
            this.tabPageFileDiff.Text = "File diff";
            this.tabPageFileDiff.UseVisualStyleBackColor = true;
            // 
            // tabPageView
            // 
            this.tabPageView.Controls.Add(this.grpComparingOptions);
            this.tabPageView.Controls.Add(this.grpColors);
            this.tabPageView.Location = new System.Drawing.Point(4, 22);
            this.tabPageView.Name = "tabPageView";
            this.tabPageView.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageView.Size = new System.Drawing.Size(283, 304);
            this.tabPageView.TabIndex = 1;
            this.tabPageView.Text = "View";
            this.tabPageView.UseVisualStyleBackColor = true;
            // 
            // grpComparingOptions
            // 
            this.grpComparingOptions.Controls.Add(this.chkShowWSInLineDiff);
            this.grpComparingOptions.Controls.Add(this.chkHatchDeadSpace);
            this.grpComparingOptions.Controls.Add(this.chkUseTranslucentOverview);
            this.grpComparingOptions.Controls.Add(this.chkGoToFirstDiff);
            this.grpComparingOptions.Controls.Add(this.chkShowChangeAsDeleteInsert);
            this.grpComparingOptions.Location = new System.Drawing.Point(6, 6);
            this.grpComparingOptions.Name = "grpComparingOptions";
            this.grpComparingOptions.Size = new System.Drawing.Size(271, 143);
            this.grpComparingOptions.TabIndex = 12;
            this.grpComparingOptions.TabStop = false;
            this.grpComparingOptions.Text = "Compare View Options";
            // 
            // chkShowWSInLineDiff
            // 
            this.chkShowWSInLineDiff.AutoSize = true;
            this.chkShowWSInLineDiff.Location = new System.Drawing.Point(10, 20);
            this.chkShowWSInLineDiff.Name = "chkShowWSInLineDiff";
            this.chkShowWSInLineDiff.Size = new System.Drawing.Size(157, 17);
            this.chkShowWSInLineDiff.TabIndex = 2;
            this.chkShowWSInLineDiff.Text = "Show whitespace in line diff";
            // 
            // chkHatchDeadSpace
            // 
            this.chkHatchDeadSpace.AutoSize = true;
            this.chkHatchDeadSpace.Location = new System.Drawing.Point(10, 114);
            this.chkHatchDeadSpace.Name = "chkHatchDeadSpace";
            this.chkHatchDeadSpace.Size = new System.Drawing.Size(206, 17);
            this.chkHatchDeadSpace.TabIndex = 7;
            this.chkHatchDeadSpace.Text = "Show dead space using hatched style";
            // 
            // chkUseTranslucentOverview
            // 
            this.chkUseTranslucentOverview.AutoSize = true;
            this.chkUseTranslucentOverview.Location = new System.Drawing.Point(10, 66);
            this.chkUseTranslucentOverview.Name = "chkUseTranslucentOverview";
            this.chkUseTranslucentOverview.Size = new System.Drawing.Size(146, 17);
            this.chkUseTranslucentOverview.TabIndex = 5;
            this.chkUseTranslucentOverview.Text = "Use translucent overview";
            // 
            // chkGoToFirstDiff
            // 
            this.chkGoToFirstDiff.AutoSize = true;
            this.chkGoToFirstDiff.Location = new System.Drawing.Point(10, 43);
            this.chkGoToFirstDiff.Name = "chkGoToFirstDiff";
            this.chkGoToFirstDiff.Size = new System.Drawing.Size(151, 17);
            this.chkGoToFirstDiff.TabIndex = 3;
            this.chkGoToFirstDiff.Text = "Automatically go to first diff";
            // 
            // chkShowChangeAsDeleteInsert
            // 
            this.chkShowChangeAsDeleteInsert.AutoSize = true;
            this.chkShowChangeAsDeleteInsert.Location = new System.Drawing.Point(10, 90);
            this.chkShowChangeAsDeleteInsert.Name = "chkShowChangeAsDeleteInsert";
            this.chkShowChangeAsDeleteInsert.Size = new System.Drawing.Size(202, 17);
            this.chkShowChangeAsDeleteInsert.TabIndex = 6;
            this.chkShowChangeAsDeleteInsert.Text = "Show changes as deletes and inserts";
            // 
            // grpColors
            // 
            this.grpColors.Controls.Add(this.tableLayoutPanel4);
            this.grpColors.Location = new System.Drawing.Point(6, 155);
            this.grpColors.Name = "grpColors";
            this.grpColors.Size = new System.Drawing.Size(271, 112);
            this.grpColors.TabIndex = 11;
            this.grpColors.TabStop = false;
            this.grpColors.Text = "Colors";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.labelDeleted, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.insertedColorPicker, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.deletedColorPicker, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelChanged, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.changedColorPicker, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelInserted, 0, 2);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(236, 79);
            this.tableLayoutPanel4.TabIndex = 19;
            // 
            // labelDeleted
            // 
            this.labelDeleted.AutoSize = true;
            this.labelDeleted.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDeleted.Location = new System.Drawing.Point(3, 8);
            this.labelDeleted.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelDeleted.Name = "labelDeleted";
            this.labelDeleted.Size = new System.Drawing.Size(44, 13);
            this.labelDeleted.TabIndex = 8;
            this.labelDeleted.Text = "Deleted";
            // 
            // labelChanged
            // 
            this.labelChanged.AutoSize = true;
            this.labelChanged.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelChanged.Location = new System.Drawing.Point(3, 34);
            this.labelChanged.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelChanged.Name = "labelChanged";
            this.labelChanged.Size = new System.Drawing.Size(50, 13);
            this.labelChanged.TabIndex = 9;
            this.labelChanged.Text = "Changed";
            // 
            // labelInserted
            // 
            this.labelInserted.AutoSize = true;
            this.labelInserted.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelInserted.Location = new System.Drawing.Point(3, 60);
            this.labelInserted.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelInserted.Name = "labelInserted";
            this.labelInserted.Size = new System.Drawing.Size(45, 13);
            this.labelInserted.TabIndex = 10;
            this.labelInserted.Text = "Inserted";
            // 
            // grpXML
            // 
            this.grpXML.Controls.Add(this.cbXMLWhitespace);
            this.grpXML.Controls.Add(this.chkXML);
            this.grpXML.Controls.Add(this.lblXMLWhitespace);
            this.grpXML.Location = new System.Drawing.Point(6, 160);
            this.grpXML.Name = "grpXML";
            this.grpXML.Size = new System.Drawing.Size(271, 112);
            this.grpXML.TabIndex = 9;
            this.grpXML.TabStop = false;
            this.grpXML.Text = "XML";
            // 
            // cbXMLWhitespace
            // 
            this.cbXMLWhitespace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbXMLWhitespace.Items.AddRange(new object[] {
            "Keep All Nodes",
            "Keep Significant Nodes",
            "Keep No Nodes"});
            this.cbXMLWhitespace.Location = new System.Drawing.Point(12, 74);
            this.cbXMLWhitespace.Name = "cbXMLWhitespace";
            this.cbXMLWhitespace.Size = new System.Drawing.Size(136, 21);
            this.cbXMLWhitespace.TabIndex = 2;
            // 
            // chkXML
            // 
            this.chkXML.AutoSize = true;
            this.chkXML.Location = new System.Drawing.Point(12, 24);
            this.chkXML.Name = "chkXML";
            this.chkXML.Size = new System.Drawing.Size(114, 17);
            this.chkXML.TabIndex = 0;
            this.chkXML.Text = "Treat data as XML";
            // 
            // lblXMLWhitespace
            // 
            this.lblXMLWhitespace.AutoSize = true;
            this.lblXMLWhitespace.Location = new System.Drawing.Point(12, 58);
            this.lblXMLWhitespace.Name = "lblXMLWhitespace";
            this.lblXMLWhitespace.Size = new System.Drawing.Size(89, 13);
            this.lblXMLWhitespace.TabIndex = 1;
            this.lblXMLWhitespace.Text = "XML whitespace:";
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.flowLayoutPanel1);
            this.grpGeneral.Controls.Add(this.chkIgnoreWhitespace);
            this.grpGeneral.Controls.Add(this.chkIgnoreCase);
            this.grpGeneral.Controls.Add(this.cbHashType);
            this.grpGeneral.Controls.Add(this.lblCompareBy);
            this.grpGeneral.Location = new System.Drawing.Point(6, 6);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Size = new System.Drawing.Size(271, 148);
            this.grpGeneral.TabIndex = 8;
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Text = "General";
            // 
            // chkBinary
            // 
            this.chkBinary.AutoSize = true;
            this.chkBinary.Location = new System.Drawing.Point(0, 3);
            this.chkBinary.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.chkBinary.Name = "chkBinary";
            this.chkBinary.Size = new System.Drawing.Size(99, 17);
            this.chkBinary.TabIndex = 0;
            this.chkBinary.Text = "Binary compare";
            // 
            // chkIgnoreWhitespace
            // 
            this.chkIgnoreWhitespace.AutoSize = true;
            this.chkIgnoreWhitespace.Location = new System.Drawing.Point(12, 72);
            this.chkIgnoreWhitespace.Name = "chkIgnoreWhitespace";
            this.chkIgnoreWhitespace.Size = new System.Drawing.Size(113, 17);
            this.chkIgnoreWhitespace.TabIndex = 3;
            this.chkIgnoreWhitespace.Text = "Ignore whitespace";
            // 
            // chkIgnoreCase
            // 
            this.chkIgnoreCase.AutoSize = true;
            this.chkIgnoreCase.Location = new System.Drawing.Point(12, 48);
            this.chkIgnoreCase.Name = "chkIgnoreCase";
            this.chkIgnoreCase.Size = new System.Drawing.Size(82, 17);
            this.chkIgnoreCase.TabIndex = 2;
            this.chkIgnoreCase.Text = "Ignore case";
            // 
            // cbHashType
            // 
            this.cbHashType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHashType.Items.AddRange(new object[] {
            ".NET HashCode",
            "CRC32",
            "Unique Index"});
            this.cbHashType.Location = new System.Drawing.Point(12, 112);
            this.cbHashType.Name = "cbHashType";
            this.cbHashType.Size = new System.Drawing.Size(136, 21);
            this.cbHashType.TabIndex = 5;
            // 
            // lblCompareBy
            // 
            this.lblCompareBy.AutoSize = true;
            this.lblCompareBy.Location = new System.Drawing.Point(12, 96);
            this.lblCompareBy.Name = "lblCompareBy";
            this.lblCompareBy.Size = new System.Drawing.Size(90, 13);
            this.lblCompareBy.TabIndex = 4;
            this.lblCompareBy.Text = "Compare lines by:";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.chkBinary);
            this.flowLayoutPanel1.Controls.Add(this.nudBinarySize);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 22);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(253, 24);
            this.flowLayoutPanel1.TabIndex = 6;
            this.nudBinarySize.Location = new System.Drawing.Point(105, 1);
            this.nudBinarySize.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.nudBinarySize.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.nudBinarySize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBinarySize.Name = "nudBinarySize";
            this.nudBinarySize.Size = new System.Drawing.Size(34, 20);
            this.nudBinarySize.TabIndex = 2;
            this.nudBinarySize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // insertedColorPicker
            // 
            this.insertedColorPicker.Color = System.Drawing.Color.Black;
            this.insertedColorPicker.Location = new System.Drawing.Point(59, 55);
            this.insertedColorPicker.Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
            this.insertedColorPicker.Name = "insertedColorPicker";
            this.insertedColorPicker.Size = new System.Drawing.Size(43, 21);
            this.insertedColorPicker.TabIndex = 16;
            this.insertedColorPicker.Text = "comboBoxColorPicker3";
            // 
            // deletedColorPicker
            // 
            this.deletedColorPicker.Color = System.Drawing.Color.Black;
            this.deletedColorPicker.Location = new System.Drawing.Point(59, 3);
            this.deletedColorPicker.Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
            this.deletedColorPicker.Name = "deletedColorPicker";
            this.deletedColorPicker.Size = new System.Drawing.Size(43, 20);
            this.deletedColorPicker.TabIndex = 14;
            this.deletedColorPicker.Text = "comboBoxColorPicker1";
            // 
            // changedColorPicker
            // 
            this.changedColorPicker.Color = System.Drawing.Color.Black;
            this.changedColorPicker.Location = new System.Drawing.Point(59, 29);
            this.changedColorPicker.Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
            this.changedColorPicker.Name = "changedColorPicker";
            this.changedColorPicker.Size = new System.Drawing.Size(43, 20);
            this.changedColorPicker.TabIndex = 15;
            this.changedColorPicker.Text = "comboBoxColorPicker2";
            // 
            // DiffOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(315, 383);
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiffOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.OptionsDlg_Load);
            this.tabOptions.ResumeLayout(false);
            this.tabPageFileDiff.ResumeLayout(false);
            this.tabPageView.ResumeLayout(false);
            this.grpComparingOptions.ResumeLayout(false);
            this.grpComparingOptions.PerformLayout();
            this.grpColors.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.grpXML.ResumeLayout(false);
            this.grpXML.PerformLayout();
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBinarySize)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
