/*
 * Tests for the document model: loading files into typed documents, the element tree that mirrors
 * a web.config's text, element creation, attribute edits and saving, undo frames, reference
 * search, project files and backups. xUnit builds a new instance for each test, so the constructor
 * reloads the reference and resets XmlSettings before every test. A test that changes a setting
 * therefore affects only itself. TempFile places every file in its own new directory, so the same
 * name can be written many times. The backup tests reach BackupManager's private dictionary and
 * timer handler by reflection, so a backup happens at once instead of on the timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ASPhere.Files;
using ASPhere.Files.DocumentFiles;
using ASPhere.UndoRedo;
using Xunit;

namespace ASPhere.Tests
{
	public class DocumentTests
	{
		/// <summary>
		/// A small web.config with one appSettings entry and a system.web section. Its line breaks
		/// become Environment.NewLine so that comparisons with a document's Text hold on every
		/// platform. EditorTests and ProgramTests reuse it as their sample file.
		/// </summary>
		internal static readonly string Config = ("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<configuration>\r\n\t<appSettings>\r\n\t\t<add key=\"a\" value=\"1\" />\r\n\t</appSettings>\r\n" +
			"\t<system.web>\r\n\t\t<compilation debug=\"true\" />\r\n\t\t<pages />\r\n\t</system.web>\r\n</configuration>").Replace("\r\n", Environment.NewLine);

		public DocumentTests()
		{
			Program.InitializeReference();
			XmlSettings.Instance.Reset();
		}

		internal static string TempFile(string name, string text)
		{
			// Each call gets a fresh directory named by a new GUID. Tests can then create
			// "web.config" or "a.xml" repeatedly without one file overwriting another.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, name);
			// With null text no file is written and only the path is returned, which serves as a
			// target for Save or ProjectFile, as in TempFile("saved.config", null).
			if (text != null)
				File.WriteAllText(path, text);
			return path;
		}

		internal static ConfigDocumentFile OpenConfig(string text)
		{
			DocumentFile doc;
			// The file name decides the document class. A file named web.config must come back as
			// a ConfigDocumentFile, and Assert.IsType returns it already cast.
			Assert.True(DocumentFileUtil.CreateAndLoadDocumentFile(TempFile("web.config", text), out doc));
			return Assert.IsType<ConfigDocumentFile>(doc);
		}

		static ElementInfo Find(ElementInfo root, string path)
		{
			// Walks a backslash-separated path one child name per level, starting below root, so
			// the root's own name is not part of it. "system.web\compilation" first takes root's
			// child system.web, then that element's child compilation. First throws when a part is
			// missing, which fails the test.
			foreach (string part in path.Split('\\'))
				root = root.Children.First(c => c.Name == part);
			return root;
		}

		[Fact]
		public void OpenedWebConfigIsMirroredByElementsWithReferenceDescriptions()
		{
			ConfigDocumentFile doc = OpenConfig(Config);
			ElementInfo root = doc.DocumentElementInfo;
			Assert.Equal("configuration", root.Name);
			Assert.Equal(new[] { "appSettings", "system.web" }, root.Children.Select(c => c.Name));
			ElementInfo compilation = Find(root, @"system.web\compilation");
			// The reference is looked up with the full path, starting at "configuration", while
			// Find starts below the root.
			Assert.Equal(ReferenceDocumentManager.Instance.GetReferenceElement(@"configuration\system.web\compilation").GetAttribute("description"), compilation.Description);
			Assert.Equal("true", compilation.Attributes.First(a => a.Name == "debug").Value);
			// Loading keeps the text exactly as it was on disk, including the platform line
			// breaks.
			Assert.Equal(Config, doc.Text);
			// Assigning Text rebuilds the element tree. The old children appSettings and
			// system.web are gone and only location remains.
			doc.Text = "<configuration><location /></configuration>";
			Assert.Equal(new[] { "location" }, doc.DocumentElementInfo.Children.Select(c => c.Name));

			DocumentFile xml, text;
			DocumentFileUtil.CreateAndLoadDocumentFile(TempFile("a.xml", "<a/>"), out xml);
			// The .txt file holds "<a", which is not well-formed XML. It still loads as a plain
			// text document and keeps that text unchanged.
			DocumentFileUtil.CreateAndLoadDocumentFile(TempFile("a.txt", "<a"), out text);
			Assert.Equal(FileType.XML, DocumentFileUtil.GetFileType(xml));
			Assert.Equal(FileType.Text, DocumentFileUtil.GetFileType(text));
			Assert.Equal("<a", text.Text);
		}

		[Fact]
		public void CreateElementAddsMissingParentsOnceWithRequiredAttributes()
		{
			// With DontInsertDefault off, newly created elements get their required attributes
			// with values, as the mode="Windows" and name=".ASPXAUTH" checks show.
			XmlSettings.Instance.SetBoolValue("DontInsertDefault", false);
			ConfigDocumentFile doc = new ConfigDocumentFile();
			Assert.NotNull(doc.DocumentElementInfo);
			string path = @"configuration\system.web\authentication\forms";
			// CreateElement returns the elements it created, parents first. configuration already
			// exists, so only the three missing levels are listed.
			Assert.Equal(new[] { "system.web", "authentication", "forms" }, doc.CreateElement(path, path).Select(e => e.Name));
			Assert.Contains("<authentication mode=\"Windows\">", doc.Text);
			Assert.Contains("<forms name=\".ASPXAUTH\"", doc.Text);
			string once = doc.Text;
			// A second call for the same path finds every level present, creates nothing and
			// leaves the text as it was.
			Assert.Empty(doc.CreateElement(path, path));
			Assert.Equal(once, doc.Text);

			XmlSettings.Instance.SetBoolValue("DontInsertDefault", true);
			path = @"configuration\appSettings\add";
			// With DontInsertDefault on, the attributes are written with empty values. Calling
			// CreateElement twice for add gives two add elements rather than reusing the first.
			doc.CreateElement(path, path);
			doc.CreateElement(path, path);
			// Counts occurrences by splitting: two matches cut the text into three pieces, and 3 -
			// 1 = 2.
			Assert.Equal(2, doc.Text.Split(new[] { "<add key=\"\" value=\"\"" }, StringSplitOptions.None).Length - 1);
			// Parsing the produced text with the program's own XML classes and printing it again
			// gives the same text, so creation leaves well-formed output.
			Assert.Equal(doc.Text, Xml.XmlDocument.LoadXml(doc.Text).ToString());
		}

		[Fact]
		public void AttributeEditsChangeTheSavedText()
		{
			ConfigDocumentFile doc = OpenConfig(Config);
			doc.Formatter = new XmlFormatter();
			ElementInfo compilation = Find(doc.DocumentElementInfo, @"system.web\compilation");
			AttributeInfo debug = compilation.Attributes.First(a => a.Name == "debug");
			// batch is not in the file but is in the model's attribute list. Only the attributes
			// with InsertIntoOutput set are written to the text.
			AttributeInfo batch = compilation.Attributes.First(a => a.Name == "batch");
			debug.Value = "false";
			batch.Value = "false";
			batch.InsertIntoOutput = true;
			debug.InsertIntoOutput = false;
			// debug is left out of the output and batch is written, so the element is left with
			// the single attribute batch="false".
			Assert.Contains("<compilation batch=\"false\" />", doc.Text);

			string path = TempFile("saved.config", null);
			doc.Save(path, true, false);
			Assert.Equal(doc.Text, File.ReadAllText(path));

			doc = OpenConfig("<configuration><appSettings/></configuration>");
			doc.Formatter = new XmlFormatter();
			// With ReformatOnSave on, Save writes the formatter's output: one element per line,
			// tab-indented, with platform line breaks.
			XmlSettings.Instance.SetBoolValue("ReformatOnSave", true);
			doc.Save(path, true, false);
			Assert.Equal("<configuration>" + Environment.NewLine + "\t<appSettings/>" + Environment.NewLine + "</configuration>", File.ReadAllText(path));
		}

		[Fact]
		public void EachUndoFrameRestoresTheEarlierText()
		{
			ConfigDocumentFile doc = OpenConfig(Config);
			doc.Formatter = new XmlFormatter();
			ElementInfo root = doc.DocumentElementInfo;
			ElementInfo web = Find(root, "system.web");
			AttributeInfo debug = Find(web, "compilation").Attributes.First(a => a.Name == "debug");

			string before = doc.Text;
			debug.Value = "false";
			// The frame is built with the old and new values, "true" and "false". Executing it
			// applies the way back, so the text returns to what it was before the edit.
			new AttributeChangedStackFrame(debug, "true", "false").Execute();
			Assert.Equal(before, doc.Text);

			debug.InsertIntoOutput = false;
			// debug was just dropped from the output. Executing the inserted frame writes it back
			// in its old place.
			new AttributeInsertedStackFrame(debug).Execute();
			Assert.Equal(before, doc.Text);

			ElementInfo pages = Find(web, "pages");
			// Moves pages from system.web to index 0 under configuration.
			doc.MoveElement(pages, root, 0);
			Assert.NotEqual(before, doc.Text);
			// The frame is built with the moved node, the document, the old parent, the new
			// parent, the old index and the new index. pages was the second child of system.web,
			// after compilation, so its old index is 1.
			new NodeMovedStackFrame(pages, doc, web, root, 1, 0).Execute();
			Assert.Equal(before, doc.Text);

			ElementInfo appSettings = Find(root, "appSettings");
			doc.RemoveElement(appSettings);
			Assert.DoesNotContain("appSettings", doc.Text);
			// appSettings was the first child of configuration, so the frame restores it at index
			// 0.
			IStackFrame deleted = new NodeDeletedStackFrame(appSettings, doc, 0);
			deleted.Execute();
			Assert.Equal(before, doc.Text);
			// CreateOpposite gives the frame that deletes the element again. Executing that
			// removes appSettings a second time.
			deleted.CreateOpposite().Execute();
			Assert.DoesNotContain("appSettings", doc.Text);
		}

		[Theory]
		[InlineData(SearchOptions.ElementName, "custom", "customErrors")]
		[InlineData(SearchOptions.ElementName | SearchOptions.IgnoreCase, "CUSTOM", "customErrors")]
		[InlineData(SearchOptions.ElementDescription, "key/value", "appSettings")]
		[InlineData(SearchOptions.AttributeName, "loginUrl", "forms")]
		[InlineData(SearchOptions.AttributeName, "providerName", "add (connection)")]
		[InlineData(SearchOptions.AttributeDescription, "debug symbols", "compilation")]
		public void ReferenceSearchKeepsMatchesAndTheirParents(SearchOptions options, string filter, string expected)
		{
			// GetHierarchy builds the reference tree kept to nodes that match the filter under the
			// given options. Node texts may carry more than the name, as "add (connection)" shows.
			TreeNodeEx[] found = ReferenceDocumentManager.Instance.GetHierarchy(filter, options);
			var all = found.SelectMany(Flatten).ToList();
			Assert.Contains(all, n => n.Text == expected);
			// The filtered tree must hold fewer nodes than the full tree, so matching nodes are
			// found without everything being kept.
			Assert.True(all.Count < ReferenceDocumentManager.Instance.GetHierarchy().SelectMany(Flatten).Count());
			// Appending "#" to the filter leaves no match at all, under every option set in this
			// theory.
			Assert.Empty(ReferenceDocumentManager.Instance.GetHierarchy(filter.ToUpperInvariant() + "#", options));
		}

		static System.Collections.Generic.IEnumerable<System.Windows.Forms.TreeNode> Flatten(System.Windows.Forms.TreeNode node)
		{
			// Yields the node itself and then each of its descendants, depth-first, so a whole
			// tree can be searched as one list.
			return new[] { node }.Concat(node.Nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany(Flatten));
		}

		[Fact]
		public void ProjectKeepsNameTargetVersionAndFiles()
		{
			string path = TempFile("p.aspproj", null);
			ProjectFile project = new ProjectFile("Shop", path);
			project.TargetVersion = "3.5";
			// Files are added with an explicit file type. After loading, the web.config entry must
			// still carry FileType.WebConfig.
			project.AddFile(new ProjectFileInfo(TempFile("web.config", Config), FileType.WebConfig));
			project.AddFile(new ProjectFileInfo(TempFile("a.xml", "<a/>"), FileType.XML));
			project.Save();

			ProjectFile loaded = new ProjectFile();
			loaded.Load(path);
			Assert.Equal("Shop", loaded.ProjectName);
			Assert.Equal("3.5", loaded.TargetVersion);
			// Paths are compared after sorting, so the order in which the project file lists
			// documents does not matter.
			Assert.Equal(project.Documents.Select(d => d.Path).OrderBy(p => p), loaded.Documents.Select(d => d.Path).OrderBy(p => p));
			Assert.Contains(loaded.Documents, d => d.FileType == FileType.WebConfig);
		}

		[Fact]
		public void BackupManagerBacksUpAWatchedDocumentAndListsIt()
		{
			ConfigDocumentFile doc = OpenConfig(Config);
			DocumentFile notes;
			Assert.True(DocumentFileUtil.CreateAndLoadDocumentFile(TempFile("notes.txt", "n"), out notes));
			BackupManager.Instance.AddWatchedFile(doc);
			BackupManager.Instance.AddWatchedFile(notes);
			// watchedFiles is BackupManager's private map from each watched document to a time.
			// Tests write it directly to control when a backup falls due.
			var watched = (System.Collections.Generic.Dictionary<DocumentFile, DateTime>)typeof(BackupManager).GetField("watchedFiles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(BackupManager.Instance);
			// Calls the timer's handler directly, with a null sender, so a backup runs now instead
			// of when the timer fires.
			Action tick = () => typeof(BackupManager).GetMethod("timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(BackupManager.Instance, new object[] { null, EventArgs.Empty });
			// Setting both times an hour back makes the next tick back up both documents, as the
			// checks below show.
			watched[doc] = watched[notes] = DateTime.Now.AddHours(-1);
			tick();
			// A backup leaves a saved document saved.
			Assert.True(notes.IsSaved);
			// A stored entry links to its document through AdditionalInfo, which holds the
			// document's path. Its own Path is the backup copy, which holds the document's text.
			Assert.Equal("n", File.ReadAllText(BackupManager.Instance.StoredFiles.Single(s => s.AdditionalInfo == notes.Path).Path));

			StoredFileInfo stored = BackupManager.Instance.StoredFiles.Single(s => s.AdditionalInfo == doc.Path);
			Assert.Equal(Config, File.ReadAllText(stored.Path));
			// An entry whose path differs only in case, with null AdditionalInfo, counts as the
			// same entry in a HashSet. StoredFileInfo equality therefore ignores letter case in
			// the path and does not look at AdditionalInfo.
			Assert.Single(new System.Collections.Generic.HashSet<StoredFileInfo> { stored, new StoredFileInfo(stored.Path.ToUpperInvariant(), null) });
			// Saving the document removes its backup from the list and deletes the backup file.
			doc.Save(doc.Path, true, false);
			Assert.DoesNotContain(BackupManager.Instance.StoredFiles, s => s.AdditionalInfo == doc.Path);
			Assert.False(File.Exists(stored.Path));
			// Changed after the save, the next backup is listed again.
			watched[doc] = DateTime.Now.AddHours(-1);
			tick();
			stored = BackupManager.Instance.StoredFiles.Single(s => s.AdditionalInfo == doc.Path);
			Assert.True(File.Exists(stored.Path));
			// Uninitialize keeps backups that are still listed, so they remain after the manager
			// shuts down.
			BackupManager.Uninitialize();
			Assert.Contains(BackupManager.Instance.StoredFiles, s => s.Path == stored.Path);
			// RemoveAllWatchedFiles deletes the listed backup file from disk as well.
			BackupManager.Instance.RemoveAllWatchedFiles();
			Assert.False(File.Exists(stored.Path));
		}
	}
}
