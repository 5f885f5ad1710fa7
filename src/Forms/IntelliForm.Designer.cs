using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ASPhere.IntelliSense;

namespace ASPhere.Forms {
    partial class IntelliForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ImageList itemsImageList;
        private IntelliListView itemsListView;
        private ColumnHeader itemsColumn;
        class IntelliListView : ListView {
            protected override void OnKeyPress(KeyPressEventArgs e)
            {
            	e.Handled = true;
            	base.OnKeyPress (e);
            }
        
        }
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntelliForm));
			this.itemsImageList = new System.Windows.Forms.ImageList(this.components);
			this.itemsListView = new IntelliForm.IntelliListView();
			this.itemsColumn = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			//
			// itemsImageList
			//
			this.itemsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("itemsImageList.ImageStream")));
			this.itemsImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.itemsImageList.Images.SetKeyName(0, "propIcon.png");
			this.itemsImageList.Images.SetKeyName(1, "attrValue.png");
			this.itemsImageList.Images.SetKeyName(2, "cdataIcon.png");
			this.itemsImageList.Images.SetKeyName(3, "commentIcon.png");
			this.itemsImageList.Images.SetKeyName(4, "elIcon.png");
			this.itemsImageList.Images.SetKeyName(5, "instructIcon.png");
			//
			// itemsListView
			//
			this.itemsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.itemsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.itemsColumn});
			this.itemsListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemsListView.FullRowSelect = true;
			this.itemsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.itemsListView.Location = new System.Drawing.Point(0, 0);
			this.itemsListView.MultiSelect = false;
			this.itemsListView.Name = "itemsListView";
			this.itemsListView.ShowGroups = false;
			this.itemsListView.ShowItemToolTips = true;
			this.itemsListView.Size = new System.Drawing.Size(139, 104);
			this.itemsListView.SmallImageList = this.itemsImageList;
			this.itemsListView.TabIndex = 2;
			this.itemsListView.UseCompatibleStateImageBehavior = false;
			this.itemsListView.View = System.Windows.Forms.View.Details;
			this.itemsListView.SelectedIndexChanged += new System.EventHandler(this.itemsListView_SelectedIndexChanged);
			this.itemsListView.DoubleClick += new System.EventHandler(this.itemsListView_DoubleClick);
			this.itemsListView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.itemsListView_KeyPress);
			this.itemsListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemsListView_KeyDown);
			//
			// itemsColumn
			//
			this.itemsColumn.Text = "";
			this.itemsColumn.Width = 25;
			//
			// IntelliForm
			//
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(139, 104);
			this.ControlBox = false;
			this.Controls.Add(this.itemsListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(60, 0);
			this.Name = "IntelliForm";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
        }

        #endregion
    }
}
