namespace ASPhere.Controls
{
	partial class DocumentTabStripItem
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentTabStripItem));
			this.splitContainer1 = new ASPhere.Controls.SplitContainerEx(this.components);
			this.nodesViewer = new ASPhere.Controls.NodesViewer();
			this.syntaxBox = new Alsing.Windows.Forms.SyntaxBoxControl();
			this.editorCMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cutContextMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.copyContextMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteContextMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.selectAllContextMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.reformatContextMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.syntaxDocument1 = new Alsing.SourceCode.SyntaxDocument(this.components);
			this.buttonsImageList = new System.Windows.Forms.ImageList(this.components);
			this.toolStripView = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonCode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDesign = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSplitView = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonHorizontal = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonVertical = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.editorCMenuStrip.SuspendLayout();
			this.toolStripView.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.nodesViewer);
			this.splitContainer1.Panel1MinSize = 50;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.syntaxBox);
			this.splitContainer1.Panel2MinSize = 50;
			this.splitContainer1.Size = new System.Drawing.Size(676, 317);
			this.splitContainer1.SplitterDistance = 156;
			this.splitContainer1.TabIndex = 0;
			this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
			// 
			// nodesViewer
			// 
			this.nodesViewer.AllowDrop = true;
			this.nodesViewer.AutoScroll = true;
			this.nodesViewer.AutoScrollMinSize = new System.Drawing.Size(0, 2);
			this.nodesViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nodesViewer.Location = new System.Drawing.Point(0, 0);
			this.nodesViewer.Name = "nodesViewer";
			this.nodesViewer.Size = new System.Drawing.Size(676, 156);
			this.nodesViewer.TabIndex = 0;
			this.nodesViewer.DragDrop += new System.Windows.Forms.DragEventHandler(this.nodesViewer_DragDrop);
			this.nodesViewer.NodeSelectedChanged += new System.EventHandler(this.nodesViewer_NodeSelectedChanged);
			this.nodesViewer.DragEnter += new System.Windows.Forms.DragEventHandler(this.nodesViewer_DragEnter);
			// 
			// syntaxBox
			// 
			this.syntaxBox.ActiveView = Alsing.Windows.Forms.ActiveView.BottomRight;
			this.syntaxBox.AllowDrop = true;
			this.syntaxBox.AutoListPosition = null;
			this.syntaxBox.AutoListSelectedText = "a123";
			this.syntaxBox.AutoListVisible = false;
			this.syntaxBox.BackColor = System.Drawing.Color.White;
			this.syntaxBox.BorderStyle = Alsing.Windows.Forms.BorderStyle.None;
			this.syntaxBox.ContextMenuStrip = this.editorCMenuStrip;
			this.syntaxBox.CopyAsRTF = false;
			this.syntaxBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.syntaxBox.Document = this.syntaxDocument1;
			this.syntaxBox.FontName = "Courier new";
			this.syntaxBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.syntaxBox.InactiveSelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
			this.syntaxBox.InactiveSelectionForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.syntaxBox.InfoTipCount = 1;
			this.syntaxBox.InfoTipPosition = null;
			this.syntaxBox.InfoTipSelectedIndex = 1;
			this.syntaxBox.InfoTipVisible = false;
			this.syntaxBox.Location = new System.Drawing.Point(0, 0);
			this.syntaxBox.LockCursorUpdate = false;
			this.syntaxBox.Name = "syntaxBox";
			this.syntaxBox.ShowGutterMargin = false;
			this.syntaxBox.ShowScopeIndicator = false;
			this.syntaxBox.Size = new System.Drawing.Size(676, 157);
			this.syntaxBox.SmoothScroll = false;
			this.syntaxBox.SplitviewH = -4;
			this.syntaxBox.SplitviewV = -4;
			this.syntaxBox.TabGuideColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
			this.syntaxBox.TabIndex = 1;
			this.syntaxBox.WhitespaceColor = System.Drawing.SystemColors.ControlDark;
			this.syntaxBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.syntaxBox_DragDrop);
			this.syntaxBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.syntaxBox_DragEnter);
			this.syntaxBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.codeEditorControl_KeyPress);
			this.syntaxBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.codeEditorControl_KeyUp);
			this.syntaxBox.SelectionChange += new System.EventHandler(this.codeEditorControl_SelectionChange);
			this.syntaxBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.codeEditorControl_KeyDown);
			this.syntaxBox.TextChanged += new System.EventHandler(this.codeEditorControl_TextChanged);
			// 
			// editorCMenuStrip
			// 
			this.editorCMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutContextMenu,
            this.copyContextMenu,
            this.pasteContextMenu,
            this.selectAllContextMenu,
            this.toolStripMenuItem2,
            this.reformatContextMenu});
			this.editorCMenuStrip.Name = "contextMenuStrip1";
			this.editorCMenuStrip.Size = new System.Drawing.Size(182, 120);
			this.editorCMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.editorCMenuStrip_Opening);
			// 
			// cutContextMenu
			// 
			this.cutContextMenu.Enabled = false;
			this.cutContextMenu.Image = ((System.Drawing.Image)(resources.GetObject("cutContextMenu.Image")));
			this.cutContextMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cutContextMenu.Name = "cutContextMenu";
			this.cutContextMenu.Size = new System.Drawing.Size(181, 22);
			this.cutContextMenu.Text = "Cu&t";
			this.cutContextMenu.Click += new System.EventHandler(this.cutContextMenu_Click);
			// 
			// copyContextMenu
			// 
			this.copyContextMenu.Enabled = false;
			this.copyContextMenu.Image = ((System.Drawing.Image)(resources.GetObject("copyContextMenu.Image")));
			this.copyContextMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.copyContextMenu.Name = "copyContextMenu";
			this.copyContextMenu.Size = new System.Drawing.Size(181, 22);
			this.copyContextMenu.Text = "&Copy";
			this.copyContextMenu.Click += new System.EventHandler(this.copyContextMenu_Click);
			// 
			// pasteContextMenu
			// 
			this.pasteContextMenu.Enabled = false;
			this.pasteContextMenu.Image = ((System.Drawing.Image)(resources.GetObject("pasteContextMenu.Image")));
			this.pasteContextMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.pasteContextMenu.Name = "pasteContextMenu";
			this.pasteContextMenu.Size = new System.Drawing.Size(181, 22);
			this.pasteContextMenu.Text = "&Paste";
			this.pasteContextMenu.Click += new System.EventHandler(this.pasteContextMenu_Click);
			// 
			// selectAllContextMenu
			// 
			this.selectAllContextMenu.Name = "selectAllContextMenu";
			this.selectAllContextMenu.Size = new System.Drawing.Size(181, 22);
			this.selectAllContextMenu.Text = "Select &all";
			this.selectAllContextMenu.Click += new System.EventHandler(this.selectAllContextMenu_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(178, 6);
			// 
			// reformatContextMenu
			// 
			this.reformatContextMenu.Name = "reformatContextMenu";
			this.reformatContextMenu.Size = new System.Drawing.Size(181, 22);
			this.reformatContextMenu.Text = "Reformat document";
			this.reformatContextMenu.Click += new System.EventHandler(this.reformatContextMenu_Click);
			// 
			// syntaxDocument1
			// 
			this.syntaxDocument1.Lines = new string[] {
        ""};
			this.syntaxDocument1.MaxUndoBufferSize = 1000;
			this.syntaxDocument1.Modified = false;
			this.syntaxDocument1.UndoStep = 0;
			// 
			// buttonsImageList
			// 
			this.buttonsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonsImageList.ImageStream")));
			this.buttonsImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.buttonsImageList.Images.SetKeyName(0, "code.png");
			this.buttonsImageList.Images.SetKeyName(1, "design.png");
			this.buttonsImageList.Images.SetKeyName(2, "both.png");
			this.buttonsImageList.Images.SetKeyName(3, "horizontal.png");
			this.buttonsImageList.Images.SetKeyName(4, "vertical.png");
			// 
			// toolStripView
			// 
			this.toolStripView.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStripView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCode,
            this.toolStripButtonDesign,
            this.toolStripButtonSplitView,
            this.toolStripSeparator1,
            this.toolStripButtonHorizontal,
            this.toolStripButtonVertical});
			this.toolStripView.Location = new System.Drawing.Point(0, 317);
			this.toolStripView.Name = "toolStripView";
			this.toolStripView.Size = new System.Drawing.Size(676, 25);
			this.toolStripView.TabIndex = 10;
			this.toolStripView.Text = "toolStrip1";
			// 
			// toolStripButtonCode
			// 
			this.toolStripButtonCode.CheckOnClick = true;
			this.toolStripButtonCode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCode.Image")));
			this.toolStripButtonCode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonCode.Margin = new System.Windows.Forms.Padding(8, 1, 0, 2);
			this.toolStripButtonCode.Name = "toolStripButtonCode";
			this.toolStripButtonCode.Size = new System.Drawing.Size(55, 22);
			this.toolStripButtonCode.Text = "Code";
			this.toolStripButtonCode.CheckedChanged += new System.EventHandler(this.ViewStyleChanged);
			// 
			// toolStripButtonDesign
			// 
			this.toolStripButtonDesign.CheckOnClick = true;
			this.toolStripButtonDesign.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDesign.Image")));
			this.toolStripButtonDesign.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDesign.Name = "toolStripButtonDesign";
			this.toolStripButtonDesign.Size = new System.Drawing.Size(63, 22);
			this.toolStripButtonDesign.Text = "Design";
			this.toolStripButtonDesign.CheckedChanged += new System.EventHandler(this.ViewStyleChanged);
			// 
			// toolStripButtonSplitView
			// 
			this.toolStripButtonSplitView.CheckOnClick = true;
			this.toolStripButtonSplitView.Image = global::ASPhere.Properties.Resources.both;
			this.toolStripButtonSplitView.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSplitView.Name = "toolStripButtonSplitView";
			this.toolStripButtonSplitView.Size = new System.Drawing.Size(78, 22);
			this.toolStripButtonSplitView.Text = "Split View";
			this.toolStripButtonSplitView.CheckedChanged += new System.EventHandler(this.ViewStyleChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonHorizontal
			// 
			this.toolStripButtonHorizontal.CheckOnClick = true;
			this.toolStripButtonHorizontal.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHorizontal.Image")));
			this.toolStripButtonHorizontal.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHorizontal.Name = "toolStripButtonHorizontal";
			this.toolStripButtonHorizontal.Size = new System.Drawing.Size(82, 22);
			this.toolStripButtonHorizontal.Text = "Horizontal";
			this.toolStripButtonHorizontal.CheckedChanged += new System.EventHandler(this.HorizontalVerticalChanged);
			// 
			// toolStripButtonVertical
			// 
			this.toolStripButtonVertical.CheckOnClick = true;
			this.toolStripButtonVertical.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonVertical.Image")));
			this.toolStripButtonVertical.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonVertical.Name = "toolStripButtonVertical";
			this.toolStripButtonVertical.Size = new System.Drawing.Size(66, 22);
			this.toolStripButtonVertical.Text = "Vertical";
			this.toolStripButtonVertical.CheckedChanged += new System.EventHandler(this.HorizontalVerticalChanged);
			// 
			// DocumentTabStripItem
			// 
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStripView);
			this.Name = "DocumentTabStripItem";
			this.Size = new System.Drawing.Size(676, 342);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.editorCMenuStrip.ResumeLayout(false);
			this.toolStripView.ResumeLayout(false);
			this.toolStripView.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private SplitContainerEx splitContainer1;
		private NodesViewer nodesViewer;
		private System.Windows.Forms.ContextMenuStrip editorCMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem cutContextMenu;
		private System.Windows.Forms.ToolStripMenuItem copyContextMenu;
		private System.Windows.Forms.ToolStripMenuItem pasteContextMenu;
		private System.Windows.Forms.ToolStripMenuItem selectAllContextMenu;
		private Alsing.SourceCode.SyntaxDocument syntaxDocument1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem reformatContextMenu;
		private System.Windows.Forms.ImageList buttonsImageList;
		private Alsing.Windows.Forms.SyntaxBoxControl syntaxBox;
		private System.Windows.Forms.ToolStrip toolStripView;
		private System.Windows.Forms.ToolStripButton toolStripButtonCode;
		private System.Windows.Forms.ToolStripButton toolStripButtonDesign;
		private System.Windows.Forms.ToolStripButton toolStripButtonSplitView;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButtonHorizontal;
		private System.Windows.Forms.ToolStripButton toolStripButtonVertical;
	}
}
