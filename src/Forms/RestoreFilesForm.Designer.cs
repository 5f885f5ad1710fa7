namespace ASPhere.Forms {
	partial class RestoreFilesForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.btnRecoverAll = new System.Windows.Forms.Button();
			this.btnRecoverSelected = new System.Windows.Forms.Button();
			this.btnDontRecover = new System.Windows.Forms.Button();
			this.restoreFilesList = new System.Windows.Forms.ListView();
			this.lblLastOpenedFiles = new System.Windows.Forms.Label();
			this.panelHeader = new ASPhere.Controls.PanelHeader();
			this.lblRecover = new System.Windows.Forms.Label();
			this.panelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRecoverAll
			// 
			this.btnRecoverAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRecoverAll.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnRecoverAll.Location = new System.Drawing.Point(80, 317);
			this.btnRecoverAll.Name = "btnRecoverAll";
			this.btnRecoverAll.Size = new System.Drawing.Size(105, 23);
			this.btnRecoverAll.TabIndex = 8;
			this.btnRecoverAll.Text = "Rëcover all";
			this.btnRecoverAll.UseVisualStyleBackColor = true;
			this.btnRecoverAll.Click += new System.EventHandler(this.btnRecoverAll_Click);
			// 
			// btnRecoverSelected
			// 
			this.btnRecoverSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRecoverSelected.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnRecoverSelected.Enabled = false;
			this.btnRecoverSelected.Location = new System.Drawing.Point(191, 317);
			this.btnRecoverSelected.Name = "btnRecoverSelected";
			this.btnRecoverSelected.Size = new System.Drawing.Size(105, 23);
			this.btnRecoverSelected.TabIndex = 9;
			this.btnRecoverSelected.Text = "Recover selected";
			this.btnRecoverSelected.UseVisualStyleBackColor = true;
			this.btnRecoverSelected.Click += new System.EventHandler(this.btnRecoverSelected_Click);
			// 
			// btnDontRecover
			// 
			this.btnDontRecover.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDontRecover.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDontRecover.Location = new System.Drawing.Point(302, 317);
			this.btnDontRecover.Name = "btnDontRecover";
			this.btnDontRecover.Size = new System.Drawing.Size(105, 23);
			this.btnDontRecover.TabIndex = 10;
			this.btnDontRecover.Text = "Don't recover";
			this.btnDontRecover.UseVisualStyleBackColor = true;
			this.btnDontRecover.Click += new System.EventHandler(this.btnDontRecover_Click);
			// 
			// restoreFilesList
			// 
			this.restoreFilesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.restoreFilesList.HideSelection = false;
			this.restoreFilesList.Location = new System.Drawing.Point(12, 90);
			this.restoreFilesList.Name = "restoreFilesList";
			this.restoreFilesList.Size = new System.Drawing.Size(395, 200);
			this.restoreFilesList.TabIndex = 11;
			this.restoreFilesList.UseCompatibleStateImageBehavior = false;
			this.restoreFilesList.View = System.Windows.Forms.View.List;
			this.restoreFilesList.SelectedIndexChanged += new System.EventHandler(this.restoreFilesList_SelectedIndexChanged);
			// 
			// lblLastOpenedFiles
			// 
			this.lblLastOpenedFiles.AutoSize = true;
			this.lblLastOpenedFiles.Location = new System.Drawing.Point(12, 74);
			this.lblLastOpenedFiles.Name = "lblLastOpenedFiles";
			this.lblLastOpenedFiles.Size = new System.Drawing.Size(90, 13);
			this.lblLastOpenedFiles.TabIndex = 13;
			this.lblLastOpenedFiles.Text = "Last opened files:";
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = System.Drawing.SystemColors.Window;
			this.panelHeader.Controls.Add(this.lblRecover);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(419, 60);
			this.panelHeader.TabIndex = 12;
			// 
			// lblRecover
			// 
			this.lblRecover.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblRecover.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblRecover.Location = new System.Drawing.Point(12, 9);
			this.lblRecover.Name = "lblRecover";
			this.lblRecover.Size = new System.Drawing.Size(395, 33);
			this.lblRecover.TabIndex = 7;
			this.lblRecover.Text = "ASPhere was not correctly terminated last time. Do you want to recover the last opened files?";
			// 
			// RestoreFilesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(419, 352);
			this.Controls.Add(this.lblLastOpenedFiles);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.restoreFilesList);
			this.Controls.Add(this.btnDontRecover);
			this.Controls.Add(this.btnRecoverSelected);
			this.Controls.Add(this.btnRecoverAll);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RestoreFilesForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Restore files";
			this.panelHeader.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblRecover;
		private System.Windows.Forms.Button btnRecoverAll;
		private System.Windows.Forms.Button btnRecoverSelected;
		private System.Windows.Forms.Button btnDontRecover;
		private System.Windows.Forms.ListView restoreFilesList;
		private ASPhere.Controls.PanelHeader panelHeader;
		private System.Windows.Forms.Label lblLastOpenedFiles;
	}
}
