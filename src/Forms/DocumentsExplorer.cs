using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using FarsiLibrary.Win;
using Org.System.Xml.Sax;

using ASPhere.Controls;
using ASPhere.Files.DocumentFiles;
using ASPhere.Files;
using ASPhere.Properties;
using System.Diagnostics;

namespace ASPhere.Forms
{

    /// <summary>
    /// This class manages all the opened files in ASPhere. It opens, 
    /// allows the user to send commands to the editor and handles 
    /// the messages from the editor such as parse demand. 
    /// </summary>
    [System.ComponentModel.DesignerAttribute(typeof(System.Windows.Forms.Design.WindowsFormsComponentEditor))]
    public class DocumentsExplorer : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// This event is invoked when the selection of the DocumentTabStripItem changes
        /// it does not mean that all the controls in the selected DocumentTabStripItem
        /// are shown (like the <see cref="NodesViewer"/> for example).
        /// </summary>
        public event EventHandler TabStripItemSelectionChanged;
        /// <summary>
        /// Occurs after the <see cref="DocumentTabStripItem"/> is closed.
        /// </summary>
        public event EventHandler TabStripItemClosed;
        /// <summary>
        /// Occurs when the <see cref="DocumentTabStripItem"/> is closing either because of
        /// the user's action using for example Close All or Close(controls.Close).
        /// Or if the project is closed.
        /// </summary>
        public event TabStripItemClosingHandler TabStripItemClosing;
        /// <summary>
        /// Occurs when a new DocumentTabStripItem has been created.
        /// </summary>
        public event EventHandler<TabStripItemCreatedEventArgs> TabStripItemCreated;

        /// <summary>
        /// Gets an array containing the references to all the unsaved
        /// documents in ASPhere.
        /// </summary>
        public DocumentTabStripItem[] UnsavedDocuments
        {
            // Only DocumentTabStripItem tabs are checked; other tab types are never listed. Each
            // call builds a new array snapshot.
            get
            {
                List<DocumentTabStripItem> tsis = new List<DocumentTabStripItem>();
                DocumentTabStripItem dtsi;
                foreach (FATabStripItem item in tabStrip.Items)
                {
                    if (item is DocumentTabStripItem)
                    {
                        dtsi = (DocumentTabStripItem)item;
                        if (!dtsi.Document.IsSaved)
                        {
                            tsis.Add(dtsi);
                        }
                    }
                }
                return tsis.ToArray();
            }
        }
        /// <summary>
        /// Gets an array containing the references to all the
        /// documents in ASPhere.
        /// </summary>
        public DocumentTabStripItem[] Documents
        {
            // A new array on each call; other tab types are skipped.
            get
            {
                List<DocumentTabStripItem> tsis = new List<DocumentTabStripItem>();
                DocumentTabStripItem dtsi;
                foreach (FATabStripItem item in tabStrip.Items)
                {
                    if (item is DocumentTabStripItem)
                    {
                        dtsi = (DocumentTabStripItem)item;
                        tsis.Add(dtsi);
                    }
                }
                return tsis.ToArray();
            }
        }
        /// <summary>
        /// Gets the selected <see cref="DocumentTabStripItem"/>.
        /// </summary>
        public FATabStripItem SelectedTabStripItem
        {
            get
            {
                // With no tabs this returns null without reading SelectedItem.
                if (tabStrip.Items.Count == 0)
                    return null;
                return tabStrip.SelectedItem;
            }
        }
        /// <summary>
        /// Gets the items of the encapsulated FATabStrip.
        /// </summary>
        public FATabStripItemCollection TabStripItems
        {
            get
            {
                // This is the live collection, so changes to it change the strip directly.
                return tabStrip.Items;
            }
        }

        protected virtual void OnTabStripItemSelectionChanged(EventArgs e)
        {
            // The handler is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot leave a null delegate.
            EventHandler handler = TabStripItemSelectionChanged;
            if (handler != null)
                handler(this, e);
        }
        protected virtual void OnTabStripItemClosed(EventArgs e)
        {
            EventHandler handler = TabStripItemClosed;
            if (handler != null)
                handler(this, e);
        }
        protected virtual void OnTabStripItemClosing(TabStripItemClosingEventArgs e)
        {
            TabStripItemClosingHandler handler = TabStripItemClosing;
            // This handler type receives only the event args, with no sender.
            if (handler != null)
                handler(e);
        }
        protected virtual void OnTabStripItemCreated(TabStripItemCreatedEventArgs e)
        {
            EventHandler<TabStripItemCreatedEventArgs> handler = TabStripItemCreated;
            if (handler != null)
                handler(this, e);
        }


        /// <summary>
        /// One formatter shared by every XmlDocumentFile shown here. ApplySettings changes it in
        /// place, so all open XML documents follow the new settings at once.
        /// </summary>
        XmlFormatter xmlFormatter = new XmlFormatter();
        public DocumentsExplorer()
        {
            InitializeComponent();

            // fix an ugly visual when there is a dockpane below
            // this control and a custom tab control (multiple rows)
            tabStrip.Padding = new Padding(1, 0, 1, 0);
            tabStrip.DrawBorder = true;
        }

        #region Data Showing Functions
        /// <summary>
        /// Shows the specified <see cref="DocumentFile"/> in the DocumentsExplorer.
        /// </summary>
        /// <remarks>
        /// This method delegates the document opening to strongly typed overloaded
        /// version of this method according to the type of the given <see cref="DocumentFile"/>.
        /// </remarks>
        /// <param name="df">The document to be shown in the DocumentsExplorer.</param>
        public void ShowDocument(DocumentFile df)
        {
            // An already open document is only selected. The return comes before AddWatchedFile,
            // so a file is never added to the BackupManager twice through this overload.
            if (CheckDocumentOpened(df))
                return;
            ////////////////////////////////////////////////////////////////////////////
            //  Add file to the BackupManager
            ////////////////////////////////////////////////////////////////////////////
            BackupManager.Instance.AddWatchedFile(df);
            ////////////////////////////////////////////////////////////////////////////
            // Open the document
            ////////////////////////////////////////////////////////////////////////////
            if (df is XmlDocumentFile)
                ShowDocument((XmlDocumentFile)df);
            else CreateTabStripItem(df);
        }
        /// <summary>
        /// Shows the specified <see cref="XmlDocumentFile"/> in the DocumentsExplorer.
        /// </summary>
        /// <param name="xdf">The document to be shown in the DocumentsExplorer.</param>
        public void ShowDocument(XmlDocumentFile xdf)
        {
            // Called directly, this overload does not add the file to the BackupManager; only the
            // DocumentFile overload does. From that overload this check runs again and finds
            // nothing.
            if (CheckDocumentOpened(xdf))
                return;

            // The shared formatter is attached before the tab and its editor are built.
            xdf.Formatter = xmlFormatter;
            CreateTabStripItem(xdf);
        }
        /// <summary>
        /// Shows the specified <see cref="FATabStripItem"/> in the DocumentsExplorer.
        /// </summary>
        public void ShowTabStripItem(FATabStripItem tsi)
        {
            // Matched by reference. An item already in the strip is only selected, and settings
            // are not applied again.
            foreach (FATabStripItem i in tabStrip.Items)
                if (i == tsi)
                {
                    tabStrip.SelectedItem = i;
                    return;
                }
            tabStrip.Items.Add(tsi);
            tabStrip.SelectedItem = tsi;

            ApplySettings();
        }
        /// <summary>
        /// Close all the opened documents.
        /// </summary>
        /// <remarks>
        /// If the user decides not to cancel the closing operation, the document
        /// is then removed from the project (or invalid project) .
        /// </remarks>
        public void ClearAllDocuments()
        {
            // Only document tabs are removed, and each one is closed in its project first. Other
            // tab types stay open.
            ClearAllDocumentsInternal();
            ////////////////////////////////////////////////////////////////////////////
            //  Clear the list of the watched files in the BackupManager
            ////////////////////////////////////////////////////////////////////////////
            BackupManager.Instance.RemoveAllWatchedFiles();

            // Only non-document tabs can remain here; the first of them is selected.
            if (tabStrip.Items.Count > 0)
                tabStrip.SelectedItem = tabStrip.Items[0];
            
        }
        /// <summary>
        /// Close all tabs even if there are some dirty documents.
        /// </summary>
        public void ClearAllTabs()
        {
            // Document tabs go first so their project files are closed. The loop below then
            // removes whatever tabs are left, without project handling.
            ClearAllDocumentsInternal();
            ////////////////////////////////////////////////////////////////////////////
            //  Clear the list of the watched files in the BackupManager
            ////////////////////////////////////////////////////////////////////////////
            BackupManager.Instance.RemoveAllWatchedFiles();
            // The loop runs backwards so that removing an item does not shift the indexes still to
            // be visited.
            for (int i = tabStrip.Items.Count - 1; i >= 0; i--)
            {
                FATabStripItem item = tabStrip.Items[i];
                tabStrip.Items.Remove(item);
                item.Dispose();
            }
        }
        public void CloseTab(FATabStripItem tsi)
        {
            // A tab not in the strip is ignored and not disposed.
            if (tabStrip.Contains(tsi))
            {
                tabStrip.RemoveTab(tsi);
                // Order: remove, raise Closed, stop watching, then dispose. Handlers and
                // RemoveWatchedBackup see the tab before it is disposed.
                OnTabStripItemClosed(EventArgs.Empty);
                /////////////////////////////////////////////////////////////////////////
                // Remove the document from the watched list
                /////////////////////////////////////////////////////////////////////////
                RemoveWatchedBackup(tsi);
                tsi.Dispose();
            }
        }
        public void CloseSelectedTab()
        {
            if (tabStrip.SelectedItem != null)
                CloseTab(tabStrip.SelectedItem);
        }
        public bool TrySwitchToFile(string path)
        {
            foreach (FATabStripItem i in tabStrip.Items)
                if (i is DocumentTabStripItem)
                {
                    DocumentTabStripItem dtsi = (DocumentTabStripItem)i;
                    // The comparison is case-insensitive, unlike the path test in
                    // CheckDocumentOpened.
                    if (dtsi.Document != null && dtsi.Document.Path.Equals(path, StringComparison.InvariantCultureIgnoreCase))
                    {
                        tabStrip.SelectedItem = dtsi;
                        return true;
                    }
                }
            return false;
        }

        private bool CheckDocumentOpened(DocumentFile df)
        {
            foreach (FATabStripItem item in tabStrip.Items)
                // Switch to the appropriate tab
                if (item is DocumentTabStripItem)
                {
                    DocumentTabStripItem dtsi = (DocumentTabStripItem)item;
                    // && binds tighter than ||. A match is the same instance, or the same
                    // non-empty path compared case-sensitively. A document without a path matches
                    // only by reference.
                    if (dtsi.Document == df
                        || dtsi.Document.Path == df.Path && !string.IsNullOrEmpty(df.Path))
                    {
                        tabStrip.SelectedItem = dtsi;
                        return true;
                    }
                }
            return false;
        }

        private void CreateTabStripItem(DocumentFile df)
        {
            DocumentTabStripItem dtsi = new DocumentTabStripItem(df);
            // BeginEdit/EndEdit bracket adding and selecting the tab.
            dtsi.BeginEdit();
            tabStrip.AddTab(dtsi);
            tabStrip.SelectedItem = dtsi;
            dtsi.EndEdit();
            ApplySettings();
            // The document is marked saved only after the tab is built and settings are applied,
            // so a freshly opened file is not listed in UnsavedDocuments.
            df.IsSaved = true;
            // The event is raised last, so handlers get a tab that is already selected and
            // configured.
            OnTabStripItemCreated(new TabStripItemCreatedEventArgs(dtsi));
        }

        #region Document Backup
        private void RemoveWatchedBackup(FATabStripItem documentPage)
        {
            if (documentPage is DocumentTabStripItem)
            {
                DocumentTabStripItem item = (DocumentTabStripItem)documentPage;
                // Only document tabs have a watched file to remove.
                BackupManager.Instance.RemoveWatchedFile(item.Document);
            }
        }
        #endregion
        #endregion

        private void ClearAllDocumentsInternal()
        {
            // The loop runs backwards because items are removed while iterating.
            for (int i = tabStrip.Items.Count - 1; i >= 0; i--)
            {
                FATabStripItem item = tabStrip.Items[i];
                if (item is DocumentTabStripItem)
                {
                    DocumentTabStripItem documentPage = (DocumentTabStripItem)item;
                    DocumentFile document = documentPage.Document;
                    // A document with no project is removed without CloseFile.
                    if (document.Project != null)
                        document.Project.CloseFile(document);
                    tabStrip.Items.Remove(item);
                    item.Dispose();
                }
            }
        }

        #region Event Handlers
        private void tabStrip_TabStripItemSelectionChanged(TabStripItemChangedEventArgs e)
        {
            // Only selection changes pass this check; other change types on the strip do nothing
            // here.
            if (e.ChangeType != FATabStripItemChangeTypes.SelectionChanged)
            {
                return;
            }
            OnTabStripItemSelectionChanged(EventArgs.Empty);
            // Changes on disk are checked each time a tab is selected, after the selection event
            // has been raised.
            AskFilesReloadIfChanged();
        }
        private void tabStrip_TabStripItemClosing(TabStripItemClosingEventArgs e)
        {
            OnTabStripItemClosing(e);
        }
        private void tabStrip_TabStripItemClosed(TabStripItemClosedEventArgs e)
        {
            OnTabStripItemClosed(EventArgs.Empty);
            // As in CloseTab, its document is no longer watched, and the item is disposed after
            // handlers have run.
            RemoveWatchedBackup(e.Item);
            e.Item.Dispose();
        }

        public void AskFilesReloadIfChanged()
        {
            List<DocumentFile> list = new List<DocumentFile>();
            foreach (FATabStripItem t in tabStrip.Items)
            {
                if (t is DocumentTabStripItem)
                {
                    DocumentTabStripItem dtsi = (DocumentTabStripItem)t;
                    // Only documents already flagged are collected; nothing is read from disk
                    // here.
                    if (dtsi.Document.FileSystemReportsChange)
                    {
                        // Add the file to the queue
                        list.Add(dtsi.Document);
                    }
                }
            }
            if (list.Count == 0)
                return;
            using (ReloadChangedDocsForm f = new ReloadChangedDocsForm())
            {
                // The setter fills the dialog labels from this array.
                f.ChangedDocuments = list.ToArray();
                // The events will be activated one more time when leaving this form
                foreach (var document in list)
                    document.FileSystemReportsChange = false;
                // The flags were cleared above whatever the answer, so choosing No keeps the
                // in-editor text and the user is not asked again until a new change is reported.
                if (f.ShowDialog() == DialogResult.Yes)
                    // Reload
                    foreach (var document in list)
                    {
                        // Each file is reloaded on its own. A failure is reported and the loop
                        // goes on with the next file.
                        try
                        {
                            // Try to reload the document, otherwise, 
                            // show an exception as a message
                            document.Load(document.Path);
                        }
                        catch (System.IO.IOException ex)
                        {
                            MessageBox.Show(string.Format("{0}\n{1}", Strings.LoadingTheFileFailed, 
                                ex.Message), Strings.LoadingFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            MessageBox.Show(string.Format("{0}\n{1}", Strings.LoadingTheFileFailed, 
                                ex.Message), Strings.LoadingFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (SaxParseException ex)
                        {
                            // On a parse error, the position comes from ex.Error and the user may
                            // reopen the file as plain text.
                            if (MessageBox.Show(string.Format("{0}\n\n{1}. Line {2}, Char {3}\n\n{4}",
                                new object[] {
                                    Strings.ErrorLoadingFile, ex.Message,
                                    ex.Error.LineNumber, ex.Error.ColumnNumber, Strings.OpenInPlain
                                }), Strings.ErrorWhileLoading, MessageBoxButtons.YesNo, MessageBoxIcon.Error)
                                == DialogResult.Yes)
                            {
                                DocumentFile df;
                                // The old tab is closed only if the text load succeeded; otherwise
                                // it stays as it was.
                                if (DocumentFileUtil.CreateAndLoadDocumentFile(document.Path, FileType.Text, out df))
                                {
                                    foreach (FATabStripItem i in tabStrip.Items)
                                        if (i is DocumentTabStripItem)
                                        {
                                            DocumentTabStripItem dtsi = (DocumentTabStripItem)i;
                                            // The tab is found by the document instance that
                                            // failed to parse.
                                            if (dtsi.Document == document)
                                            {
                                                // The loop breaks right after closing, so it does
                                                // not go on over the collection CloseTab just
                                                // changed. CloseTab also stops watching the old
                                                // file.
                                                CloseTab(i);
                                                break;
                                            }
                                        }
                                    // This adds the new text document to the BackupManager watch
                                    // list again.
                                    ShowDocument(df);
                                }
                            }
                        }
                    }
            }
        }
        #endregion
        #region Settings
        /// <summary>
        /// Applies the settings to all <see cref="DocumentFile"/> opened.
        /// </summary>
        internal void ApplySettings()
        {
            // Apply XML formatting settings to all opened files
            xmlFormatter.NumOfSpaces = XmlSettings.Instance.GetIntValue("NumberOfSpaces");
            // These settings are written to the shared formatter, so they take effect for all XML
            // documents, not only the new one.
            xmlFormatter.ReplaceTabs = XmlSettings.Instance.GetBoolValue("ReplaceTabs");
            xmlFormatter.Enabled = XmlSettings.Instance.GetBoolValue("AutoXmlFormatting");
            // From EditorFont, the style flags and the name and size are used. All lexer styles
            // share the same flags; only the foreground colour differs.
            Font font = (Font)XmlSettings.Instance.GetObjectValue("EditorFont", typeof(Font));
            bool bold = font.Bold;
            bool italic = font.Italic;
            bool underline = font.Underline;
            string fontName = font.Name;
            float fontSize = font.Size;
            font.Dispose();
            // Apply the styles to the lexer:
            EditorSettings.Instance.SetStyle("Text",
                new EditorStyle(Color.Transparent, (Color)XmlSettings.Instance.GetObjectValue("ColorText", typeof(Color)),
                bold, italic, underline));
            EditorSettings.Instance.SetStyle("HTML Tag",
                new EditorStyle(Color.Transparent, (Color)XmlSettings.Instance.GetObjectValue("ColorElementName", typeof(Color)),
                bold, italic, underline));
            EditorSettings.Instance.SetStyle("HTML String",
                new EditorStyle(Color.Transparent, (Color)XmlSettings.Instance.GetObjectValue("ColorAttributeValue", typeof(Color)),
                bold, italic, underline));
            EditorSettings.Instance.SetStyle("HTML Attrib",
                new EditorStyle(Color.Transparent, (Color)XmlSettings.Instance.GetObjectValue("ColorAttributeName", typeof(Color)),
                bold, italic, underline));
            EditorSettings.Instance.SetStyle("HTML Comment",
                new EditorStyle(Color.Transparent, (Color)XmlSettings.Instance.GetObjectValue("ColorComment", typeof(Color)),
                bold, italic, underline));
            EditorSettings.Instance.SetStyle("HTML gnu",
                new EditorStyle(Color.Transparent, (Color)XmlSettings.Instance.GetObjectValue("ColorCDATA", typeof(Color)),
                bold, italic, underline));
            // Set settings
            DocumentTabStripItem dtsi;
            // Every document tab is reconfigured, not only the newest one, because a settings
            // change must reach all open editors.
            foreach (FATabStripItem item in tabStrip.Items)
            {
                dtsi = item as DocumentTabStripItem;
                if (dtsi != null)
                {
                    dtsi.BeginEdit();
                    dtsi.CodeEditor.ShowLineNumbers = XmlSettings.Instance.GetBoolValue("ShowLineNumbers");
                    dtsi.CodeEditor.FontName = fontName;
                    dtsi.CodeEditor.FontSize = fontSize;
                    // Only XML documents get the NodesViewer settings and the lexer styles; other
                    // documents get just the line numbers and the font.
                    if (dtsi.Document is XmlDocumentFile)
                    {
                        dtsi.NodesViewer.ApplySettings();
                        EditorSettings.Instance.ApplyToEditor(dtsi.CodeEditor);
                    }
                    dtsi.EndEdit();
                }
            }
        }
        #endregion

        FATabStripItem mouseOverTab;
        /// <summary>
        /// In InitializeComponent, toolTip1 gets a single space as its text for tabStrip, so a
        /// popup is raised and this handler can replace the text with the hovered tab's Tag.
        /// </summary>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            mouseOverTab = tabStrip.GetTabItemByPoint(tabStrip.PointToClient(Control.MousePosition));
            if (mouseOverTab == null)
            {
                e.Cancel = true;
                return;
            }
            // Only a string Tag gives a tooltip; a null, empty or non-string Tag cancels the
            // popup.
            string tooltip = mouseOverTab.Tag as string;
            if (string.IsNullOrEmpty(tooltip))
                e.Cancel = true;
            else toolTip1.SetToolTip(tabStrip, tooltip);
        }

        // Necessary for the Popup to show a new tooltip when mouse moved
        // to a different tab on tabstrip
        private void tabStrip_MouseMove(object sender, MouseEventArgs e)
        {
            FATabStripItem newMouseOverTab = tabStrip.GetTabItemByPoint(tabStrip.PointToClient(Control.MousePosition));
            // Work is done only when the hovered tab changes. Leaving the tabs, or hovering a tab
            // without text, hides the tooltip.
            if (mouseOverTab != newMouseOverTab)
            {
                mouseOverTab = newMouseOverTab;
                if (mouseOverTab != null)
                {
                    string tooltip = mouseOverTab.Tag as string;
                    if (!string.IsNullOrEmpty(tooltip))
                        toolTip1.SetToolTip(tabStrip, tooltip);
                    else
                    {
                        toolTip1.Hide(tabStrip);
                    }
                }
                else
                {
                    toolTip1.Hide(tabStrip);
                }
            }
        }
        #region Designer
        private System.ComponentModel.IContainer components;
        private FATabStrip tabStrip;
        private ToolTip toolTip1;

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

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabStrip = new FarsiLibrary.Win.FATabStrip();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
            this.SuspendLayout();
            // 
            // tabStrip
            // 
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStrip.Location = new System.Drawing.Point(0, 0);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.Size = new System.Drawing.Size(585, 430);
            this.tabStrip.TabIndex = 0;
            this.toolTip1.SetToolTip(this.tabStrip, " ");
            this.tabStrip.TabStripItemClosing += new FarsiLibrary.Win.TabStripItemClosingHandler(this.tabStrip_TabStripItemClosing);
            this.tabStrip.TabStripItemSelectionChanged += new FarsiLibrary.Win.TabStripItemChangedHandler(this.tabStrip_TabStripItemSelectionChanged);
            this.tabStrip.TabStripItemClosed += new FarsiLibrary.Win.TabStripItemClosedHandler(this.tabStrip_TabStripItemClosed);
            this.tabStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabStrip_MouseMove);
            // 
            // toolTip1
            // 
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // DocumentsExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 430);
            this.Controls.Add(this.tabStrip);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DocumentsExplorer";
            this.TabText = "Documents Explorer";
            this.Text = "Documents Explorer";
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
    /// <summary>
    /// Carries the tab just created by CreateTabStripItem.
    /// </summary>
    public class TabStripItemCreatedEventArgs : EventArgs
    {
        FATabStripItem createdTabStripItem;
        public FATabStripItem CreatedTabStripItem { get { return createdTabStripItem; } }
        public TabStripItemCreatedEventArgs(FATabStripItem tsi)
        {
            createdTabStripItem = tsi;
        }
    }
}
