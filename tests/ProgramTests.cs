/*
 * Tests the main window's work with projects, the backup restore at start, the update check and a
 * second start of the program. Private fields and methods are reached by reflection (Field, Call,
 * Click), so a test can do what a menu handler does after its file dialog without showing that
 * dialog. Answer answers a run of modal windows from Application.Idle, and PumpUntil waits on a
 * condition while messages keep flowing. Each test builds its own MainForm and ends with Close.
 * Process-wide state a test changes, such as the reference's AspVersion, the default web proxy and
 * the remoting lease times, is set back in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Lifetime;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ASPhere.Controls;
using ASPhere.Files;
using ASPhere.Files.DocumentFiles;
using ASPhere.Forms;
using ASPhere.Interop;
using Xunit;

namespace ASPhere.Tests
{
	public class ProgramTests
	{
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		public ProgramTests()
		{
			Program.InitializeReference();
			XmlSettings.Instance.Reset();
			XmlSettings.Instance.SetBoolValue("AutoCheckForUpdates", false);
		}

		/// <summary>
		/// Reads a private instance field by name from the owner's runtime type and casts it to T.
		/// </summary>
		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, Private).GetValue(owner);
		}

		static void Call(object owner, string name, Type type, object arg)
		{
			// The parameter type is passed explicitly, because the argument may be null, as in
			// SetProject(null), and then has no type of its own to look the method up by.
			owner.GetType().GetMethod(name, Private, null, new[] { type }, null).Invoke(owner, new[] { arg });
		}

		static void Click(object owner, string name)
		{
			Field<ToolStripItem>(owner, name).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Pumps messages until the condition holds or a few seconds pass.
		/// </summary>
		static bool PumpUntil(Func<bool> done, int seconds = 5)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.Elapsed.TotalSeconds < seconds)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			// The condition is read once more after the loop, so a condition that became true
			// during the last wait still counts.
			return done();
		}

		static DocumentTabStripItem[] Tabs(MainForm form)
		{
			return Field<DocumentsExplorer>(form, "documentsExplorer").Documents;
		}

		/// <summary>
		/// Runs the action and answers the modal windows it opens, in turn, each with the next answer.
		/// </summary>
		static void Answer(Action action, params Action<Form>[] answers)
		{
			int next = 0;
			Form answered = null;
			EventHandler idle = delegate
			{
				// The latest listed modal form that is visible. The last answered form is
				// remembered, so a dialog that is still closing is not answered twice.
				Form shown = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
				if (shown != null && shown != answered && next < answers.Length)
					answers[next++](answered = shown);
			};
			Application.Idle += idle;
			try { action(); }
			finally { Application.Idle -= idle; }
			// Fails unless every given answer was used.
			Assert.Equal(answers.Length, next);
		}

		/// <summary>
		/// Closes the window without the question for unsaved documents.
		/// </summary>
		static void Close(MainForm form)
		{
			foreach (DocumentTabStripItem tab in Tabs(form))
				tab.Document.IsSaved = true;
			form.Close();
		}

		/// <summary>
		/// The texts the project pane shows under its project node.
		/// </summary>
		static string[] PaneFiles(ProjectExplorer explorer)
		{
			TreeNode root = Field<TreeView>(explorer, "projectTreeView").Nodes[0];
			// Only the first root node's children are read, sorted by text so they can be compared
			// regardless of tree order.
			return root.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray();
		}

		static string[] DiskFiles(string projectPath)
		{
			ProjectFile disk = new ProjectFile();
			disk.Load(projectPath);
			// Reloads the project file from disk. Each file is shown as its alias when it has one,
			// else its path, sorted, so the result can be compared with what the pane shows.
			return disk.Documents.Select(d => d.Alias.Length > 0 ? d.Alias : d.Path).OrderBy(t => t).ToArray();
		}

		[Fact]
		public void ProjectPaneFollowsTheProjectFileAndTheReferenceFollowsItsVersion()
		{
			using (MainForm form = new MainForm())
			{
				form.Show();
				Application.DoEvents();
				try
				{
					// NewProject after its save dialog.
					string path = DocumentTests.TempFile("site.aspproj", null);
					string dir = Path.GetDirectoryName(path);
					string[] versions = ReferenceDocumentManager.Instance.GetAspVersions();
					ProjectFile project = new ProjectFile("site", path);
					// The last version listed by the reference is used as the project's target.
					project.TargetVersion = versions[versions.Length - 1];
					project.Save();
					// SetProject makes the reference follow the project's target version.
					Call(form, "SetProject", typeof(ProjectFile), project);
					Assert.Equal(versions[versions.Length - 1], ReferenceDocumentManager.Instance.AspVersion);
					ProjectExplorer explorer = Field<ProjectExplorer>(form, "projectExplorer");

					// AddExistingFileToProject after its open dialog.
					string config = Path.Combine(dir, "web.config");
					File.WriteAllText(config, DocumentTests.Config);
					// The file type is taken from the ".config" extension.
					explorer.Project.AddFile(new ProjectFileInfo(config, DocumentFileUtil.GetFileType(".config")));
					explorer.DrawTreeView();

					// AddNewFileToProject after its save dialog.
					string xml = Path.Combine(dir, "data.xml");
					DocumentFile created = DocumentFileUtil.CreateDocumentFile(DocumentFileUtil.GetFileType(".xml"));
					// The new XML document gets its starting text and is saved before it is added
					// to the project.
					created.Text = created.OriginalText;
					created.Save(xml, false, false);
					ProjectFileInfo xmlInfo = project.AddFile(created);
					explorer.DrawTreeView();
					Call(form, "OpenProjectFile", typeof(ProjectFileInfo), xmlInfo);
					Assert.Equal(new[] { xml }, Tabs(form).Select(t => t.Document.Path));
					Assert.Equal(new[] { xml, config }.OrderBy(t => t), PaneFiles(explorer));
					// The project file on disk already lists what the pane shows, with no further
					// Save call here.
					Assert.Equal(PaneFiles(explorer), DiskFiles(path));

					// Open and exclude through the pane's menu.
					explorer.SelectedItem = project.Documents.Single(d => d.Path == config);
					Click(explorer, "openToolStripMenuItem");
					DocumentTabStripItem configTab = Tabs(form).Single(t => t.Document.Path == config);
					Assert.IsType<ConfigDocumentFile>(configTab.Document);
					// A document opened from the pane belongs to the open project.
					Assert.Same(project, configTab.Document.Project);
					explorer.SelectedItem = xmlInfo;
					Click(explorer, "excludeFromProjectToolStripMenuItem");
					Assert.Equal(new[] { config }, PaneFiles(explorer));
					Assert.Equal(PaneFiles(explorer), DiskFiles(path));

					// Closing the project and OpenProject after its open dialog.
					Call(form, "SetProject", typeof(ProjectFile), null);
					// With no project, the reference's version is empty.
					Assert.Equal("", ReferenceDocumentManager.Instance.AspVersion);
					ProjectFile loaded = new ProjectFile();
					loaded.Load(path);
					Call(form, "SetProject", typeof(ProjectFile), loaded);
					Assert.Equal(versions[versions.Length - 1], ReferenceDocumentManager.Instance.AspVersion);
					Assert.Equal(new[] { config }, PaneFiles(explorer));

					// OpenProject refuses a file without a name, or with a file type there is none of,
					// with a message; the pane keeps its project.
					foreach (string refused in new[] { "<project targetVersion=\"4.0\" />", "<project name=\"P\"><file path=\"a.config\" fileType=\"Config\" /></project>" })
					{
						// The first file has no name. The second names a file type, Config, that
						// the program does not have.
						string file = DocumentTests.TempFile("refused.aspproj", refused);
						Answer(() => typeof(MainForm).GetMethod("OpenProject", Private, null, Type.EmptyTypes, null).Invoke(form, null),
							dialog =>
							{
								// Types the path into the open dialog's editable combo box and
								// clicks Open. The following message box is dismissed through its
								// single button.
								ControlsTests.All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
								ControlsTests.All(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
							},
							message => ControlsTests.All(message).OfType<Button>().Single().PerformClick());
						// After each refusal the pane still holds the project loaded before.
						Assert.Same(loaded, explorer.Project);
					}
				}
				finally
				{
					// The version is cleared so that later tests do not start with this project's
					// version.
					ReferenceDocumentManager.Instance.AspVersion = "";
					Close(form);
				}
			}
		}

		[Fact]
		public void BackupOfAnUnsavedDocumentIsRestoredUnsavedUnderItsPath()
		{
			DocumentFile doc;
			string path = DocumentTests.TempFile("a.xml", "<a/>");
			Assert.True(DocumentFileUtil.CreateAndLoadDocumentFile(path, out doc));
			// The document is changed but not saved, so its backup holds text that differs from
			// the file on disk.
			doc.Text = "<a><b/></a>";
			BackupManager.Instance.AddWatchedFile(doc);
			var watched = (System.Collections.Generic.Dictionary<DocumentFile, DateTime>)typeof(BackupManager).GetField("watchedFiles", Private).GetValue(BackupManager.Instance);
			watched[doc] = DateTime.Now.AddHours(-1);
			// Runs one backup tick at once. The watched time was set an hour back so that this
			// document is backed up.
			typeof(BackupManager).GetMethod("timer_Tick", Private).Invoke(BackupManager.Instance, new object[] { null, EventArgs.Empty });
			// Uninitialize keeps the listed backup, so the next window start finds it.
			BackupManager.Uninitialize();
			StoredFileInfo stored = BackupManager.Instance.StoredFiles.Single(s => s.AdditionalInfo == path);

			bool answered = false;
			// The restore dialog appears while the new window starts. This handler clicks Recover
			// All once, and it is attached before the window is built.
			EventHandler answer = delegate
			{
				RestoreFilesForm dialog = Application.OpenForms.OfType<RestoreFilesForm>().FirstOrDefault();
				if (dialog != null && !answered)
				{
					answered = true;
					Field<Button>(dialog, "btnRecoverAll").PerformClick();
				}
			};
			Application.Idle += answer;
			using (MainForm form = new MainForm())
			{
				try
				{
					form.Show();
					Assert.True(PumpUntil(() => Tabs(form).Length == 1));
					Assert.True(answered);
					DocumentFile restored = Tabs(form)[0].Document;
					// The restored document keeps the original path and the backed-up text, and
					// stays unsaved. The file on disk is left as it was.
					Assert.Equal(path, restored.Path);
					Assert.Equal("<a><b/></a>", restored.Text);
					Assert.False(restored.IsSaved);
					Assert.Equal("<a/>", File.ReadAllText(path));
					// Restoring empties the backup list and deletes the backup file.
					Assert.Empty(BackupManager.Instance.StoredFiles);
					Assert.False(File.Exists(stored.Path));
				}
				finally
				{
					Application.Idle -= answer;
					Close(form);
				}
			}
		}

		[Fact]
		public void UpdateCheckReadsThePadFile()
		{
			Marshaling.Initialize();
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			// Binding to port 0 lets the system pick a port. Its number is read and the port is
			// released for the HTTP listener.
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			string pad = null;
			HttpListener listener = new HttpListener();
			// Reached through the proxy on 127.0.0.1; Mono's listener matches the request's own host,
			// so the prefix takes any host.
			listener.Prefixes.Add("http://*:" + port + "/");
			listener.Start();
			listener.BeginGetContext(Serve, null);
			void Serve(IAsyncResult ar)
			{
				HttpListenerContext context;
				try { context = listener.EndGetContext(ar); }
				catch (Exception) { return; }
				// The next wait is started before this request is answered, so a later check is
				// heard too. EndGetContext throws once the listener is closed, and the handler
				// then just returns.
				listener.BeginGetContext(Serve, null);
				// A request for /pad_file.xml gets the current pad text. Any other path gets an
				// empty body.
				byte[] body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/pad_file.xml" ? pad : "");
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}

			UpdateCheckCompletedEventArgs checkedArgs = null;
			ErrorEventArgs error = null;
			EventHandler<UpdateCheckCompletedEventArgs> onChecked = (s, e) => checkedArgs = e;
			EventHandler<ErrorEventArgs> onError = (s, e) => error = e;
			UpdateManager updates = UpdateManager.Instance;
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			// Every web request now goes through the local server as its proxy, so the update
			// check reaches the listener whatever address it asks for.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
			updates.CheckCompleted += onChecked;
			updates.ErrorOccurred += onError;
			// Sets the pad text, clears earlier results, starts a check, and waits up to five
			// seconds for either a completion or an error.
			Func<string, bool> check = text =>
			{
				pad = text;
				checkedArgs = null;
				error = null;
				updates.CheckForUpdates();
				return PumpUntil(() => checkedArgs != null || error != null);
			};
			try
			{
				string info = "<XML_DIZ_INFO><Program_Info><Program_Version>{0}</Program_Version><Program_Release_Month>3</Program_Release_Month>" +
					"<Program_Release_Day>4</Program_Release_Day><Program_Release_Year>2025</Program_Release_Year><Program_Change_Info>Faster; Smaller</Program_Change_Info>" +
					"<File_Info><File_Size_Bytes>1234</File_Size_Bytes></File_Info></Program_Info></XML_DIZ_INFO>";
				// One major version above the running one. For a running 1.x this gives 2.2.3.
				Version newer = new Version(updates.CurrentVersion.Major + 1, 2, 3);
				Assert.True(check(string.Format(info, newer)));
				Assert.Null(error);
				Assert.Null(checkedArgs.Error);
				Assert.True(checkedArgs.NewVersionFound);
				Assert.Equal(newer, checkedArgs.Version);
				Assert.Equal(1234, checkedArgs.UpdateSize);
				Assert.Equal(new DateTime(2025, 3, 4), checkedArgs.PublishedDate);
				// Change notes separated by "; " come back one per line. "Faster; Smaller" becomes
				// "Faster\r\nSmaller".
				Assert.Equal("Faster\r\nSmaller", checkedArgs.ReleaseNotes);
				// A successful check records its time.
				Assert.True(updates.LastUpdateCheck > DateTime.Now.AddMinutes(-1));

				Assert.True(check(string.Format(info, updates.CurrentVersion)));
				Assert.Null(error);
				// The same version as the running one is a successful check that finds nothing
				// new.
				Assert.False(checkedArgs.NewVersionFound);
				Assert.Equal(UpdateCompletedState.Succeeded, checkedArgs.State);

				// Newer, with neither size nor change notes.
				Assert.True(check(string.Format("<XML_DIZ_INFO><Program_Info><Program_Version>{0}</Program_Version></Program_Info></XML_DIZ_INFO>", newer)));
				Assert.Null(error);
				Assert.True(checkedArgs.NewVersionFound);
				// A missing size reads as 0, and missing change notes as null.
				Assert.Equal(0, checkedArgs.UpdateSize);
				Assert.Null(checkedArgs.ReleaseNotes);

				DateTime? lastCheck = updates.LastUpdateCheck;
				// With no version at all, the check reports an XmlException through ErrorOccurred.
				// The time of the last check is not updated.
				Assert.True(check("<XML_DIZ_INFO><Program_Info /></XML_DIZ_INFO>"));
				Assert.IsAssignableFrom<System.Xml.XmlException>(error.Exception);
				Assert.Equal(lastCheck, updates.LastUpdateCheck);

				// Unclosed XML also ends in an XmlException, and no completion event is raised.
				Assert.True(check("<XML_DIZ_INFO><Program_Info>"));
				Assert.Null(checkedArgs);
				Assert.IsAssignableFrom<System.Xml.XmlException>(error.Exception);
			}
			finally
			{
				updates.CheckCompleted -= onChecked;
				updates.ErrorOccurred -= onError;
				WebRequest.DefaultWebProxy = proxy;
				listener.Close();
			}
		}

		[Fact]
		public void SecondStartOpensANewXmlDocumentInTheRunningWindow()
		{
			Marshaling.Initialize();
			TimeSpan leaseTime = LifetimeServices.LeaseTime, renewOnCallTime = LifetimeServices.RenewOnCallTime, pollTime = LifetimeServices.LeaseManagerPollTime;
			// Leases last one second and are checked every 100 ms, so remote objects would expire
			// quickly unless the server keeps them alive.
			LifetimeServices.LeaseTime = LifetimeServices.RenewOnCallTime = TimeSpan.FromSeconds(1);
			LifetimeServices.LeaseManagerPollTime = TimeSpan.FromMilliseconds(100);
			InterProcessServer.Instance.Initialize();
			try
			{
				// The running window serves a second start that comes long after any lease ran out.
				PumpUntil(() => false, 2);
				using (MainForm form = new MainForm())
				{
					form.Show();
					Application.DoEvents();
					// Starts this same program assembly under mono with -newxml as a second
					// process.
					ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(Program).Assembly.CodeBase).LocalPath + "\" -newxml");
					start.UseShellExecute = false;
					start.RedirectStandardError = true;
					using (Process second = Process.Start(start))
					{
						// Waits up to ten seconds and kills the process if it has not exited. An
						// exit code other than 0 fails with the process's error output as the
						// message.
						bool exited = PumpUntil(() => second.HasExited, 10);
						if (!exited)
							second.Kill();
						Assert.True(exited);
						Assert.True(second.ExitCode == 0, second.StandardError.ReadToEnd());
					}
					// The running window, not the second process, opens the new XML document, as
					// its first untitled file.
					Assert.True(PumpUntil(() => Tabs(form).Length == 1, 2));
					DocumentFile created = Tabs(form)[0].Document;
					Assert.Equal(FileType.XML, DocumentFileUtil.GetFileType(created));
					Assert.Equal("Untitled1.xml", created.Alias);
					Close(form);
				}
			}
			finally
			{
				// The server is stopped and the lease settings are restored even when the test
				// fails.
				InterProcessServer.Instance.Uninitialize();
				LifetimeServices.LeaseTime = leaseTime;
				LifetimeServices.RenewOnCallTime = renewOnCallTime;
				LifetimeServices.LeaseManagerPollTime = pollTime;
			}
		}
	}
}
