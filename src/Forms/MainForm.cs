using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ASPhere.Controls;
using ASPhere.Files;
using ASPhere.Files.DocumentFiles;
using ASPhere.Properties;
using FarsiLibrary.Win;

namespace ASPhere.Forms
{
	/// <summary>
	/// The main window: the documents in the middle, the reference nodes on the left, the project
	/// and the properties on the right. The panes are DockContent windows shown as child windows
	/// of a split layout.
	/// </summary>
	public class MainForm : Form
	{
		private const string DOCUMENT_FILTER = "Web.config files (*.config)|*.config|XML files (*.xml)|*.xml|Text files (*.txt)|*.txt|All files (*.*)|*.*";
		private const string PROJECT_FILTER = "Project files (*.aspproj)|*.aspproj";

		private MenuStrip menu = new MenuStrip();
		private StatusStrip status = new StatusStrip();
		private ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
		private SplitContainer mainSplit = new SplitContainer();
		private SplitContainer centerSplit = new SplitContainer();
		private SplitContainer sideSplit = new SplitContainer();
		private ToolStripMenuItem undoItem, redoItem;

		private DocumentsExplorer documentsExplorer = new DocumentsExplorer();
		private NodesExplorer nodesExplorer = new NodesExplorer();
		private ProjectExplorer projectExplorer = new ProjectExplorer();
		private PropertiesExplorer propertiesExplorer = new PropertiesExplorer();
		private bool nodesShown;
		private int newFileCount;
		private bool checkingAtStart;

		public MainForm()
		{
			Text = Application.ProductName;
			Size = new Size(1000, 700);

			ToolStripMenuItem file = AddMenu("&File");
			ToolStripMenuItem newItem = new ToolStripMenuItem("&New");
			file.DropDownItems.Add(newItem);
			AddItem(newItem, "&Web.config", Keys.Control | Keys.N, delegate { CreateNewFile(FileType.WebConfig); });
			AddItem(newItem, "&XML file", Keys.None, delegate { CreateNewFile(FileType.XML); });
			AddItem(newItem, "&Text file", Keys.None, delegate { CreateNewFile(FileType.Text); });
			AddItem(file, "&Open...", Keys.Control | Keys.O, delegate { OpenFile(); });
			AddItem(file, "&Save", Keys.Control | Keys.S, delegate { Save(SelectedDocument, false); });
			AddItem(file, "Save &As...", Keys.None, delegate { Save(SelectedDocument, true); });
			AddItem(file, "&Close", Keys.Control | Keys.F4, delegate { CloseDocument(); });
			file.DropDownItems.Add(new ToolStripSeparator());
			AddItem(file, "E&xit", Keys.None, delegate { Close(); });

			ToolStripMenuItem edit = AddMenu("&Edit");
			undoItem = AddItem(edit, "&Undo", Keys.Control | Keys.Z, delegate { if (SelectedDocument != null && SelectedDocument.CanUndo) SelectedDocument.Undo(); });
			redoItem = AddItem(edit, "&Redo", Keys.Control | Keys.Y, delegate { if (SelectedDocument != null && SelectedDocument.CanRedo) SelectedDocument.Redo(); });
			edit.DropDownItems.Add(new ToolStripSeparator());
			AddItem(edit, "Cu&t", Keys.None, delegate { if (SelectedDocument != null) SelectedDocument.CodeEditor.Cut(); });
			AddItem(edit, "&Copy", Keys.None, delegate { if (SelectedDocument != null) SelectedDocument.CodeEditor.Copy(); });
			AddItem(edit, "&Paste", Keys.None, delegate { if (SelectedDocument != null) SelectedDocument.CodeEditor.Paste(); });
			edit.DropDownItems.Add(new ToolStripSeparator());
			AddItem(edit, "Re&format document", Keys.Control | Keys.Shift | Keys.F, delegate { Reformat(); });

			ToolStripMenuItem project = AddMenu("&Project");
			AddItem(project, "&New project...", Keys.None, delegate { NewProject(); });
			AddItem(project, "&Open project...", Keys.None, delegate { OpenProject(); });
			AddItem(project, "&Close project", Keys.None, delegate { SetProject(null); });

			ToolStripMenuItem tools = AddMenu("&Tools");
			AddItem(tools, "&Options...", Keys.None, delegate { ShowOptions(); });

			mainSplit.Dock = DockStyle.Fill;
			mainSplit.SplitterDistance = 220;
			mainSplit.FixedPanel = FixedPanel.Panel1;
			centerSplit.Dock = DockStyle.Fill;
			centerSplit.FixedPanel = FixedPanel.Panel2;
			sideSplit.Dock = DockStyle.Fill;
			sideSplit.Orientation = Orientation.Horizontal;
			mainSplit.Panel2.Controls.Add(centerSplit);
			centerSplit.Panel2.Controls.Add(sideSplit);
			status.Items.Add(statusLabel);

			Controls.Add(mainSplit);
			Controls.Add(menu);
			Controls.Add(status);
			MainMenuStrip = menu;

			ShowPane(nodesExplorer, mainSplit.Panel1);
			ShowPane(documentsExplorer, centerSplit.Panel1);
			ShowPane(projectExplorer, sideSplit.Panel1);
			ShowPane(propertiesExplorer, sideSplit.Panel2);
			nodesExplorer.HideNodes();

			documentsExplorer.TabStripItemCreated += documentsExplorer_TabStripItemCreated;
			documentsExplorer.TabStripItemSelectionChanged += delegate { SelectionChanged(); };
			documentsExplorer.TabStripItemClosed += delegate { SelectionChanged(); };
			documentsExplorer.TabStripItemClosing += delegate(TabStripItemClosingEventArgs e) { e.Cancel = !AskSave(e.Item as DocumentTabStripItem); };
			nodesExplorer.NodeSelected += nodesExplorer_NodeSelected;
			projectExplorer.AddNewFileClicked += delegate { AddNewFileToProject(); };
			projectExplorer.AddExistingFileClicked += delegate { AddExistingFileToProject(); };
			projectExplorer.OpenFileClicked += delegate { OpenProjectFile(); };
			projectExplorer.ExcludeFromProjectClicked += delegate { ExcludeFromProject(); };
			UpdateManager.Instance.CheckCompleted += delegate(object sender, UpdateCheckCompletedEventArgs e) { this.SafeBeginInvoke(new MethodInvoker(() => UpdateCheckCompleted(e))); };
			UpdateManager.Instance.ErrorOccurred += delegate(object sender, ASPhere.ErrorEventArgs e) { this.SafeBeginInvoke(new MethodInvoker(() => UpdateCheckCompleted(new UpdateCheckCompletedEventArgs(e.Exception)))); };
			UpdateManager.Instance.DownloadProgressChanged += delegate(object sender, DownloadProgressChangedEventArgs e) { this.SafeBeginInvoke(new MethodInvoker(() => statusLabel.Text = string.Format("Downloading the update: {0} of {1} bytes", e.DownloadedBytes, e.TotalBytes))); };
			UpdateManager.Instance.UpdateCompleted += delegate(object sender, UpdateCompletedEventArgs e) { this.SafeBeginInvoke(new MethodInvoker(() => UpdateCompleted(e))); };
			SelectionChanged();
		}

		/// <summary>
		/// The document tab that is selected, or null.
		/// </summary>
		private DocumentTabStripItem SelectedDocument
		{
			get { return documentsExplorer.SelectedTabStripItem as DocumentTabStripItem; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			centerSplit.SplitterDistance = Math.Max(centerSplit.Width - 280, 0);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			RestoreFiles();
			DateTime? lastCheck = UpdateManager.Instance.LastUpdateCheck;
			if (XmlSettings.Instance.GetBoolValue("AutoCheckForUpdates") && (!lastCheck.HasValue
				|| lastCheck.Value.AddDays(XmlSettings.Instance.GetIntValue("CheckForUpdatesInterval")) < DateTime.Now))
			{
				checkingAtStart = true;
				UpdateManager.Instance.CheckForUpdates();
			}
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			documentsExplorer.AskFilesReloadIfChanged();
		}

		/// <summary>
		/// Unsaved documents are listed in the SaveForm: Yes saves them, No drops them and Cancel
		/// keeps the window open.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			DocumentTabStripItem[] unsaved = documentsExplorer.UnsavedDocuments;
			if (!e.Cancel && unsaved.Length > 0)
			{
				using (SaveForm form = new SaveForm())
				{
					form.SetItems(unsaved);
					DialogResult result = form.ShowDialog(this);
					if (result == DialogResult.Cancel)
						e.Cancel = true;
					else if (result == DialogResult.Yes)
						foreach (DocumentTabStripItem item in unsaved)
							if (!Save(item, false))
							{
								e.Cancel = true;
								break;
							}
				}
			}
			if (!e.Cancel)
			{
				XmlSettings.Instance.BeginUpdate();
				XmlSettings.Instance.SetBoolValue("SearchElName", nodesExplorer.SearchElementName);
				XmlSettings.Instance.SetBoolValue("SearchElDesc", nodesExplorer.SearchElementDescription);
				XmlSettings.Instance.SetBoolValue("SearchAttrName", nodesExplorer.SearchAttributeName);
				XmlSettings.Instance.SetBoolValue("SearchAttrDesc", nodesExplorer.SearchAttributeDescription);
				XmlSettings.Instance.SetBoolValue("SearchIgnoreCase", nodesExplorer.SearchIgnoreCase);
				XmlSettings.Instance.EndUpdate();
				documentsExplorer.ClearAllTabs();
				BackupManager.Uninitialize();
			}
		}

		/// <summary>
		/// Opens a new, unsaved document of the given type in a new tab. A new web.config holds
		/// the root element, and unless CreateBlankFile is set, the elements a new web.config
		/// usually has, with their attributes as DontInsertDefault says.
		/// </summary>
		public void CreateNewFile(FileType type)
		{
			DocumentFile document = DocumentFileUtil.CreateDocumentFile(type);
			document.Alias = string.Format("Untitled{0}{1}", ++newFileCount, DocumentFileUtil.GetExtension(document));
			document.Text = document.OriginalText;
			ConfigDocumentFile config = document as ConfigDocumentFile;
			if (config != null && config.DocumentElementInfo != null && !XmlSettings.Instance.GetBoolValue("CreateBlankFile"))
			{
				// Formatted as the settings say; the document explorer gives it its own formatter.
				config.Formatter = new XmlFormatter();
				config.Formatter.ReplaceTabs = XmlSettings.Instance.GetBoolValue("ReplaceTabs");
				config.Formatter.NumOfSpaces = XmlSettings.Instance.GetIntValue("NumberOfSpaces");
				foreach (string part in new string[] { "appSettings", "connectionStrings", @"system.web\compilation", @"system.web\authentication" })
				{
					string path = ReferenceDocumentManager.Instance.RootElementName + "\\" + part;
					config.CreateElement(path, path);
				}
			}
			documentsExplorer.ShowDocument(document);
		}

		private void OpenFile()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = DOCUMENT_FILTER;
				DocumentFile document;
				if (dialog.ShowDialog(this) == DialogResult.OK && DocumentFileUtil.CreateAndLoadDocumentFile(dialog.FileName, out document))
					documentsExplorer.ShowDocument(document);
			}
		}

		/// <summary>
		/// Saves the document of a tab, through a save dialog when it has no file yet or when
		/// asked to. False when the user cancelled or the file could not be written.
		/// </summary>
		private bool Save(DocumentTabStripItem item, bool saveAs)
		{
			if (item == null)
				return false;
			DocumentFile document = item.Document;
			string path = document.Path;
			if (saveAs || string.IsNullOrEmpty(path))
			{
				using (SaveFileDialog dialog = new SaveFileDialog())
				{
					dialog.Filter = DOCUMENT_FILTER;
					dialog.FilterIndex = Array.IndexOf(new FileType[] { FileType.WebConfig, FileType.XML, FileType.Text }, DocumentFileUtil.GetFileType(document)) + 1;
					dialog.FileName = string.IsNullOrEmpty(path) ? document.Alias : Path.GetFileName(path);
					if (dialog.ShowDialog(this) != DialogResult.OK)
						return false;
					path = dialog.FileName;
				}
				document.Alias = string.Empty;
			}
			try
			{
				document.Save(path, true, false);
				item.SetTitle();
				return true;
			}
			catch (Exception e)
			{
				if (!(e is IOException || e is UnauthorizedAccessException))
					throw;
				ShowError(string.Format("{0}\n{1}", Strings.ErrorSavingFile, e.Message));
				return false;
			}
		}

		/// <summary>
		/// Asks whether to save an unsaved document before its tab closes. False to keep it open.
		/// </summary>
		private bool AskSave(DocumentTabStripItem item)
		{
			if (item == null || item.Document.IsSaved)
				return true;
			switch (MessageBox.Show(this, string.Format("Save the changes to {0}?", item.Title), Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					return Save(item, false);
				case DialogResult.No:
					return true;
				default:
					return false;
			}
		}

		private void CloseDocument()
		{
			if (SelectedDocument != null && AskSave(SelectedDocument))
				documentsExplorer.CloseSelectedTab();
		}

		private void Reformat()
		{
			XmlDocumentFile document = SelectedDocument == null ? null : SelectedDocument.Document as XmlDocumentFile;
			if (document != null)
				document.Reformat();
		}

		private void ShowOptions()
		{
			using (SettingsForm form = new SettingsForm())
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					documentsExplorer.ApplySettings();
					BackupManager.Instance.Enabled = XmlSettings.Instance.GetBoolValue("AutoSaving");
					BackupManager.Instance.Interval = XmlSettings.Instance.GetIntValue("AutoSavingInterval");
				}
			}
		}

		private void documentsExplorer_TabStripItemCreated(object sender, TabStripItemCreatedEventArgs e)
		{
			DocumentTabStripItem item = e.CreatedTabStripItem as DocumentTabStripItem;
			if (item != null)
			{
				item.UndoRedoChanged += delegate { UpdateUndoRedo(); };
				item.NodesViewer.NodeSelectedChanged += delegate { if (item == SelectedDocument) ShowSelectedElement(); };
			}
			SelectionChanged();
		}

		/// <summary>
		/// Follows the selected tab: its selected element in the properties pane, the reference
		/// pane for web.config documents, and the undo state.
		/// </summary>
		private void SelectionChanged()
		{
			bool config = SelectedDocument != null && SelectedDocument.Document is ConfigDocumentFile;
			if (config && !nodesShown)
				nodesExplorer.LoadTreeNodes();
			else if (!config && nodesShown)
				nodesExplorer.HideNodes();
			nodesShown = config;
			ShowSelectedElement();
			UpdateUndoRedo();
		}

		private void ShowSelectedElement()
		{
			ElementInfo element = SelectedDocument != null && SelectedDocument.Document is XmlDocumentFile ? SelectedDocument.NodesViewer.SelectedElement : null;
			if (element != null)
				propertiesExplorer.ShowProperties(element);
			else
				propertiesExplorer.ClearProperties();
		}

		private void UpdateUndoRedo()
		{
			undoItem.Enabled = SelectedDocument != null && SelectedDocument.CanUndo;
			redoItem.Enabled = SelectedDocument != null && SelectedDocument.CanRedo;
		}

		private void nodesExplorer_NodeSelected(object sender, EventArgs e)
		{
			ConfigDocumentFile config = SelectedDocument == null ? null : SelectedDocument.Document as ConfigDocumentFile;
			if (config != null)
				config.CreateElement(nodesExplorer.SelectedNodeFullPath, nodesExplorer.SelectedNodeDisplayPath);
		}

		#region Projects
		/// <summary>
		/// Shows the project in the project pane; its target version filters the reference.
		/// </summary>
		private void SetProject(ProjectFile project)
		{
			projectExplorer.Project = project;
			ReferenceDocumentManager.Instance.AspVersion = project == null || project.TargetVersion == null ? string.Empty : project.TargetVersion;
		}

		private void NewProject()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = PROJECT_FILTER;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				string[] versions = ReferenceDocumentManager.Instance.GetAspVersions();
				ProjectFile project = new ProjectFile(Path.GetFileNameWithoutExtension(dialog.FileName), dialog.FileName);
				project.TargetVersion = versions[versions.Length - 1];
				project.Save();
				SetProject(project);
			}
		}

		private void OpenProject()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = PROJECT_FILTER;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				ProjectFile project = new ProjectFile();
				try
				{
					project.Load(dialog.FileName);
				}
				catch (Exception e)
				{
					// ProjectFile.Load refuses a file without a name (Exception) or with an unknown fileType (ArgumentException).
					if (!(e is IOException || e is UnauthorizedAccessException || e is System.Xml.XmlException || e is ArgumentException || e.GetType() == typeof(Exception)))
						throw;
					ShowError(string.Format("{0}\n{1}", Strings.ErrorLoadingProjectFile, e.Message));
					return;
				}
				SetProject(project);
			}
		}

		/// <summary>
		/// A new document of the type the file name gives, saved into the project folder.
		/// </summary>
		private void AddNewFileToProject()
		{
			ProjectFile project = projectExplorer.Project;
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = DOCUMENT_FILTER;
				dialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(project.Path));
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				DocumentFile document = DocumentFileUtil.CreateDocumentFile(DocumentFileUtil.GetFileType(Path.GetExtension(dialog.FileName).ToLower()));
				document.Text = document.OriginalText;
				document.Save(dialog.FileName, false, false);
				ProjectFileInfo info = project.AddFile(document);
				projectExplorer.DrawTreeView();
				OpenProjectFile(info);
			}
		}

		private void AddExistingFileToProject()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = DOCUMENT_FILTER;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				projectExplorer.Project.AddFile(new ProjectFileInfo(dialog.FileName, DocumentFileUtil.GetFileType(Path.GetExtension(dialog.FileName).ToLower())));
				projectExplorer.DrawTreeView();
			}
		}

		private void OpenProjectFile()
		{
			if (projectExplorer.SelectedItem != null)
				OpenProjectFile(projectExplorer.SelectedItem);
		}

		private void OpenProjectFile(ProjectFileInfo info)
		{
			DocumentFile document = projectExplorer.Project.OpenFile(info);
			if (document != null)
				documentsExplorer.ShowDocument(document);
		}

		private void ExcludeFromProject()
		{
			ProjectFile project = projectExplorer.Project;
			if (projectExplorer.SelectedItem == null)
				return;
			project.RemoveFile(projectExplorer.SelectedItem);
			project.Save();
			projectExplorer.DrawTreeView();
		}
		#endregion

		/// <summary>
		/// Offers the backups of documents left unsaved by an earlier run. Restored ones open
		/// unsaved under their original paths; the rest are discarded.
		/// </summary>
		private void RestoreFiles()
		{
			StoredFileInfoCollection stored = BackupManager.Instance.StoredFiles;
			if (stored == null || stored.Count == 0)
				return;
			StoredFileInfoCollection restore = null;
			using (RestoreFilesForm form = new RestoreFilesForm(stored))
			{
				form.RestoreAll += delegate { restore = form.AllFiles; };
				form.RestoreSelected += delegate { restore = form.SelectedFiles; };
				form.ShowDialog(this);
			}
			System.Collections.Generic.List<DocumentFile> documents = new System.Collections.Generic.List<DocumentFile>();
			foreach (StoredFileInfo info in restore ?? new StoredFileInfoCollection())
			{
				// Loaded as opening a file does, so unfinished XML is offered as plain text.
				DocumentFile document;
				if (!DocumentFileUtil.CreateAndLoadDocumentFile(info.Path, out document))
					continue;
				string original = info.AdditionalInfo ?? string.Empty;
				if (Path.IsPathRooted(original) && Directory.Exists(Path.GetDirectoryName(original)))
					document.Path = original;
				else
				{
					document.Path = string.Empty;
					document.Alias = original;
				}
				documents.Add(document);
			}
			BackupManager.Instance.RemoveAllWatchedFiles();
			foreach (DocumentFile document in documents)
			{
				documentsExplorer.ShowDocument(document);
				document.IsSaved = false;
			}
		}

		private void UpdateCheckCompleted(UpdateCheckCompletedEventArgs e)
		{
			bool atStart = checkingAtStart;
			checkingAtStart = false;
			if (e.Error != null)
			{
				if (!atStart)
					ShowError(e.Error.Message);
			}
			else if (e.NewVersionFound)
			{
				string question = string.Format("Version {0} of the program is available{1}, {2} bytes.\n\n{3}\n\nDownload it now?",
					e.Version, e.PublishedDate.HasValue ? " (published " + e.PublishedDate.Value.ToShortDateString() + ")" : "", e.UpdateSize, e.ReleaseNotes);
				if (MessageBox.Show(this, question, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					UpdateManager.Instance.DownloadUpdate(Path.Combine(Path.GetTempPath(), "setup.zip"));
			}
		}

		private void UpdateCompleted(UpdateCompletedEventArgs e)
		{
			statusLabel.Text = string.Empty;
			if (e.Error != null)
				ShowError(e.Error.Message);
			else if (e.State == UpdateCompletedState.Succeeded)
				MessageBox.Show(this, "The update was saved as " + Path.Combine(Path.GetTempPath(), "setup.zip"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void ShowError(string message)
		{
			MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private ToolStripMenuItem AddMenu(string text)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			menu.Items.Add(item);
			return item;
		}

		private static ToolStripMenuItem AddItem(ToolStripMenuItem parent, string text, Keys keys, EventHandler click)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
			item.ShortcutKeys = keys;
			parent.DropDownItems.Add(item);
			return item;
		}

		/// <summary>
		/// Shows a pane as a borderless child window filling the given part of the layout.
		/// </summary>
		private static void ShowPane(Form pane, Control host)
		{
			pane.TopLevel = false;
			pane.FormBorderStyle = FormBorderStyle.None;
			pane.Dock = DockStyle.Fill;
			host.Controls.Add(pane);
			pane.Show();
		}
	}
}
