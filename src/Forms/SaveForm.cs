/*
 * Dialog listing unsaved documents in a display-only tree, with Yes, No and Cancel buttons that
 * carry the matching dialog results. SetItems fills the tree once before the dialog is shown.
 */
using System.Drawing;
using System.Windows.Forms;
using ASPhere.Controls;
using ASPhere.Files;
using ASPhere.Files.DocumentFiles;

namespace ASPhere.Forms
{
    public partial class SaveForm : Form
    {
        public SaveForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the first document that has a project gets a project node. Documents of that
        /// project nest under it, and all others, including those of other projects, go to the top
        /// level. A label becomes Title (Path) when the path is non-empty and differs from the
        /// title, e.g. a.aspx with web\a.aspx gives a.aspx (web\a.aspx).
        /// </summary>
        public void SetItems(DocumentTabStripItem[] docs)
        {
            ProjectFile pFile = null;
            TreeNode projNode = null;
            DocumentFile doc;

            //look for project
            foreach (DocumentTabStripItem item in docs)
            {
                doc = item.Document;
                if (doc.Project != null)
                {
                    pFile = doc.Project;
                    projNode = new TreeNode(doc.Project.ProjectName);
                    unsavedFilesTreeView.Nodes.Add(projNode);
                    break;
                }
            }

            //add items to respective node
            string name;
            TreeNode childNode;
            foreach (DocumentTabStripItem item in docs)
            {
                doc = item.Document;
                name = doc.Path.Length > 0 && item.Title != doc.Path ?
                    string.Format("{0} ({1})", item.Title, doc.Path) : item.Title;

                childNode = new TreeNode(name);

                if (pFile != null && pFile == doc.Project && projNode != null)
                    projNode.Nodes.Add(childNode);

                else
                    unsavedFilesTreeView.Nodes.Add(childNode);
            }

            unsavedFilesTreeView.ExpandAll();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Separator midway between the tree and the buttons: with designer values 290 + (317 -
            // 290) / 2 = 303 by integer division.
            int ypos = unsavedFilesTreeView.Bottom + (yesBtn.Top -
                unsavedFilesTreeView.Bottom) /2;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, ypos, Width, ypos);
        }

        private void unsavedFilesTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Cancelling every selection keeps the list display-only.
            e.Cancel = true;
        }
    }
}
