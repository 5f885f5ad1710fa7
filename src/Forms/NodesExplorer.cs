/*
 * Shows the reference document's element and attribute hierarchy in a dockable tree, filtered by
 * the search box text and the checked search options. Typing in the search box, clicking any
 * option item, or a version change in ReferenceDocumentManager rebuilds the tree through
 * LoadTreeNodes. These rebuilds are skipped once HideNodes has set m_NodesHidden, until
 * LoadTreeNodes is called directly. Double-clicking the selected node raises NodeSelected, and
 * dragging a node starts a text drag carrying its paths.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using WeifenLuo.WinFormsUI.Docking;


namespace ASPhere.Forms
{
    public partial class NodesExplorer : DockContent
    {
        public NodesExplorer()
        {
            InitializeComponent();

            ReferenceDocumentManager.Instance.VersionChanged += new EventHandler(ReferenceDocumentManager_VersionChanged);

            // Saved settings override the designer defaults, which check only element name and
            // ignore case. Setting Checked here does not rebuild the tree, because only Click, not
            // CheckedChanged, is wired to searchBox_TextChanged.
            SearchAttributeDescription = XmlSettings.Instance.GetBoolValue("SearchAttrDesc");
            SearchAttributeName = XmlSettings.Instance.GetBoolValue("SearchAttrName");
            SearchElementDescription = XmlSettings.Instance.GetBoolValue("SearchElDesc");
            SearchElementName = XmlSettings.Instance.GetBoolValue("SearchElName");
            SearchIgnoreCase = XmlSettings.Instance.GetBoolValue("SearchIgnoreCase");
        }

        public string SelectedNodeFullPath
        {
            get
            {
                if (nodesTreeView.SelectedNode != null)
                {
                    // Throws InvalidCastException if the selected node is not a TreeNodeEx.
                    return ((TreeNodeEx)nodesTreeView.SelectedNode).FullPath;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string SelectedNodeDisplayPath
        {
            get
            {
                if (nodesTreeView.SelectedNode != null)
                {
                    return getDisplayPathForNode(nodesTreeView.SelectedNode);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public bool SearchElementName
        {
            get { return searchElName.Checked; }
            set { searchElName.Checked = value; }
        }

        public bool SearchElementDescription
        {
            get { return searchElDesc.Checked; }
            set { searchElDesc.Checked = value; }
        }

        public bool SearchAttributeName
        {
            get { return searchAttrName.Checked; }
            set { searchAttrName.Checked = value; }
        }

        public bool SearchAttributeDescription
        {
            get { return searchAttrDesc.Checked; }
            set { searchAttrDesc.Checked = value; }
        }

        public bool SearchIgnoreCase
        {
            get { return ignoreCase.Checked; }
            set { ignoreCase.Checked = value; }
        }

        /// <summary>
        /// Set by HideNodes and cleared by LoadTreeNodes; while true, search and version-change
        /// events leave the tree empty.
        /// </summary>
        bool m_NodesHidden = false;

        #region NodeSelected event

        /// <summary>
        /// Fires when the user selects element or attribute
        /// </summary>
        public event EventHandler NodeSelected;

        /// <summary>
        /// Raises NodeSelected event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnNodeSelected(EventArgs e)
        {
            if (NodeSelected != null)
            {
                NodeSelected(this, e);
            }
        }

        #endregion

        #region UI members

        string getDisplayPathForNode(System.Windows.Forms.TreeNode node)
        {
            // Prefixes the root element name with a backslash, e.g. root "configuration" and node
            // path "system.web\pages" give "configuration\system.web\pages".
            return ReferenceDocumentManager.Instance.RootElementName + "\\" + node.FullPath;
        }

        void ReferenceDocumentManager_VersionChanged(object sender, EventArgs e)
        {
            if (!m_NodesHidden)
            {
                LoadTreeNodes();
            }
        }

        private void nodesTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The event fires only when the double-clicked node is the one the Selected*
            // properties will report.
            if (e.Node == nodesTreeView.SelectedNode)
            {
                this.OnNodeSelected(EventArgs.Empty);
            }
        }

        private void nodesTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNodeEx tn = (TreeNodeEx)e.Item;
            if (tn != null)
            {
                // The dragged data is one string: the node's FullPath, a newline, then its display
                // path, so a drop target can split it on the newline.
                nodesTreeView.DoDragDrop                    // Start a drag-and-drop 
                (
                    tn.FullPath + Environment.NewLine + getDisplayPathForNode(tn),
                    DragDropEffects.All
                );
            }
        }

        private void searchBox_TextChanged(object sender, EventArgs e)
        {
            if (!m_NodesHidden)
            {
                LoadTreeNodes();
            }
        }

        public void LoadTreeNodes()
        {
            nodesTreeView.SuspendLayout();
            nodesTreeView.Nodes.Clear();
            // Clearing the flag here lets a direct call restore the tree and re-enable automatic
            // reloads after HideNodes.
            m_NodesHidden = false;
            // Each checked menu item adds its flag; with nothing checked, SearchOptions.None is
            // passed to GetHierarchy.
            SearchOptions searchFilters = SearchOptions.None;
            if (searchAttrDesc.Checked) { searchFilters |= SearchOptions.AttributeDescription; }
            if (searchAttrName.Checked) { searchFilters |= SearchOptions.AttributeName; }
            if (searchElDesc.Checked) { searchFilters |= SearchOptions.ElementDescription; }
            if (searchElName.Checked) { searchFilters |= SearchOptions.ElementName; }
            if (ignoreCase.Checked) { searchFilters |= SearchOptions.IgnoreCase; }

            nodesTreeView.Nodes.AddRange
            (
                ReferenceDocumentManager.Instance.GetHierarchy(searchBox.Text, searchFilters)
            );

            // Selecting the first root node keeps the Selected* properties non-empty whenever any
            // node is returned.
            if (nodesTreeView.Nodes.Count > 0)
            {
                nodesTreeView.SelectedNode = nodesTreeView.Nodes[0];
            }
            
            nodesTreeView.ResumeLayout();
        }

        public void HideNodes()
        {
            // The search text and options are kept, so the next LoadTreeNodes applies the same
            // filter.
            nodesTreeView.Nodes.Clear();
            m_NodesHidden = true;
        }

        #endregion
    }
}
