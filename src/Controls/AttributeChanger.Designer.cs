namespace ASPhere.Controls
{
    partial class AttributeChanger
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox addPictBox;
        private System.Windows.Forms.PictureBox remPictBox;
        private System.Windows.Forms.PictureBox arrowUpPictBox;
        private System.Windows.Forms.PictureBox arrowDownPictBox;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.addPictBox = new System.Windows.Forms.PictureBox();
            this.remPictBox = new System.Windows.Forms.PictureBox();
            this.arrowUpPictBox = new System.Windows.Forms.PictureBox();
            this.arrowDownPictBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.addPictBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.remPictBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowUpPictBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowDownPictBox)).BeginInit();
            this.SuspendLayout();
            // 
            // addPictBox
            // 
            this.addPictBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addPictBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addPictBox.Image = global::ASPhere.Properties.Resources.tick;
            this.addPictBox.Location = new System.Drawing.Point(118, 0);
            this.addPictBox.Name = "addPictBox";
            this.addPictBox.Size = new System.Drawing.Size(16, 16);
            this.addPictBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.addPictBox.TabIndex = 1;
            this.addPictBox.TabStop = false;
            this.addPictBox.Click += new System.EventHandler(this.addPictBox_Click);
            // 
            // remPictBox
            // 
            this.remPictBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.remPictBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.remPictBox.Image = global::ASPhere.Properties.Resources.cross;
            this.remPictBox.Location = new System.Drawing.Point(118, 0);
            this.remPictBox.Name = "remPictBox";
            this.remPictBox.Size = new System.Drawing.Size(16, 16);
            this.remPictBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.remPictBox.TabIndex = 0;
            this.remPictBox.TabStop = false;
            this.remPictBox.Click += new System.EventHandler(this.remPictBox_Click);
            // 
            // arrowUpPictBox
            // 
            this.arrowUpPictBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.arrowUpPictBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.arrowUpPictBox.Image = global::ASPhere.Properties.Resources.blue_arrow_up;
            this.arrowUpPictBox.Location = new System.Drawing.Point(103, 2);
            this.arrowUpPictBox.Name = "arrowUpPictBox";
            this.arrowUpPictBox.Size = new System.Drawing.Size(16, 16);
            this.arrowUpPictBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.arrowUpPictBox.TabIndex = 2;
            this.arrowUpPictBox.TabStop = false;
            this.arrowUpPictBox.Visible = false;
            this.arrowUpPictBox.Click += new System.EventHandler(this.arrowUpPictBox_Click);
            // 
            // arrowDownPictBox
            // 
            this.arrowDownPictBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.arrowDownPictBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.arrowDownPictBox.Image = global::ASPhere.Properties.Resources.blue_arrow_down;
            this.arrowDownPictBox.Location = new System.Drawing.Point(103, 2);
            this.arrowDownPictBox.Name = "arrowDownPictBox";
            this.arrowDownPictBox.Size = new System.Drawing.Size(16, 16);
            this.arrowDownPictBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.arrowDownPictBox.TabIndex = 3;
            this.arrowDownPictBox.TabStop = false;
            this.arrowDownPictBox.Visible = false;
            this.arrowDownPictBox.Click += new System.EventHandler(this.arrowDownPictBox_Click);
            // 
            // AttributeChanger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.arrowDownPictBox);
            this.Controls.Add(this.arrowUpPictBox);
            this.Controls.Add(this.addPictBox);
            this.Controls.Add(this.remPictBox);
            this.Name = "AttributeChanger";
            this.Size = new System.Drawing.Size(134, 19);
            ((System.ComponentModel.ISupportInitialize)(this.addPictBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remPictBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowUpPictBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrowDownPictBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
