/*
 * Drives the program's panes and settings form the way a user would and checks what reaches the
 * document and the stored settings. Each test shows its control through Host, then reaches private
 * fields and protected handlers by reflection (Field, Raise) to click, type and read state. The
 * constructor reloads the reference and resets XmlSettings before every test, and the tests run
 * one at a time, so the shared singletons (settings, reference version, recent files) start clean.
 * Values a test changes on those singletons are put back where later tests would see them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ASPhere.Controls;
using ASPhere.Files;
using ASPhere.Files.DocumentFiles;
using ASPhere.Forms;
using ASPhere.GraphicNodes;
using Xunit;

namespace ASPhere.Tests
{
	public class ControlsTests
	{
		/// <summary>
		/// Instance members of any visibility; no static members are found with these flags.
		/// </summary>
		const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

		public ControlsTests()
		{
			Program.InitializeReference();
			XmlSettings.Instance.Reset();
		}

		/// <summary>
		/// Reads a field by name from the object's runtime type; a wrong name makes GetField return
		/// null and the call throw.
		/// </summary>
		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, Any).GetValue(owner);
		}

		/// <summary>
		/// Picks the overload whose parameter types match the arguments' runtime types, so a null
		/// argument throws before any call.
		/// </summary>
		static void Raise(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
		}

		/// <summary>
		/// Depth first: each child comes right before all of its own descendants.
		/// </summary>
		internal static IEnumerable<Control> All(Control c)
		{
			return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
		}

		static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));
		}

		// Panes are joined as the main window joins them.
		static Form Host(Control c)
		{
			// The form is shown before the control is added, so handles exist and layout runs when
			// the control joins.
			Form form = new Form { Size = new Size(500, 600) };
			form.Show();
			// A Form is hosted through MainForm's private static ShowPane, the same path the main
			// window takes.
			if (c is Form)
				typeof(MainForm).GetMethod("ShowPane", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { c, form });
			else
				form.Controls.Add(c);
			c.Dock = DockStyle.Fill;
			// Lets pending layout and painting messages run before the test reads sizes or
			// positions.
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void NodesViewerDrawsOneNodePerElementAndAClickSelectsIt()
		{
			ConfigDocumentFile doc = DocumentTests.OpenConfig(DocumentTests.Config);
			NodesViewer viewer = new NodesViewer();
			using (Host(viewer))
			{
				viewer.Document = doc;
				var nodes = Field<List<GraphicElementInfo>>(viewer, "nodes");
				Assert.Equal(new[] { "configuration", "appSettings", "add", "system.web", "compilation", "pages" }, nodes.Select(n => n.Element.Name));
				// Equal to the sorted, distinct list only when every node sits strictly lower than
				// the one before.
				Assert.True(nodes.Select(n => n.Location.Y).SequenceEqual(nodes.Select(n => n.Location.Y).OrderBy(y => y).Distinct()));
				// The add element is a child of appSettings, so it is drawn further right.
				Assert.True(nodes[2].Location.X > nodes[1].Location.X);

				int raised = 0;
				viewer.NodeSelectedChanged += delegate { raised++; };
				viewer.SelectNode(nodes[4].Element);
				Assert.Same(nodes[4].Element, viewer.SelectedElement);

				GraphicElementInfo pages = nodes[5];
				// Node locations are in scrolled content space; adding AutoScrollPosition, which
				// is zero or negative, turns them into client coordinates, and the offset of 3
				// lands inside the node.
				Raise(viewer, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, pages.Location.X + 3 + viewer.AutoScrollPosition.X, pages.Location.Y + 3 + viewer.AutoScrollPosition.Y, 0));
				Assert.Same(pages.Element, viewer.SelectedElement);
				// One event from SelectNode and one from the click.
				Assert.Equal(2, raised);

				// Editing the document lays the nodes out again.
				doc.RemoveElement(pages.Element.Parent.Children.First(c => c.Name == "compilation"));
				// Six nodes minus the removed compilation element; the selection on pages survives
				// the relayout.
				Assert.Equal(5, Field<List<GraphicElementInfo>>(viewer, "nodes").Count);
				Assert.Same(pages.Element, viewer.SelectedElement);
			}
		}

		static List<AttributeChanger> Rows(PropertiesExplorer explorer)
		{
			return All(explorer).OfType<AttributeChanger>().OrderBy(r => r.Top).ToList();
		}

		static void Click(Control target, string box)
		{
			Raise(Field<PictureBox>(target, box), "OnClick", EventArgs.Empty);
		}

		[Fact]
		public void PropertiesShowOneRowPerAttributeOfTheVersionAndEditTheText()
		{
			ConfigDocumentFile doc = DocumentTests.OpenConfig(DocumentTests.Config);
			doc.Formatter = new XmlFormatter();
			ElementInfo compilation = doc.DocumentElementInfo.Children.First(c => c.Name == "system.web").Children.First(c => c.Name == "compilation");
			PropertiesExplorer explorer = new PropertiesExplorer();
			try
			{
				using (Form host = Host(explorer))
				{
					// With version 2.0 the targetFramework row is left out; with an empty version
					// every attribute gets a row.
					ReferenceDocumentManager.Instance.AspVersion = "2.0";
					explorer.ShowProperties(compilation);
					List<AttributeChanger> rows = Rows(explorer);
					Assert.Equal(compilation.Attributes.Select(a => a.Name).Where(n => n != "targetFramework"), rows.Select(r => r.Attribute.Name));
					ReferenceDocumentManager.Instance.AspVersion = "";
					Assert.Equal(compilation.Attributes.Select(a => a.Name), (rows = Rows(explorer)).Select(r => r.Attribute.Name));

					AttributeChanger strict = rows.First(r => r.Attribute.Name == "strict");
					// Typed as a user types: into the row's box, which has the focus.
					strict.Controls.OfType<ComboBox>().Single().Focus();
					// Setting the text while its box has focus writes the attribute straight into
					// the document text.
					strict.AttributeText = "true";
					Assert.Contains("<compilation debug=\"true\" strict=\"true\" />", doc.Text);
					strict = Rows(explorer).First(r => r.Attribute.Name == "strict");
					// The row is fetched again before the clicks; addPictBox takes strict out of
					// the text and remPictBox puts it back, as the asserts show.
					Click(strict, "addPictBox");
					Assert.Contains("<compilation debug=\"true\" />", doc.Text);
					Click(strict, "remPictBox");
					Assert.Contains("<compilation debug=\"true\" strict=\"true\" />", doc.Text);

					rows = Rows(explorer);
					int i = rows.FindIndex(r => r.Attribute.Name == "batchTimeout");
					int nextTop = rows[i + 1].Top;
					Click(rows[i], "arrowDownPictBox");
					DetailsView details = All(explorer).OfType<DetailsView>().Single();
					Assert.Same(details, rows[i].DetailsView);
					// Opening a details view pushes the next row down by exactly the view's
					// height, and the view sits at most 2 pixels above its row's bottom.
					Assert.Equal(nextTop + details.Height, rows[i + 1].Top);
					Assert.True(details.Top >= rows[i].Bottom - 2);
					// The focus is elsewhere (no row has it), and under Mono a click on the arrows
					// doesn't give it to the box.
					TextBox elsewhere = new TextBox();
					host.Controls.Add(elsewhere);
					elsewhere.Focus();
					NumericUpDown number = details.Controls.OfType<NumericUpDown>().Single();
					// The value still reaches the document though no row has the focus; the view
					// stays open, so a second change is written too.
					number.Value = 120;
					Assert.Contains("batchTimeout=\"120\"", doc.Text);
					Assert.False(details.IsDisposed);
					number.Value = 121;
					Assert.Contains("batchTimeout=\"121\"", doc.Text);
					// With two details views open, showing another element closes both.
					Click(Rows(explorer).First(r => r.Attribute.Name == "debug"), "arrowDownPictBox");
					Assert.Equal(2, All(explorer).OfType<DetailsView>().Count());
					explorer.ShowProperties(doc.DocumentElementInfo);
					Assert.Empty(All(explorer).OfType<DetailsView>());

					// Scrolled down, a view opened above moves the one below it.
					explorer.ShowProperties(compilation);
					// A short window forces the properties viewer to scroll, so the following
					// scroll position is clamped to the bottom.
					host.Height = 200;
					AttributeChanger last = Rows(explorer).Last();
					Click(last, "arrowDownPictBox");
					PropViewer viewer = All(explorer).OfType<PropViewer>().Single();
					viewer.AutoScrollPosition = new Point(0, 1000);
					Application.DoEvents();
					List<AttributeChanger> scrolled = Rows(explorer);
					Click(scrolled[scrolled.Count - 2], "arrowDownPictBox");
					// Compared in screen coordinates because the rows and views scroll; the lower
					// view must stay below its own row after the one above it opens.
					Assert.True(last.DetailsView.PointToScreen(Point.Empty).Y >= last.PointToScreen(new Point(0, last.Height)).Y - 2);
					// The pane listens to the reference's version for the program's lifetime; let it go.
					explorer.ClearProperties();
				}
			}
			finally
			{
				// Runs even when an assert fails, so later tests see the empty version.
				ReferenceDocumentManager.Instance.AspVersion = "";
			}
		}

		[Fact]
		public void SearchBoxAndSearchItemsFilterTheReferenceTree()
		{
			using (NodesExplorer explorer = new NodesExplorer())
			{
				explorer.Show();
				explorer.LoadTreeNodes();
				TreeView tree = All(explorer).OfType<TreeView>().Single();
				int all = Flatten(tree.Nodes).Count();
				ToolStripSearchTextBox search = Field<ToolStripSearchTextBox>(explorer, "searchBox");
				Func<string, ToolStripMenuItem> item = name => Field<ToolStripMenuItem>(explorer, name);
				Func<string[]> names = () => Flatten(tree.Nodes).Select(n => n.Text).ToArray();

				// Set by code while the placeholder shows, the text filters and shows as typed text.
				search.Text = "CUSTOM";
				// The filter narrows the tree but still matches something; the placeholder colour
				// is gone because the code-set text counts as typed.
				Assert.InRange(names().Length, 1, all - 1);
				Assert.Equal(SystemColors.WindowText, search.ForeColor);
				search.Text = "";
				Raise(search, "OnEnter", EventArgs.Empty);
				search.Text = "CUSTOM";
				Assert.Contains("customErrors", names());
				Assert.InRange(names().Length, 1, all - 1);
				// Toggles case-sensitive matching: the uppercase text then matches nothing, and a
				// second click turns it back.
				item("ignoreCase").PerformClick();
				Assert.Empty(names());
				item("ignoreCase").PerformClick();

				search.Text = "loginUrl";
				Assert.Empty(names());
				// loginUrl is an attribute name, so it matches only once attribute names are
				// searched; the matching element is forms.
				item("searchAttrName").PerformClick();
				Assert.Contains("forms", names());
				// The display path is the selected node's FullPath under the root name, checked
				// here against the first top-level node.
				Assert.Equal("configuration\\" + tree.Nodes[0].FullPath, explorer.SelectedNodeDisplayPath);

				search.Text = "key/value";
				Assert.DoesNotContain("appSettings", names());
				item("searchElDesc").PerformClick();
				Assert.Contains("appSettings", names());

				search.Text = "debug symbols";
				// Element-name search is turned off, so the phrase matches compilation only
				// through attribute descriptions.
				item("searchElName").PerformClick();
				Assert.DoesNotContain("compilation", names());
				item("searchAttrDesc").PerformClick();
				Assert.Contains("compilation", names());
				Assert.False(explorer.SearchElementName);
				// As the main window does when no web.config is selected; the pane listens to version changes.
				explorer.HideNodes();
			}
		}

		[Fact]
		public void SettingsFormSavesEveryPageAndRestoresDefaultsKeepingLayoutAndRecentFiles()
		{
			using (SettingsForm form = new SettingsForm())
			{
				form.Show();
				Assert.Contains("File Associations", Field<ListBox>(form, "listBoxCategory").Items.Cast<string>());
				Field<CheckBox>(form, "chBoxFullPathInTab").Checked = true;
				Field<NumericUpDown>(form, "nudAutoSaveMinutes").Value = 12;
				Field<NumericUpDown>(form, "nudVisualIndent").Value = 44;
				Field<CheckBox>(form, "chBoxShowRoot").Checked = false;
				Field<ComboBox>(form, "cBoxStyles").SelectedIndex = 2;
				Field<ASPhere.Controls.ColorPickers.ComboBoxColorPicker>(form, "nodeColor1ColorPicker").Color = Color.Gold;
				Field<ASPhere.Controls.ColorPickers.ComboBoxColorPicker>(form, "elementColorPicker").Color = Color.Purple;
				Field<CheckBox>(form, "chBoxUseIntellisense").Checked = false;
				Field<NumericUpDown>(form, "nudSpacesForReplace").Value = 2;
				Field<CheckBox>(form, "chBoxReplaceTabs").Checked = true;
				Field<RadioButton>(form, "rButtCreateBlank").Checked = true;
				Field<RadioButton>(form, "rButtonInsertAll").Checked = true;
				// OK saves every page; each setting key below is read back from the shared
				// XmlSettings.
				Field<Button>(form, "btnOK").PerformClick();
			}
			XmlSettings s = XmlSettings.Instance;
			Assert.True(s.GetBoolValue("ShowFullPathInTab"));
			Assert.Equal(12, s.GetIntValue("AutoSavingInterval"));
			Assert.Equal(44, s.GetIntValue("NodeIndent"));
			Assert.False(s.GetBoolValue("ShowRoot"));
			Assert.Equal(Color.Gold.ToArgb(), ((NodeStyle)s.GetObjectValue("NormalNodeStyle", typeof(NodeStyle))).FillColor1.ToArgb());
			Assert.Equal(Color.Purple.ToArgb(), ((Color)s.GetObjectValue("ColorElementName", typeof(Color))).ToArgb());
			Assert.False(s.GetBoolValue("UseIntelliSense"));
			Assert.Equal(2, s.GetIntValue("NumberOfSpaces"));
			Assert.True(s.GetBoolValue("ReplaceTabs"));
			Assert.True(s.GetBoolValue("CreateBlankFile"));
			// Choosing insert-all stores DontInsertDefault as false.
			Assert.False(s.GetBoolValue("DontInsertDefault"));

			// These four values are written behind the form's back to check that restoring
			// defaults leaves them alone.
			StoredFileInfoCollection recent = new StoredFileInfoCollection();
			recent.Add(new StoredFileInfo("/tmp/a/web.config", ""));
			s.SetObjectValue("RecentFiles", recent);
			s.SetObjectValue("SplitOrientation", Orientation.Vertical);
			s.SetIntValue("DocumentSplitterDistance", 333);
			DateTime checkedAt = new DateTime(2020, 5, 6, 7, 8, 9);
			s.SetObjectValue("LastUpdateCheck", checkedAt);
			using (SettingsForm form = new SettingsForm())
			{
				form.Show();
				Assert.Equal(44, Field<NumericUpDown>(form, "nudVisualIndent").Value);
				Assert.Equal(Color.Gold.ToArgb(), Field<NodeStyle>(form, "normalNodeStyle").FillColor1.ToArgb());
				Assert.True(Field<RadioButton>(form, "rButtonInsertAll").Checked);
				Assert.True(Field<RadioButton>(form, "rButtCreateBlank").Checked);
				Assert.Equal(2, Field<NumericUpDown>(form, "nudSpacesForReplace").Value);

				// Restores defaults: indent returns to 20 and the Visual Studio-like radio button
				// is chosen again.
				Field<Button>(form, "button3").PerformClick();
				Assert.Equal(20, Field<NumericUpDown>(form, "nudVisualIndent").Value);
				Assert.True(Field<RadioButton>(form, "rButtActLikeVS").Checked);
			}
			Assert.Equal(20, s.GetIntValue("NodeIndent"));
			Assert.True(s.GetBoolValue("DontInsertDefault"));
			// The recent file list, split layout and last update check are unchanged after the
			// reset.
			Assert.Equal("/tmp/a/web.config", RecentFilesManager.Instance.RecentFiles.Single().Path);
			Assert.Equal(Orientation.Vertical, s.GetObjectValue("SplitOrientation", typeof(Orientation)));
			Assert.Equal(333, s.GetIntValue("DocumentSplitterDistance"));
			Assert.Equal(checkedAt, s.GetObjectValue("LastUpdateCheck", typeof(DateTime?)));
		}
	}
}
