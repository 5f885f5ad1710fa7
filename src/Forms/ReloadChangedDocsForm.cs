/*
 * Shows a modal dialog that lists the paths of documents changed outside the editor and asks
 * whether to reload them; the Yes and No buttons close it with DialogResult.Yes or
 * DialogResult.No. Assigning ChangedDocuments fills the labels at once through SetForm, so the
 * array has to be set before the dialog is shown. The form only reports the choice, and the caller
 * does any reloading.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ASPhere.Files.DocumentFiles;
using ASPhere.Properties;

namespace ASPhere.Forms
{
    /// <summary>
    /// This form asks the user if he wants to reload the changed documents or not.
    /// </summary>
    public class ReloadChangedDocsForm : Form
    {
        /// <summary>
        /// Gets or sets the array of the changed documents. 
        /// Makes invoke to SetForm().
        /// </summary>
        public DocumentFile[] ChangedDocuments
        {
            get
            {
                return m_ChangedDocuments;
            }
            set
            {
                this.m_ChangedDocuments = value;
                // Each assignment rebuilds the labels, so a later assignment replaces the listed
                // paths.
                this.SetForm();
            }
        }

        public ReloadChangedDocsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This function sets the label in the form, so that the user knows 
        /// what to expect if he chooses "Yes".
        /// </summary>
        public void SetForm()
        {
            // With a null or empty array the designer texts and the form height stay as they are.
            if (m_ChangedDocuments == null || m_ChangedDocuments.Length == 0)
                return;
            // Build the text;
            StringBuilder builder = new StringBuilder();
            foreach (DocumentFile df in m_ChangedDocuments)
            {
                builder.Append(df.Path);
                // Every path ends with a line break, so the path list fills one line per document
                // plus a trailing empty line.
                builder.Append(Environment.NewLine);
            }
            filesLbl.Text = builder.ToString();
            // The wording follows the count: one document gets RELOAD_FILE, and two or more get
            // RELOAD_FILES.
            if (m_ChangedDocuments.Length == 1)
                textLbl.Text =  RELOAD_FILE;
            else textLbl.Text = RELOAD_FILES;
            // filesLbl sizes itself to its text, so the form grows by the height of the path list.
            // For example, with three paths the list spans four lines.
            Height += filesLbl.Height;
        }

        DocumentFile[] m_ChangedDocuments;
        private const string RELOAD_FILE = 
"This file has been modified outside of the source editor.\r\nDo you want to reload it?";
        private const string RELOAD_FILES = 
"These files have been modified outside of the source editor.\r\nDo you want to reload them?";

        #region Designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label textLbl;
        private Label filesLbl;
        private Button button1;
        private Button button3;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textLbl = new System.Windows.Forms.Label();
            this.filesLbl = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textLbl
            // 
            this.textLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textLbl.AutoSize = true;
            this.textLbl.Location = new System.Drawing.Point(12, 54);
            this.textLbl.Name = "textLbl";
            this.textLbl.Size = new System.Drawing.Size(51, 13);
            this.textLbl.TabIndex = 0;
            this.textLbl.Text = "This files ";
            // 
            // filesLbl
            // 
            this.filesLbl.AutoSize = true;
            this.filesLbl.Location = new System.Drawing.Point(12, 22);
            this.filesLbl.Name = "filesLbl";
            this.filesLbl.Size = new System.Drawing.Size(35, 13);
            this.filesLbl.TabIndex = 1;
            this.filesLbl.Text = "label2";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button1.Location = new System.Drawing.Point(98, 106);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(89, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Yes";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button3.DialogResult = System.Windows.Forms.DialogResult.No;
            this.button3.Location = new System.Drawing.Point(193, 106);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(89, 23);
            this.button3.TabIndex = 4;
            this.button3.Text = "No";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // ReloadChangedDocsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 141);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.filesLbl);
            this.Controls.Add(this.textLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReloadChangedDocsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ASPhere";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }

}
