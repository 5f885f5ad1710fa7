namespace ASPhere.Forms
{
    partial class NodesExplorer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodesExplorer));
            this.nodesTreeView = new System.Windows.Forms.TreeView();
            this.toolStrip2 = new ASPhere.Controls.ToolStripEx();
            this.searchBox = new ASPhere.Controls.ToolStripSearchTextBox();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.searchElName = new System.Windows.Forms.ToolStripMenuItem();
            this.searchElDesc = new System.Windows.Forms.ToolStripMenuItem();
            this.searchAttrName = new System.Windows.Forms.ToolStripMenuItem();
            this.searchAttrDesc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ignoreCase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // nodesTreeView
            // 
            this.nodesTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.nodesTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodesTreeView.HideSelection = false;
            this.nodesTreeView.Location = new System.Drawing.Point(0, 25);
            this.nodesTreeView.Margin = new System.Windows.Forms.Padding(0);
            this.nodesTreeView.Name = "nodesTreeView";
            this.nodesTreeView.ShowNodeToolTips = true;
            this.nodesTreeView.Size = new System.Drawing.Size(223, 272);
            this.nodesTreeView.TabIndex = 1;
            this.nodesTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.nodesTreeView_NodeMouseDoubleClick);
            this.nodesTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.nodesTreeView_ItemDrag);
            // 
            // toolStrip2
            // 
            this.toolStrip2.CanOverflow = false;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchBox,
            this.toolStripDropDownButton1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(223, 25);
            this.toolStrip2.TabIndex = 10;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // searchBox
            // 
            this.searchBox.ForeColor = System.Drawing.Color.DimGray;
            this.searchBox.IsSearchTextDisplayed = true;
            this.searchBox.Margin = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(95, 25);
            this.searchBox.TextChanged += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchElName,
            this.searchElDesc,
            this.searchAttrName,
            this.searchAttrDesc,
            this.toolStripSeparator1,
            this.ignoreCase});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButton1.Text = "Search options";
            // 
            // searchElName
            // 
            this.searchElName.CheckOnClick = true;
            this.searchElName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.searchElName.Name = "searchElName";
            this.searchElName.Size = new System.Drawing.Size(232, 22);
            this.searchElName.Text = "Search in element name";
            this.searchElName.Click += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // searchElDesc
            // 
            this.searchElDesc.CheckOnClick = true;
            this.searchElDesc.Name = "searchElDesc";
            this.searchElDesc.Size = new System.Drawing.Size(232, 22);
            this.searchElDesc.Text = "Search in element description";
            this.searchElDesc.Click += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // searchAttrName
            // 
            this.searchAttrName.CheckOnClick = true;
            this.searchAttrName.Name = "searchAttrName";
            this.searchAttrName.Size = new System.Drawing.Size(232, 22);
            this.searchAttrName.Text = "Search in attribute name";
            this.searchAttrName.Click += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // searchAttrDesc
            // 
            this.searchAttrDesc.CheckOnClick = true;
            this.searchAttrDesc.Name = "searchAttrDesc";
            this.searchAttrDesc.Size = new System.Drawing.Size(232, 22);
            this.searchAttrDesc.Text = "Search in attribute description";
            this.searchAttrDesc.Click += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(229, 6);
            // 
            // ignoreCase
            // 
            this.ignoreCase.CheckOnClick = true;
            this.ignoreCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ignoreCase.Name = "ignoreCase";
            this.ignoreCase.Size = new System.Drawing.Size(232, 22);
            this.ignoreCase.Text = "Ignore case";
            this.ignoreCase.Click += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // NodesExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(223, 297);
            this.Controls.Add(this.nodesTreeView);
            this.Controls.Add(this.toolStrip2);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NodesExplorer";
            this.ShowInTaskbar = false;
            this.TabText = "Nodes Explorer";
            this.Text = "Nodes Explorer";
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TreeView nodesTreeView;
        private ASPhere.Controls.ToolStripSearchTextBox searchBox;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem searchElName;
        private System.Windows.Forms.ToolStripMenuItem searchElDesc;
        private System.Windows.Forms.ToolStripMenuItem searchAttrName;
        private System.Windows.Forms.ToolStripMenuItem searchAttrDesc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ignoreCase;
        private ASPhere.Controls.ToolStripEx toolStrip2;
    }
}
