namespace ASPhere.Controls {
    partial class PropViewer {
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.propVSplitContainer = new SplitContainerEx(components);
            this.propVSplitContainer.Panel1.SuspendLayout();
            this.propVSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // propVSplitContainer
            // 
            this.propVSplitContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.propVSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.propVSplitContainer.Name = "propVSplitContainer";
            this.propVSplitContainer.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(
propVSplitContainer_Panel1_Paint);
            this.propVSplitContainer.Size = new System.Drawing.Size(133, 146);
            this.propVSplitContainer.SplitterDistance = 60;
            this.propVSplitContainer.TabIndex = 0;
            // 
            // PropViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.propVSplitContainer);
            this.Name = "PropViewer";
            this.Size = new System.Drawing.Size(133, 195);
            this.propVSplitContainer.Panel1.ResumeLayout(false);
            this.propVSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private SplitContainerEx propVSplitContainer;
    }
}
