/*
 * Drives a real MainForm with the document helpers from DocumentTests, through its tab strip,
 * menus and key events replayed by hand. The tests then check that editor text, model and design
 * view agree. Key replays a key the way the window would: down, press and up, sent by reflection
 * to the IntelliSense popup when one is open, otherwise to the code editor. An unhandled character
 * goes into the editor's inner text box. InStep compares the model against System.Xml's parse of
 * the editor text after each edit. Modal dialogs are answered from Application.Idle, because the
 * call that opens them returns only after they close. Dispose marks every document saved, so
 * closing the window asks nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ASPhere.Controls;
using ASPhere.Files.DocumentFiles;
using ASPhere.Forms;
using ASPhere.GraphicNodes;
using Xunit;

namespace ASPhere.Tests
{
	/// <summary>
	/// The editor as the main window joins it: a document tab whose text box, model, design view,
	/// undo history and IntelliSense follow the user's keys and menu commands.
	/// </summary>
	public class EditorTests : IDisposable
	{
		/// <summary>
		/// Expected texts are built with the platform line break, matching DocumentTests.Config.
		/// </summary>
		static readonly string NL = Environment.NewLine;
		readonly MainForm form;
		readonly DocumentsExplorer explorer;

		public EditorTests()
		{
			Program.InitializeReference();
			XmlSettings.Instance.Reset();
			// The update check is off so that opening the window does not start a network request.
			XmlSettings.Instance.SetBoolValue("AutoCheckForUpdates", false);
			form = new MainForm();
			// DoEvents after Show lets the window create its controls and lay out before Find
			// searches them.
			form.Show();
			Application.DoEvents();
			explorer = Find<DocumentsExplorer>(form);
		}

		public void Dispose()
		{
			// Unsaved documents would make Close ask whether to save them, so each one is marked
			// saved first.
			foreach (DocumentTabStripItem item in explorer.Documents)
				item.Document.IsSaved = true;
			form.Close();
			form.Dispose();
		}

		static T Find<T>(Control root) where T : class
		{
			foreach (Control c in root.Controls)
			{
				// Depth-first: a child's whole subtree is searched before its next sibling. The
				// result is null when nothing in the tree is a T.
				T found = c as T ?? Find<T>(c);
				if (found != null)
					return found;
			}
			return null;
		}

		void Menu(params string[] path)
		{
			ToolStripMenuItem item = null;
			foreach (string text in path)
				item = (item == null ? form.MainMenuStrip.Items : item.DropDownItems).OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "") == text);
			item.PerformClick();
			Application.DoEvents();
		}

		DocumentTabStripItem Tab { get { return (DocumentTabStripItem)explorer.SelectedTabStripItem; } }

		DocumentTabStripItem Open(string name, string text)
		{
			DocumentFile document;
			Assert.True(DocumentFileUtil.CreateAndLoadDocumentFile(DocumentTests.TempFile(name, text), out document));
			// ShowDocument selects the new tab, so Tab returns the tab just opened.
			explorer.ShowDocument(document);
			Application.DoEvents();
			return Tab;
		}

		/// <summary>Runs the action and answers the modal T it opens: inspect, then click the button.</summary>
		static void Answer<T>(string button, Action<T> inspect, Action action) where T : Form
		{
			// Idle fires many times while the dialog's own message loop runs. The flag makes
			// inspect and the click happen only once.
			bool answered = false;
			EventHandler idle = delegate
			{
				T shown = Application.OpenForms.OfType<T>().FirstOrDefault();
				if (answered || shown == null || !shown.Visible)
					return;
				answered = true;
				inspect(shown);
				// Finds any button on the dialog, then picks the one with the wanted text among
				// that button's siblings. The dialog's buttons are expected to share one parent.
				Find<Button>(shown).Parent.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			};
			Application.Idle += idle;
			try { action(); }
			finally { Application.Idle -= idle; }
			// Fails when the dialog never appeared while the action ran.
			Assert.True(answered);
		}

		static void Raise(Control control, string method, EventArgs e)
		{
			// Looks the method up by its exact parameter type, taken from e. A KeyEventArgs then
			// reaches OnKeyDown or OnKeyUp and a KeyPressEventArgs reaches OnKeyPress, even though
			// the methods are not public.
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		static IntelliForm Popup { get { return Application.OpenForms.OfType<IntelliForm>().FirstOrDefault(); } }

		/// <summary>
		/// The entries of the open popup's list, in the order shown. It needs a popup to be open.
		/// </summary>
		static string[] Offered { get { return Find<ListView>(Popup).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); } }

		/// <summary>
		/// A key goes down, is pressed and comes up on the popup while one is open, else on the
		/// editor; a press nobody handled lands in the editor's text box, as typing does.
		/// </summary>
		static void Key(DocumentTabStripItem tab, Keys key, char c)
		{
			KeyEventArgs down = new KeyEventArgs(key);
			// Chosen once, so key down and key up go to the same control even if key down opens or
			// closes the popup.
			Control first = (Control)Popup ?? tab.CodeEditor;
			Raise(first, "OnKeyDown", down);
			if (c != '\0' && !down.Handled)
			{
				KeyPressEventArgs press = new KeyPressEventArgs(c);
				// Chosen again after key down, because key down may have opened or closed the
				// popup.
				Control target = (Control)Popup ?? tab.CodeEditor;
				Raise(target, "OnKeyPress", press);
				// Only a press that the editor itself left unhandled is typed into the text box,
				// as a real keystroke would be. A press sent to the popup is never typed.
				if (!press.Handled && target == tab.CodeEditor)
					tab.CodeEditor.Controls.OfType<TextBox>().Single().SelectedText = c == '\r' ? NL : c.ToString();
			}
			Raise(first, "OnKeyUp", new KeyEventArgs(key));
			Application.DoEvents();
		}

		static void Type(DocumentTabStripItem tab, string text)
		{
			// Line breaks become a single "\r", so each one is a single Return key. Space is sent
			// as Keys.Space and any other character with Keys.None. For example, "a b" sends 'a',
			// then Space with ' ', then 'b'.
			foreach (char c in text.Replace(NL, "\r"))
				Key(tab, c == ' ' ? Keys.Space : c == '\r' ? Keys.Return : Keys.None, c);
		}

		/// <summary>
		/// Turns a character offset in the whole text into the editor's line and column.
		/// </summary>
		static void MoveTo(DocumentTabStripItem tab, int offset) { tab.CodeEditor.Caret.SetPos(tab.CodeEditor.Document.IntPosToPoint(offset)); }

		static void Delete(DocumentTabStripItem tab, int offset, int length)
		{
			MoveTo(tab, offset);
			// Extends the selection one character at a time from the offset, then deletes it in
			// one step.
			for (int i = 0; i < length; i++)
				tab.CodeEditor.Caret.MoveRight(true);
			tab.CodeEditor.Selection.DeleteSelection();
		}

		static string[] DesignView(DocumentTabStripItem tab)
		{
			// Reads the design view's private list of drawn nodes. The tests expect it in document
			// order, as in configuration, appSettings, add.
			var nodes = (IEnumerable<GraphicElementInfo>)typeof(NodesViewer).GetField("nodes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tab.NodesViewer);
			return nodes.Select(n => n.Element.Name).ToArray();
		}
		static string Shape(ElementInfo e)
		{
			// Builds a comparable picture: name, sorted written attributes, then the children's
			// pictures. Only attributes with InsertIntoOutput count, because the model also holds
			// attributes that are not in the text. compilation with only debug written gives
			// "compilation[debug=true]()".
			return e.Name + "[" + string.Join(" ", e.Attributes.Where(a => a.InsertIntoOutput).Select(a => a.Name + "=" + a.Value).OrderBy(s => s)) + "]("
				+ string.Join(",", e.Children.Select(Shape)) + ")";
		}

		static string Shape(System.Xml.XmlElement e)
		{
			// The same picture for a System.Xml element. Only element children are taken, so
			// whitespace and comments do not count.
			return e.Name + "[" + string.Join(" ", e.Attributes.Cast<System.Xml.XmlAttribute>().Select(a => a.Name + "=" + a.Value).OrderBy(s => s)) + "]("
				+ string.Join(",", e.ChildNodes.OfType<System.Xml.XmlElement>().Select(Shape)) + ")";
		}

		/// <summary>
		/// The model's text is the editor's, and its element tree (names, written attributes,
		/// nesting) is the one the editor's text parses to.
		/// </summary>
		static void InStep(DocumentTabStripItem tab)
		{
			XmlDocumentFile document = (XmlDocumentFile)tab.Document;
			string text = tab.CodeEditor.Document.Text;
			// The model's printed output must equal the editor text character for character.
			Assert.Equal(text, document.OutputDocument.ToString());
			System.Xml.XmlDocument parsed = new System.Xml.XmlDocument();
			parsed.LoadXml(text);
			Assert.Equal(Shape(parsed.DocumentElement), Shape(document.DocumentElementInfo));
		}
		[Fact]
		public void TypingDeletingAndUndoKeepTheModelInStepWithTheEditor()
		{
			// IntelliSense and the automatic closing bracket are off, so each typed character
			// lands exactly as typed.
			XmlSettings.Instance.SetBoolValue("UseIntelliSense", false);
			XmlSettings.Instance.SetBoolValue("AutoInsertEndingBracket", false);
			DocumentTabStripItem tab = Open("web.config", DocumentTests.Config);
			string text = DocumentTests.Config;

			string typed = "<customErrors mode=\"On\" />" + NL + "\t\t";
			// The expected text is edited alongside the editor: the same insert at the same
			// offset.
			int at = text.IndexOf("<pages />");
			MoveTo(tab, at);
			Type(tab, typed);
			text = text.Insert(at, typed);
			Assert.Equal(text, tab.CodeEditor.Document.Text);
			InStep(tab);

			// The +1 steps over the opening quote, so the deleted four characters are true and
			// "false" is typed in their place.
			at = text.IndexOf("\"true\"") + 1;
			Delete(tab, at, 4);
			MoveTo(tab, at);
			Type(tab, "false");
			text = text.Remove(at, 4).Insert(at, "false");
			Assert.Equal(text, tab.CodeEditor.Document.Text);
			InStep(tab);

			at = text.IndexOf("<pages />");
			// "<pages />" is 9 characters long, so the whole element goes. The design view must
			// drop it too.
			Delete(tab, at, 9);
			Assert.Equal(text.Remove(at, 9), tab.CodeEditor.Document.Text);
			InStep(tab);
			Assert.DoesNotContain("pages", DesignView(tab));

			// One Undo brings back the deletion of pages.
			tab.Undo();
			Assert.Equal(text, tab.CodeEditor.Document.Text);
			InStep(tab);
			// Undoes every remaining step. After each step the model's output must still equal the
			// editor text, and the end state is the original file.
			while (tab.CanUndo)
			{
				tab.Undo();
				Assert.Equal(tab.CodeEditor.Document.Text, ((XmlDocumentFile)tab.Document).OutputDocument.ToString());
			}
			Assert.Equal(DocumentTests.Config, tab.CodeEditor.Document.Text);
			InStep(tab);
		}

		[Fact]
		public void NewDocumentsStartAsTheSettingsSay()
		{
			Menu("File", "New", "Web.config");
			// New documents are titled "Untitled" plus a counter and the extension of their type.
			Assert.Equal("Untitled1.config", Tab.Title);
			foreach (string tag in new[] { "<appSettings", "<connectionStrings", "<system.web>", "<compilation", "<authentication" })
				Assert.Contains(tag, Tab.CodeEditor.Document.Text);
			InStep(Tab);

			// With CreateBlankFile on, a new document starts with its class's OriginalText instead
			// of a filled-in template. A text file starts empty.
			XmlSettings.Instance.SetBoolValue("CreateBlankFile", true);
			Menu("File", "New", "Web.config");
			Assert.Equal(new ConfigDocumentFile().OriginalText, Tab.CodeEditor.Document.Text);
			Menu("File", "New", "XML file");
			Assert.Equal(new XmlDocumentFile().OriginalText, Tab.CodeEditor.Document.Text);
			Menu("File", "New", "Text file");
			Assert.Equal("", Tab.CodeEditor.Document.Text);
			// The counter is shared by all document types and keeps rising: 1 and 2 are configs, 3
			// is XML and 4 is text.
			Assert.Equal(new[] { "Untitled1.config", "Untitled2.config", "Untitled3.xml", "Untitled4.txt" }, explorer.Documents.Select(d => d.Title));

			// A closed tab no longer hears the settings being saved.
			DocumentTabStripItem closed = Tab;
			explorer.CloseTab(closed);
			// SettingsSaving is XmlSettings' private event field. Its handlers' targets must no
			// longer include the closed tab.
			var saving = (Delegate)typeof(XmlSettings).GetField("SettingsSaving", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(XmlSettings.Instance);
			Assert.DoesNotContain(closed, saving.GetInvocationList().Select(d => d.Target));
		}

		[Fact]
		public void CaretAndDesignViewFollowEachOther()
		{
			DocumentTabStripItem tab = Open("web.config", DocumentTests.Config);
			Assert.Equal(new[] { "configuration", "appSettings", "add", "system.web", "compilation", "pages" }, DesignView(tab));
			string text = tab.CodeEditor.Document.Text;
			// Putting the caret inside the debug attribute selects its element, compilation, in
			// the design view.
			MoveTo(tab, text.IndexOf("debug"));
			Assert.Equal("compilation", tab.NodesViewer.SelectedElement.Name);

			// The first child of the root is appSettings, and its first child is add.
			ElementInfo add = tab.NodesViewer.Document.DocumentElementInfo.Children[0].Children[0];
			tab.NodesViewer.SelectNode(add);
			// Selecting a node in the design view moves the caret to the start of that element's
			// opening tag.
			Assert.Equal(text.IndexOf("<add"), tab.CodeEditor.Document.PointToIntPos(tab.CodeEditor.Caret.Position));
			Assert.Same(add, tab.NodesViewer.SelectedElement);

			// Text dropped on the design view, one line and its line break, creates that element.
			Raise(tab.NodesViewer, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.StringFormat, @"configuration\system.web\trace" + NL), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
			Assert.Contains("trace", DesignView(tab));
			InStep(tab);
		}

		[Fact]
		public void UndoAndRedoWalkOverTextAndPropertiesEdits()
		{
			DocumentTabStripItem tab = Open("web.config", DocumentTests.Config);
			string text = tab.CodeEditor.Document.Text;
			int at = text.IndexOf("<pages />") + 9;
			MoveTo(tab, at);
			// Only "<trace /" is typed. With settings at their defaults, the text ends up holding
			// the full "<trace />", and the design view lists trace last.
			Type(tab, "<trace /");
			string typed = tab.CodeEditor.Document.Text;
			Assert.Equal(text.Insert(at, "<trace />"), typed);
			Assert.Equal(new[] { "configuration", "appSettings", "add", "system.web", "compilation", "pages", "trace" }, DesignView(tab));
			InStep(tab);

			Delete(tab, text.IndexOf("<pages />"), 9);
			string deleted = tab.CodeEditor.Document.Text;
			MoveTo(tab, deleted.IndexOf("debug"));
			// Changing the attribute in the model rewrites the text at once, as the next assertion
			// checks.
			tab.NodesViewer.SelectedElement.Attributes.First(a => a.Name == "debug").Value = "false";
			string edited = tab.CodeEditor.Document.Text;
			Assert.Equal(deleted.Replace("debug=\"true\"", "debug=\"false\""), edited);
			InStep(tab);

			// Two Undos walk back the attribute edit and then the deletion. Each is a single step.
			foreach (string expected in new[] { deleted, typed })
			{
				Menu("Edit", "Undo");
				Assert.Equal(expected, tab.CodeEditor.Document.Text);
				InStep(tab);
			}
			// Two Redos replay the deletion and then the attribute edit.
			foreach (string expected in new[] { deleted, edited })
			{
				Menu("Edit", "Redo");
				Assert.Equal(expected, tab.CodeEditor.Document.Text);
				InStep(tab);
			}
			Assert.DoesNotContain("pages", DesignView(tab));

			// A value typed into the text reaches the properties pane's row, and its one undo step too.
			Func<string> debugRow = () => ControlsTests.All(form).OfType<AttributeChanger>().Single(r => r.Attribute.Name == "debug").AttributeText;
			// The +5 moves past "false" and leaves the caret before the closing quote, so the
			// typed "8" makes the value "false8".
			MoveTo(tab, edited.IndexOf("false\"") + 5);
			Assert.Equal("false", debugRow());
			Type(tab, "8");
			Assert.Equal("false8", debugRow());
			// One Undo removes the typed character from both the text and the pane's row.
			Menu("Edit", "Undo");
			Assert.Equal(edited, tab.CodeEditor.Document.Text);
			Assert.Equal("false", debugRow());
			InStep(tab);
		}

		[Fact]
		public void IntelliSenseOffersWhatTheReferenceAllowsAndInsertsIt()
		{
			XmlSettings.Instance.SetBoolValue("AutoInsertEndingBracket", false);
			DocumentTabStripItem tab = Open("web.config", DocumentTests.Config);
			string text = tab.CodeEditor.Document.Text;
			int at = text.IndexOf("<pages />") + 9;
			MoveTo(tab, at);
			// Ctrl+Space after "<pages />" lists the elements allowed inside system.web.
			// compilation is left out because system.web already has one.
			Key(tab, Keys.Control | Keys.Space, '\0');
			Assert.Contains("customErrors", Offered);
			Assert.Contains("authentication", Offered);
			Assert.DoesNotContain("compilation", Offered);
			Popup.SelectItemByFilter("customErrors");
			// Return on an element inserts it and moves the popup on to that element's attributes,
			// in the reference's order.
			Key(tab, Keys.Return, '\0');
			Assert.Equal(new[] { "mode", "defaultRedirect", "redirectMode" }, Offered);
			Popup.SelectItemByFilter("mode");
			Key(tab, Keys.Return, '\0');
			// After an attribute, the popup offers the values that attribute allows.
			Assert.Equal(new[] { "RemoteOnly", "On", "Off" }, Offered);
			Popup.SelectItemByFilter("Off");
			Key(tab, Keys.Return, '\0');
			Assert.Null(Popup);
			// Choosing a value closes the popup. The element is written with the chosen value and
			// its own closing tag.
			Assert.Equal(text.Insert(at, "<customErrors mode=\"Off\"></customErrors>"), tab.CodeEditor.Document.Text);
			InStep(tab);

			tab = Open("a.xml", "<root>" + NL + "</root>");
			MoveTo(tab, tab.CodeEditor.Document.Text.IndexOf("</root>"));
			Type(tab, "<item>");
			Key(tab, Keys.Escape, '\0');
			// In plain XML with an open item element, typing "<" offers only the closing tag of
			// that element.
			Type(tab, "<");
			Assert.Equal(new[] { "</item>" }, Offered);
			Key(tab, Keys.Escape, '\0');
			Type(tab, "/");
			Key(tab, Keys.Control | Keys.Space, '\0');
			Assert.Equal(new[] { "</item>" }, Offered);
			// The already typed "</" becomes part of the completed "</item>" rather than being
			// doubled, as the expected text shows.
			Key(tab, Keys.Return, '\0');
			Assert.Equal("<root>" + NL + "<item></item></root>", tab.CodeEditor.Document.Text);
			InStep(tab);
		}

		[Fact]
		public void IntelliSenseReadsTypedTagsAndTheElementsAlreadyThere()
		{
			XmlSettings.Instance.SetBoolValue("AutoInsertEndingBracket", false);
			DocumentTabStripItem tab = Open("web.config", "<configuration>" + NL + "<connectionStrings>" + NL + "</connectionStrings>" + NL + "</configuration>");
			MoveTo(tab, tab.CodeEditor.Document.Text.IndexOf("</connectionStrings>"));
			// Attributes already typed into the open tag are not offered again, so only
			// providerName is left for add.
			Type(tab, "<add name=\"n\" connectionString=\"c\" ");
			Key(tab, Keys.Escape, '\0');
			Key(tab, Keys.Control | Keys.Space, '\0');
			Assert.Equal(new[] { "providerName" }, Offered);
			Key(tab, Keys.Escape, '\0');

			// A typed self-closed tag gets no closing tag, in a web.config and in plain XML.
			tab = Open("web.config", DocumentTests.Config);
			string text = tab.CodeEditor.Document.Text;
			int at = text.IndexOf("<pages />") + 9;
			MoveTo(tab, at);
			// After the self-closed system.web inside location, Ctrl+Space opens no popup.
			Type(tab, "<location><system.web/>");
			Key(tab, Keys.Escape, '\0');
			Key(tab, Keys.Control | Keys.Space, '\0');
			Assert.Null(Popup);
			tab = Open("a.xml", "<root>" + NL + "</root>");
			MoveTo(tab, tab.CodeEditor.Document.Text.IndexOf("</root>"));
			Type(tab, "<item><b/>");
			Key(tab, Keys.Escape, '\0');
			Key(tab, Keys.Control | Keys.Space, '\0');
			Assert.Null(Popup);

			// Typed in another case, the name takes the reference's spelling.
			tab = Open("web.config", DocumentTests.Config);
			MoveTo(tab, at);
			// Typed "<Cust" matches customErrors without regard to case. The chosen name replaces
			// the typed one in the reference's spelling.
			Type(tab, "<Cust");
			Popup.SelectItemByFilter("customErrors");
			Key(tab, Keys.Return, '\0');
			Key(tab, Keys.Escape, '\0');
			// Return leaves the attribute list open after the name and a space, Escape closes it,
			// and the closing tag is still written.
			Assert.Equal(text.Insert(at, "<customErrors ></customErrors>"), tab.CodeEditor.Document.Text);

			// Between an element's tags, its own children count, not its siblings.
			tab = Open("web.config", "<configuration><system.web/><location></location></configuration>");
			MoveTo(tab, tab.CodeEditor.Document.Text.IndexOf("</location>"));
			Key(tab, Keys.Control | Keys.Space, '\0');
			// Inside location, system.web is offered even though a system.web sibling exists at
			// the configuration level.
			Assert.Equal(new[] { "system.web" }, Offered);
			Key(tab, Keys.Escape, '\0');
		}

		[Fact]
		public void ReformatSaveAndTheUnsavedList()
		{
			DocumentTabStripItem tab = Open("web.config", "<configuration><appSettings/></configuration>");
			// Reformatting puts each element on its own line with tab indentation, and the model
			// follows the new text.
			Menu("Edit", "Reformat document");
			string formatted = "<configuration>" + NL + "\t<appSettings/>" + NL + "</configuration>";
			Assert.Equal(formatted, tab.CodeEditor.Document.Text);
			InStep(tab);
			Menu("File", "Save");
			Assert.Equal(formatted, File.ReadAllText(tab.Document.Path));

			tab.CodeEditor.Document.InsertText("<connectionStrings/>", 0, 2, true);
			// Any edit made directly in the editor marks the document unsaved.
			Assert.False(tab.Document.IsSaved);
			// On Exit, the save dialog lists each unsaved document as its name with its path in
			// parentheses. Cancel stops the exit, so the window stays open.
			Answer<SaveForm>("Cancel", f => Assert.Equal(new[] { "web.config (" + tab.Document.Path + ")" }, Find<TreeView>(f).Nodes.Cast<TreeNode>().Select(n => n.Text)), () => Menu("File", "Exit"));
			Assert.True(form.Visible);

			XmlSettings.Instance.SetBoolValue("ReformatOnSave", true);
			Menu("File", "Save");
			// With ReformatOnSave on, Save reformats the inserted element onto its own indented
			// line, in the file and in the editor. Afterwards the document counts as saved.
			formatted = formatted.Replace("</configuration>", "\t<connectionStrings/>" + NL + "</configuration>");
			Assert.Equal(formatted, File.ReadAllText(tab.Document.Path));
			Assert.Equal(formatted, tab.CodeEditor.Document.Text);
			Assert.True(tab.Document.IsSaved);
			InStep(tab);
		}

		static bool WatcherReports(DocumentTabStripItem tab, int seconds)
		{
			// Polls every 20 ms, pumping messages between polls, until the document reports an
			// outside change or the time runs out. It returns the last reading.
			for (DateTime until = DateTime.Now.AddSeconds(seconds); !tab.Document.FileSystemReportsChange && DateTime.Now < until; System.Threading.Thread.Sleep(20))
				Application.DoEvents();
			return tab.Document.FileSystemReportsChange;
		}

		[Fact]
		public void AFileChangedOnDiskIsOfferedAndReloaded()
		{
			DocumentTabStripItem tab = Open("web.config", DocumentTests.Config);
			// Deletes the character just before "<appSettings>", so the document has something to
			// undo.
			Delete(tab, DocumentTests.Config.IndexOf("<appSettings>") - 1, 1);
			Assert.True(tab.CanUndo);
			// The program's own save is not an outside change, also when the watcher reports it
			// after Save has ended, on its own thread (as Mono's does).
			Menu("File", "Save");
			typeof(DocumentFile).GetMethod("fsw_Changed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tab.Document, new object[] { null,
				new FileSystemEventArgs(WatcherChangeTypes.Changed, Path.GetDirectoryName(tab.Document.Path), Path.GetFileName(tab.Document.Path)) });
			// Two seconds pass without the document reporting a change after its own save.
			Assert.False(WatcherReports(tab, 2));
			string path = tab.Document.Path, changed = DocumentTests.Config.Replace("<pages />", "<trace />");
			File.WriteAllText(path, changed);
			// A write from outside must be reported within ten seconds.
			Assert.True(WatcherReports(tab, 10));
			// Activating the window shows the reload dialog naming the changed file. Answering Yes
			// loads the new text.
			Answer<ReloadChangedDocsForm>("Yes", f => Assert.Contains(f.Controls.OfType<Label>(), l => l.Text.Contains(path)), () => Raise(form, "OnActivated", EventArgs.Empty));
			Assert.Equal(changed, tab.CodeEditor.Document.Text);
			// Reloading clears the undo history, so the edit made before the save can no longer be
			// undone.
			Assert.False(tab.CanUndo);
			Assert.Contains("trace", DesignView(tab));
			InStep(tab);

			int at = changed.IndexOf("<trace />");
			MoveTo(tab, at);
			Type(tab, "<pages/");
			Key(tab, Keys.Escape, '\0');
			// After the reload, the typed "<pages/" is completed by the closing ">" and the model
			// keeps up.
			Assert.Equal(changed.Insert(at, "<pages/>"), tab.CodeEditor.Document.Text);
			InStep(tab);
			MoveTo(tab, tab.CodeEditor.Document.Text.IndexOf("<trace />") + 9);
			Key(tab, Keys.Control | Keys.Space, '\0');
			// Elements that now exist under system.web, trace and pages, are left out of the
			// offer. Those still missing, such as customErrors, remain.
			Assert.Contains("customErrors", Offered);
			Assert.DoesNotContain("trace", Offered);
			Assert.DoesNotContain("pages", Offered);
			Key(tab, Keys.Escape, '\0');
		}
	}
}
