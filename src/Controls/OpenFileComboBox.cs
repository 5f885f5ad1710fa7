/*
 * Offers known file paths followed by an open-file entry; picking a path, or a file chosen in the
 * dialog that entry opens, stores it in FilePath, which raises FileSelected only when the path
 * differs. The changing flag marks list and selection edits made by the class itself, so
 * OnSelectedIndexChanged ignores them. Owner drawing shows a dim italic placeholder while nothing
 * is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace ASPhere.Controls {

    [DefaultEvent("FileSelected")]
    public class OpenFileComboBox : ComboBox {

        /// <summary>
        /// Kept as the last item: SetFiles appends it after the files, and chosen files are
        /// inserted at index 0 ahead of it.
        /// </summary>
        private const string OPEN_FILE = "<Open new file...>";
        private const string SELECT = "<Select>";
        /// <summary>
        /// True while the class edits items or selection itself, because those edits re-enter
        /// OnSelectedIndexChanged, which must not then open the dialog or set FilePath.
        /// </summary>
        private bool changing;
        /// <summary>
        /// Text saved when the list opens and put back if the dialog is cancelled.
        /// </summary>
        private string oldText;
        private Font italicFont;

        public event EventHandler FileSelected;
        protected virtual void OnFileSelected(EventArgs e) {
            if (FileSelected != null)
                FileSelected(this, e);
        }

        [Browsable(false)]
        public string FilePath {
            get { return filePath; }
            internal set {
                if (filePath != value) {
                    filePath = value;
                    OnFileSelected(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This property is not relevant for this class.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new ComboBox.ObjectCollection Items {
            get { return base.Items; }
        }

        private string filePath = "";

        public OpenFileComboBox() {
            italicFont = new Font(this.Font, FontStyle.Italic);
            ContextMenuStrip = new ContextMenuStrip();
            changing = true;
            Text = SELECT;
            Items.Add(OPEN_FILE);
            changing = false;
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void Dispose(bool disposing) {
            if (disposing)
                italicFont.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Replaces the list with the given files plus the open entry; FilePath keeps its previous
        /// value.
        /// </summary>
        public void SetFiles(string[] files) {
            changing = true;
            Items.Clear();
            if (files.Length > 0) {
                Items.AddRange(files);
            }
            Items.Add(OPEN_FILE);
            Text = SELECT;
            changing = false;
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            base.OnKeyDown(e);
            // Marks every key as not passed on to the underlying control, so a selection can only
            // be made with the mouse.
            e.SuppressKeyPress = true;
        }

        protected override void OnDropDown(EventArgs e) {
            oldText = Text;
            base.OnDropDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e) {
            base.OnSelectedIndexChanged(e);

            if (changing)
                return;

            string selected = SelectedItem != null ? SelectedItem.ToString() : "";
            if (string.IsNullOrEmpty(selected))
                return;

            // Example: with items [a.config, open entry], choosing b.config in the dialog gives
            // [b.config, a.config, open entry], selects index 0 and sets FilePath to b.config.
            if (selected == OPEN_FILE) {
                using (OpenFileDialog openDialog = new OpenFileDialog()) {
                    openDialog.FileName = "web";
                    openDialog.Filter = "Config files|*.config|XML files|*.xml|All files|*.*";
                    changing = true;
                    if (openDialog.ShowDialog() == DialogResult.OK) {
                        Items.Insert(0, openDialog.FileName);
                        FilePath = openDialog.FileName;
                        SelectedIndex = 0;
                    } else {
                        SelectedItem = null;
                        this.Text = oldText;
                    }
                    changing = false;
                }
            } else {
                FilePath = selected;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e) {
            // A negative index is the closed box with nothing selected; it gets no background and
            // shows the placeholder in italic ControlDark.
            if (e.Index >= 0)
                e.DrawBackground();

            string s = e.Index < 0 ? SELECT : Items[e.Index].ToString();
            Font font = e.Index < 0 ? italicFont : this.Font;
            Color color = e.Index < 0 ? SystemColors.ControlDark : e.ForeColor;
            TextRenderer.DrawText(e.Graphics, s, font, e.Bounds, color, TextFormatFlags.VerticalCenter);

            base.OnDrawItem(e);
        }
    }
}
