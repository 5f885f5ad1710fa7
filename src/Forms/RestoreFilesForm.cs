using System;
using System.Drawing;
using System.Windows.Forms;
using ASPhere.Files;

namespace ASPhere.Forms {
	/// <summary>
	/// The dialog for restoring previously used files.
	/// </summary>
	public partial class RestoreFilesForm : Form {
		private StoredFileInfoCollection restoredFiles;

		/// <summary>
		/// Occurs when the user clicks the "recover all" button.
		/// </summary>
		public event EventHandler RestoreAll;
		
		/// <summary>
		/// Occurs when the user clicks the "recover selected" button.
		/// </summary>
		public event EventHandler RestoreSelected;

		/// <summary>
		/// Occurs when the user clicks the "don't recover" button.
		/// </summary>
		public event EventHandler DontRestore;

		/// <summary>
		/// The files that were selected for restoring.
		/// </summary>
		public StoredFileInfoCollection SelectedFiles {
			get {
				// Each read builds a new collection, which is empty when nothing is selected.
				// Items whose Tag is not a StoredFileInfo are skipped.
				StoredFileInfoCollection col = new StoredFileInfoCollection();
				foreach (ListViewItem item in restoreFilesList.SelectedItems) {
					if (item.Tag is StoredFileInfo) {
						col.Add(item.Tag as StoredFileInfo);
					}
				}
				return col;
			}
		}

		/// <summary>
		/// All files which will be restored.
		/// </summary>
		public StoredFileInfoCollection AllFiles {
			get {
				return restoredFiles;
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the RestoreFilesForm class.
		/// </summary>
		public RestoreFilesForm() {
			InitializeComponent();
			// Keeps AllFiles non-null when no files are given.
			this.restoredFiles = new StoredFileInfoCollection();
		}

		/// <summary>
		/// Initializes a new instance of the RestoreFilesForm class.
		/// </summary>
		public RestoreFilesForm(StoredFileInfoCollection restoredFiles) {
			InitializeComponent();
			this.restoredFiles = restoredFiles;
			restoreFilesList.SuspendLayout();
			foreach (StoredFileInfo info in restoredFiles) {
				ListViewItem lvi = new ListViewItem();
				lvi.Tag = info;
				// Items with no AdditionalInfo get a placeholder label.
				lvi.Text = string.IsNullOrEmpty(info.AdditionalInfo) ? "[Unnamed document]" : info.AdditionalInfo;
				restoreFilesList.Items.Add(lvi);
			}
			restoreFilesList.ResumeLayout();
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);

			// Halfway between the list and the buttons. With the designer sizes the list ends at
			// 290 and the buttons start at 317, so y = 290 + 27 / 2 = 303 (integer division).
			int y = restoreFilesList.Bottom + (btnRecoverAll.Top - restoreFilesList.Bottom) / 2;
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width, y);			
		}

		private void restoreFilesList_SelectedIndexChanged(object sender, EventArgs e) {
			// The button starts disabled, so it can only be clicked while at least one item is
			// selected.
			btnRecoverSelected.Enabled = (restoreFilesList.SelectedItems.Count > 0);
		}

		private void btnDontRecover_Click(object sender, EventArgs e) {
			if (DontRestore != null) {
				DontRestore(this, e);
			}
		}

		private void btnRecoverSelected_Click(object sender, EventArgs e) {
			if (RestoreSelected != null) {
				RestoreSelected(this, e);
			}
		}

		private void btnRecoverAll_Click(object sender, EventArgs e) {
			if (RestoreAll != null) {
				RestoreAll(this, e);
			}
		}
	}
}
