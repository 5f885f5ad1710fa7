/*
 * Shows the current ProjectFile as a tree, with one root node for the project and one child per
 * document, and keeps docsNodes pairing each document with its node so a selected node can be
 * mapped back to its ProjectFileInfo. Each node's state is encoded in its image index, and the
 * context menu reads it back from there. Opening, adding and excluding files only raise events for
 * a host to handle. Renaming and drag-drop change and save the project directly. The tree is a
 * snapshot, so DrawTreeView must run again after the project's documents change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ASPhere.Files;
using ASPhere.Files.DocumentFiles;

using WeifenLuo.WinFormsUI.Docking;

namespace ASPhere.Forms
{
    public partial class ProjectExplorer : DockContent
    {
        private ProjectFile currentProject;
        /// <summary>
        /// Set only by the rename menu item and cleared by BeforeLabelEdit, so a label edit can
        /// start only from that menu even though LabelEdit is on.
        /// </summary>
        private bool renameClicked = false;

        /// <summary>
        /// Indices into imageList1 in its designer order; each unloaded icon is its loaded icon
        /// plus one, which DrawTreeView relies on, so the pairs must stay adjacent.
        /// </summary>
        private const int ICON_PROJECT_LOAD = 0;
        private const int ICON_PROJECT_UNLOAD = 1;
        private const int ICON_XMLFILE_LOAD = 2;
        private const int ICON_XMLFILE_UNLOAD = 3;
        private const int ICON_TEXTFILE_LOAD = 4;
        private const int ICON_TEXTFILE_UNLOAD = 5;
        private const int ICON_CONFIGFILE_LOAD = 6;
        private const int ICON_CONFIGFILE_UNLOAD = 7;

        /// <summary>
        /// Created on first use for missing-file nodes and reused on later redraws instead of
        /// building a new Font each time.
        /// </summary>
        private Font italicFont;

        /// <summary>
        /// Links a document to the tree node drawn for it; DrawTreeView rebuilds every pair, so
        /// pairs kept from an earlier draw refer to discarded nodes.
        /// </summary>
        private struct DocumentNodePair
        {
            public readonly ProjectFileInfo ProjectFile;
            public readonly TreeNode TreeNode;

            public DocumentNodePair(ProjectFileInfo pf, TreeNode tn)
            {
                ProjectFile = pf;
                TreeNode = tn;
            }
        }

        private List<DocumentNodePair> docsNodes = new List<DocumentNodePair>();

        public ProjectExplorer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter redraws only when a different project reference is assigned; changes inside
        /// the same project need an explicit DrawTreeView.
        /// </summary>
        public ProjectFile Project
        {
            get { return currentProject; }
            set
            {
                if (currentProject != value)
                {
                    currentProject = value;
                    DrawTreeView();
                }
            }
        }

        /// <summary>
        /// Yields null for the root node, the placeholder node or no selection, since only document
        /// nodes are stored in docsNodes. The setter matches by reference and changes nothing if
        /// the value is not listed.
        /// </summary>
        public ProjectFileInfo SelectedItem
        {
            get
            {
                if (docsNodes.Count == 0 || projectTreeView.SelectedNode == null)
                { return null; }

                foreach (DocumentNodePair pn in docsNodes)
                {
                    if (pn.TreeNode == projectTreeView.SelectedNode)
                    {
                        return pn.ProjectFile;
                    }
                }

                return null;
            }
            set
            {
                foreach (DocumentNodePair pn in docsNodes)
                {
                    if (pn.ProjectFile == value)
                    {
                        projectTreeView.SelectedNode = pn.TreeNode;
                        break;
                    }
                }
            }
        }

        public void DrawTreeView()
        {
            docsNodes.Clear();
            projectTreeView.Nodes.Clear();

            if (currentProject == null)
            {
                // Uses the unloaded project icon, which makes projContextMenuStrip_Opening refuse
                // to show a menu for this node.
                TreeNode t = new TreeNode("(no project loaded)", ICON_PROJECT_UNLOAD, ICON_PROJECT_UNLOAD);
                t.NodeFont = new Font(projectTreeView.Font, FontStyle.Italic);
                projectTreeView.Nodes.Add(t);
                return;
            }

            TreeNode pNode = new TreeNode(currentProject.ProjectName, ICON_PROJECT_LOAD, ICON_PROJECT_LOAD);

            string nodeText;
            int nodeIconIndex;
            TreeNode node;
            foreach (ProjectFileInfo p in currentProject.Documents)
            {
                // An empty alias falls back to the full path.
                nodeText = p.Alias.Length > 0 ? p.Alias : p.Path;
                // FileType values not named in the switch keep index 0, the project icon. Example:
                // an existing Text file gets 4 and a missing one gets 5.
                nodeIconIndex = 0;
                switch (p.FileType)
                {
                    case FileType.Text: nodeIconIndex = ICON_TEXTFILE_LOAD; break;
                    case FileType.WebConfig: nodeIconIndex = ICON_CONFIGFILE_LOAD; break;
                    case FileType.XML: nodeIconIndex = ICON_XMLFILE_LOAD; break;
                }
                if (!p.FileExists)
                {
                    nodeIconIndex++; // increase the index by one to get the correct index
                }
                node = new TreeNode(nodeText, nodeIconIndex, nodeIconIndex);

                if (!p.FileExists)
                {
                    // One italic font serves every missing file, redraw after redraw.
                    node.NodeFont = italicFont ?? (italicFont = new Font(projectTreeView.Font, FontStyle.Italic));
                }

                pNode.Nodes.Add(node);

                docsNodes.Add(new DocumentNodePair(p, node));
            }

            pNode.ExpandAll();
            projectTreeView.Nodes.Add(pNode);

            // Sorting reorders nodes by text; docsNodes holds node references rather than
            // positions, so the mapping survives.
            projectTreeView.Sort();
        }

        private void ProjectExplorer_Load(object sender, EventArgs e)
        {
            DrawTreeView();
        }

        /// <summary>
        /// With no selection the menu is cancelled. The root node gets the add and rename items,
        /// and document nodes get Open and Exclude. Open is disabled when the file is missing.
        /// Properties is always hidden.
        /// </summary>
        private void projContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (projectTreeView.SelectedNode == null)
            {
                e.Cancel = true;
                return;
            }

            // Node kind and state are read from the image index set in DrawTreeView, not from
            // docsNodes.
            bool project = projectTreeView.SelectedNode.ImageIndex == ICON_PROJECT_LOAD ||
                projectTreeView.SelectedNode.ImageIndex == ICON_PROJECT_UNLOAD;
            bool unloaded = projectTreeView.SelectedNode.ImageIndex == ICON_PROJECT_UNLOAD ||
                projectTreeView.SelectedNode.ImageIndex == ICON_XMLFILE_UNLOAD ||
                projectTreeView.SelectedNode.ImageIndex == ICON_TEXTFILE_UNLOAD ||
                projectTreeView.SelectedNode.ImageIndex == ICON_CONFIGFILE_UNLOAD;

            // Only the placeholder node is both a project node and unloaded.
            if (project && unloaded)
            {
                e.Cancel = true;
                return;
            }

            addExistingFileToProjectToolStripMenuItem.Visible = project;
            addNewFileToolStripMenuItem.Visible = project;
            renameToolStripMenuItem.Visible = project;
            propertiesToolStripMenuItem.Visible = false;

            openToolStripMenuItem.Visible = !project;
            openToolStripMenuItem.Enabled = !unloaded;
            excludeFromProjectToolStripMenuItem.Visible = !project;
        }

        /// <summary>
        /// Selecting the node under the pointer on any button makes a right-click menu and
        /// SelectedItem refer to the node that was clicked.
        /// </summary>
        private void projectTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode t = projectTreeView.GetNodeAt(e.Location);
            if (t != null)
            {
                projectTreeView.SelectedNode = t;
            }
        }

        /// <summary>
        /// Shared by double-click and the Open menu item; the event is raised only for a document
        /// node whose file exists, and handlers read SelectedItem to learn which one.
        /// </summary>
        private void OpenFile(object sender, EventArgs e)
        {
            if (SelectedItem != null && SelectedItem.FileExists)
            {
                OnOpenFileClicked(EventArgs.Empty);
            }
        }

        private void addNewFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnAddNewFileClicked(EventArgs.Empty);
        }

        private void addExistingFileToProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnAddExistingFileClicked(EventArgs.Empty);
        }

        private void excludeFromProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnExcludeFromProjectClicked(EventArgs.Empty);
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (projectTreeView.SelectedNode != null)
            {
                renameClicked = true;
                projectTreeView.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// The flag is cleared on every edit attempt, so one menu click permits exactly one edit.
        /// </summary>
        private void projectTreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (!renameClicked)
            {
                e.CancelEdit = true;
            }

            renameClicked = false;
        }

        /// <summary>
        /// Whatever node was edited, the new text becomes the project name, which is saved at once.
        /// A null Label falls back to the node's current text.
        /// </summary>
        private void projectTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (currentProject != null)
            {
                currentProject.ProjectName = e.Label ?? e.Node.Text;
                currentProject.Save();
            }
        }

        private void ProjectExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            projectTreeView.LabelEdit = false;
        }

        /// <summary>
        /// Paths without an extension are skipped. Each remaining file goes through AddFile, which
        /// saves the project on every call and updates the alias of an entry whose path already
        /// matches, ignoring case.
        /// </summary>
        private void projectTreeView_DragDrop(object sender, DragEventArgs e)
        {
            string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);

            foreach (string path in paths)
            {
                string extension = System.IO.Path.GetExtension(path);
                if (extension.Length > 0)
                {
                    FileType ft = DocumentFileUtil.GetFileType(extension);
                    ProjectFileInfo pf = new ProjectFileInfo(path, ft);
                    currentProject.AddFile(pf);
                }
            }

            DrawTreeView();
        }

        /// <summary>
        /// The effect is set only when a project is loaded and files are being dragged; otherwise
        /// the drop is refused.
        /// </summary>
        private void projectTreeView_DragEnter(object sender, DragEventArgs e)
        {
            if (currentProject != null && e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                e.Effect = DragDropEffects.All;
            }
        }

        #region Event Delegates

        #region AddNewFileClicked

        /// <summary>
        /// These events carry no document; subscribers read SelectedItem or Project for the target,
        /// and each On method raises its event only when a handler is attached.
        /// </summary>
        public event EventHandler AddNewFileClicked;
        protected virtual void OnAddNewFileClicked(EventArgs e)
        {
            if (AddNewFileClicked != null)
                AddNewFileClicked(this, e);
        }

        #endregion

        #region AddExistingFileClicked

        public event EventHandler AddExistingFileClicked;
        protected virtual void OnAddExistingFileClicked(EventArgs e)
        {
            if (AddExistingFileClicked != null)
                AddExistingFileClicked(this, e);
        }

        #endregion

        #region OpenFileClicked

        public event EventHandler OpenFileClicked;
        protected virtual void OnOpenFileClicked(EventArgs e)
        {
            if (OpenFileClicked != null)
                OpenFileClicked(this, e);
        }

        #endregion

        #region ExcludeFromProjectClicked

        public event EventHandler ExcludeFromProjectClicked;
        protected virtual void OnExcludeFromProjectClicked(EventArgs e)
        {
            if (ExcludeFromProjectClicked != null)
                ExcludeFromProjectClicked(this, e);
        }

        #endregion

        #endregion
    }
}
