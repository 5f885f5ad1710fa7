/*
 * xUnit tests that open and close the main window, match a version against a version list, and
 * save, reload and reset the XML settings store. The constructor runs Program.InitializeReference
 * before every test. The window test first resets the shared XmlSettings.Instance and turns off
 * AutoCheckForUpdates, so leftover values cannot affect the run. Private fields are read through
 * reflection to reach the reference pane and click its menu item.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using ASPhere.Forms;

namespace ASPhere.Tests
{
	public class StartTests
	{
		public StartTests()
		{
			Program.InitializeReference();
		}

		[Fact]
		public void MainWindowOpensAndCloses()
		{
			XmlSettings.Instance.Reset();
			XmlSettings.Instance.SetBoolValue("AutoCheckForUpdates", false);
			using (MainForm form = new MainForm())
			{
				form.Show();
				Application.DoEvents();
				Assert.Same(form, Utils.Utils.FindMainForm());
				// A search option toggled in the reference pane is kept for the next start.
				Assert.False(Nodes(form).SearchAttributeName);
				((ToolStripMenuItem)typeof(NodesExplorer).GetField("searchAttrName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Nodes(form))).PerformClick();
				form.Close();
			}
			// After Close the form is no longer found as the main form, and the clicked option is
			// already stored in the shared settings.
			Assert.Null(Utils.Utils.FindMainForm());
			Assert.True(XmlSettings.Instance.GetBoolValue("SearchAttrName"));
			using (MainForm form = new MainForm())
				Assert.True(Nodes(form).SearchAttributeName);
		}

		static NodesExplorer Nodes(MainForm form)
		{
			return (NodesExplorer)typeof(MainForm).GetField("nodesExplorer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void CheckVersionMatchesOneOfTheListedVersions()
		{
			// An empty or null list counts as a match; otherwise "3.5" against "2.0|3.5|4.0"
			// matches and against "2.0|4.0" does not.
			Assert.True(Utils.Utils.CheckVersion("", "2.0"));
			Assert.True(Utils.Utils.CheckVersion("3.5", null));
			Assert.True(Utils.Utils.CheckVersion("3.5", "2.0|3.5|4.0"));
			Assert.False(Utils.Utils.CheckVersion("3.5", "2.0|4.0"));
		}

		[Fact]
		public void SettingsAreSavedReadBackAndReset()
		{
			// A new GUID folder makes the file path unique, so File.Exists reports only what this
			// test wrote.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "settings.xml");
			XmlSettings settings = new XmlSettings(path);
			int saved = 0;
			settings.SettingsSaving += delegate { saved++; };
			// Writes between BeginUpdate and EndUpdate are batched: nothing reaches disk until
			// EndUpdate, which raises SettingsSaving exactly once.
			settings.BeginUpdate();
			settings.SetIntValue("NodeIndent", 33);
			settings.SetObjectValue("EditorFont", new Font(FontFamily.GenericSansSerif, 14f));
			Assert.False(File.Exists(path));
			settings.EndUpdate();
			Assert.Equal(1, saved);

			XmlSettings fresh = new XmlSettings(path);
			Assert.Equal(33, fresh.GetIntValue("NodeIndent"));
			Font font = (Font)fresh.GetObjectValue("EditorFont", typeof(Font));
			Assert.Equal(14f, font.Size);
			// Each read of an object value returns a new Font instance rather than a cached one.
			Assert.NotSame(font, fresh.GetObjectValue("EditorFont", typeof(Font)));

			// Reset is written to the file, so a new reader sees the NodeIndent default of 20.
			fresh.Reset();
			Assert.Equal(20, new XmlSettings(path).GetIntValue("NodeIndent"));
		}
	}
}
