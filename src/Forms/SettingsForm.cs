/*
 * An options dialog that copies the application's settings from the XmlSettings singleton into its
 * controls, lets the user edit them, and writes them back when OK is clicked. LoadSettings fills
 * the controls and is run both at construction and after Restore defaults. Node styles are edited
 * through currentNodeStyle, which points at one of six NodeStyle objects. Every colour, font or
 * size change is written into that object and shown at once on two sample nodes. File association
 * changes are not written here: they are passed as a command line to a separately started
 * privileged process.
 */
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Drawing;
using System.Windows.Forms;

using ASPhere.Files;
using ASPhere.Utils;
using ASPhere.GraphicNodes;

using FA = ASPhere.FileAssociations.FileAssociations;

namespace ASPhere.Forms
{
	/// <summary>
	/// Visconfig
	/// </summary>
	class SettingsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel buttonsPanel;
		private Button btnCancel;
		private Button btnOK;
		private ColorDialog colorDialog;
		private FontDialog fontDialog;
		private Button button3;
		private GroupBox groupBox2;
		private Label label8;
		private Label label7;
		private Label label6;
		private Label label4;
		private Label label3;
		private Label label2;
		private Label lblIndent;
		private GroupBox groupBox1;
		private Label lblWidth;
		private Label lblHeight;
		private Label lblSample;
		private GroupBox groupBox5;
		private Label lblVertSpacing;
		private NumericUpDown nudVisualIndent;
		private NumericUpDown nudVisualHeight;
		private NumericUpDown nudVisualWidth;
		private NumericUpDown nudVisualSpacing;
		private CheckBox chBoxShowLineNumbers;
		private GroupBox grpBoxCreatingFiles;
		private RadioButton rButtonInsertAll;
		private RadioButton rButtonDontInsert;
		private RadioButton rButtText;
		private RadioButton rButtBubble;
		private CheckBox chBoxShowRoot;
		private GroupBox groupBoxVisualFont;

		readonly string[] nodeTypeArr = { "Normal", "Normal (Selected)", "Not found", "Not found (Selected)", "Root" };
		readonly string[] nodeColorsArr = { "Border color", "Fill color 1", "Fill color 2", "Text color" };

		/// <summary>
		/// Display names for cBoxStyles; their order must match the case numbers in
		/// cBoxStyles_SelectedIndexChanged (0 is root, 2 is normal, 4 is not found, and each odd
		/// index is the selected variant).
		/// </summary>
		readonly string[] styles = { "Root element", "Root selected element", "Normal element",
				"Normal selected element", "Not found element", "Not found selected element" };
		/// <summary>
		/// Raised while cBoxStyles_SelectedIndexChanged loads the pickers from a style, so that
		/// nodeStyleChanged ignores the SelectedColorChanged events those assignments raise.
		/// </summary>
		bool settingStyle = false;

		/// <summary>
		/// Working copies of the six node styles; LoadSettings replaces them with the stored
		/// objects, and btnOK_Click writes these same objects back.
		/// </summary>
		NodeStyle normalNodeStyle = NodeStyle.DefaultStyle;
		NodeStyle normalSelectedNodeStyle = NodeStyle.DefaultSelectedStyle;
		NodeStyle notFoundNodeStyle = NodeStyle.DefaultNotFoundStyle;
		NodeStyle notFoundSelectedNodeStyle = NodeStyle.DefaultNotFoundSelectedStyle;
		NodeStyle rootNodeStyle = NodeStyle.DefaultRootStyle;
		NodeStyle rootSelectedNodeStyle = NodeStyle.DefaultRootStyle;

		/// <summary>
		/// References one of the six style fields rather than a copy, so picker and font edits
		/// change that style object directly; it is null until the style combo first selects an
		/// entry.
		/// </summary>
		NodeStyle currentNodeStyle;

		/// <summary>
		/// The node kind chosen with the Bubble and Text radio buttons; SetNodeKind copies it into
		/// all six styles.
		/// </summary>
		GraphicNodeKind nodeKind = GraphicNodeKind.Bubble;
		/// <summary>
		/// One element shared by both sample node controls, so both previews draw the same node.
		/// </summary>
		ElementInfo sampleElemInfo = new ElementInfo("Sample");
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker nodeBorderColorPicker;
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker nodeColor2ColorPicker;
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker nodeColor1ColorPicker;
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker nodeFontColorPicker;
		private System.Windows.Forms.ComboBox cBoxStyles;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label lblFontColor;
		private System.Windows.Forms.Label lblBorderColor;
		private System.Windows.Forms.Label lblColor2;
		private System.Windows.Forms.Label lblColor1;
		private System.Windows.Forms.Label lblStyle;
		private System.Windows.Forms.Label label1;
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker cdataColorPicker;
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker attribValueColorPicker;
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker textColorPicker;
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker attribNameColorPicker;
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker commentColorPicker;
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker elementColorPicker;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton rButtActLikeVS;
		private System.Windows.Forms.RadioButton rButtCreateBlank;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label9;
		private Panel panel1;
		private Panel panel2;
		private Label label12;
		private ListBox listBoxCategory;
		private CheckBox chBoxShowStartPage;
		private CheckBox chBoxUseIntellisense;
		private TabControl tabControl;
		private TabPage tabGeneral;
		private TabPage tabVisualEditor_General;
		private TabPage tabVisualEditor_Styles;
		private TabPage tabXmlEditor;
		private TabPage tabCreatingFiles;
		private TableLayoutPanel tableLayoutPanel2;
		private TableLayoutPanel tableLayoutPanel3;
		private TableLayoutPanel tableLayoutPanel4;
		private CheckBox chBoxFullPathInTab;
		private FlowLayoutPanel flowLayoutPanel4;
		private CheckBox chBoxAutoBackup;
		private NumericUpDown nudAutoSaveMinutes;
		private Label lblMinutes;
		private FlowLayoutPanel flowLayoutPanel5;
		private Label lblVisualEditorBackground;
		private ASPhere.Controls.ColorPickers.ComboBoxColorPicker visualEditorBackgroundColorPicker;
		private ASPhere.Controls.DragNodeControl nodeSampleVisualEditor;
		private ASPhere.Controls.DragNodeControl nodeSampleStyles;
		private System.ComponentModel.IContainer components;
		private CheckBox chBoxAutoInsertEndingBracket;
		private ASPhere.Controls.FontSelector xmlFontSelector;
		private ASPhere.Controls.FontSelector nodeStyleFontSelector;
		private TabPage tabXmlFormatting;
		private FlowLayoutPanel flowLayoutPanel1;
		private CheckBox chBoxReplaceTabs;
		private NumericUpDown nudSpacesForReplace;
		private Label lblSpaces;
		private CheckBox chBoxReformatOnSave;
		private CheckBox chBoxAutoXmlFormatting;
		private FlowLayoutPanel flowLayoutPanel2;
		private CheckBox chBoxAutoCheckForUpdates;
		private NumericUpDown nudUpdatesCheckInterval;
		private Label lblUpdateDays;
		private TabPage tabFileAssociations;
		private CheckBox chBoxAssociateAspproj;
		private CheckBox chBoxAssociateXml;
		private CheckBox chBoxAssociateConfig;
		private Label label10;
		private Label lblAssociationsNote;

		#region files Associations

		/// <summary>
		/// The association state read in LoadSettings; btnOK_Click compares each checkbox with it
		/// and acts only on boxes the user changed.
		/// </summary>
		private bool configAssociated;
		private bool xmlAssociated;
		private bool aspprojAssociated;

		private bool isAdmin;

		#endregion

		/// <summary>
		/// Builds the controls, decides whether the file associations page is shown, loads the
		/// settings, and then fills the category list from the tab pages that remain.
		/// </summary>
		public SettingsForm()
		{
			InitializeComponent();

			System.Security.Principal.WindowsIdentity loggedOnUser = System.Security.Principal.WindowsIdentity.GetCurrent();
			System.Security.Principal.WindowsPrincipal wP = new System.Security.Principal.WindowsPrincipal(loggedOnUser);

			isAdmin = false;

			// The file associations page is shown only where they can be changed, outside a
			// network deployment. It is placed before the category list is built, so every list
			// entry has a tab page at the same index.
			if (ApplicationDeployment.IsNetworkDeployed)
				tabControl.TabPages.Remove(tabFileAssociations);
			else
				tabControl.TabPages.Add(tabFileAssociations);

			// The style names must be in the combo before LoadSettings, because LoadSettings sets
			// SelectedIndex to 0.
			cBoxStyles.Items.AddRange(styles);

			// Both previews are given the sample element before LoadSettings applies styles and
			// sizes to them.
			nodeSampleVisualEditor.Node = nodeSampleStyles.Node = sampleElemInfo;

			LoadSettings();

			// One list entry is added per tab page, in page order, so entry i selects page i in
			// listBoxCategory_SelectedIndexChanged.
			listBoxCategory.Items.Clear();
			foreach (TabPage tab in tabControl.TabPages)
				listBoxCategory.Items.Add(tab.Text);

			// Setting this raises SelectedIndexChanged, which selects the matching page; with the
			// designer's SelectedIndex of 0 the first page, General, is shown.
			listBoxCategory.SelectedIndex = tabControl.SelectedIndex;
		}

		/// <summary>
		/// Resets all settings to their defaults but keeps the ones that are not chosen on this
		/// form. Recent files and projects, the first-run and welcome flags, the split layout and
		/// the last update check are read first, written back after the reset, and the form is then
		/// reloaded.
		/// </summary>
		private void restore_Click(object sender, System.EventArgs e)
		{
			StoredFileInfoCollection recFiles = RecentFilesManager.Instance.RecentFiles;
			StoredFileInfoCollection recProjs = RecentFilesManager.Instance.RecentProjects;

			bool showWelcome = XmlSettings.Instance.GetBoolValue("ShowWelcome");
			bool firstRun = XmlSettings.Instance.GetBoolValue("FirstRun");
			Orientation splitOrientation = (Orientation)XmlSettings.Instance.GetObjectValue("SplitOrientation", typeof(Orientation));
			DocumentTabStripView view = (DocumentTabStripView)XmlSettings.Instance.GetObjectValue("SplitView", typeof(DocumentTabStripView));
			int splitterDistance = XmlSettings.Instance.GetIntValue("DocumentSplitterDistance");
			DateTime? lastUpdateChecked = (DateTime?)XmlSettings.Instance.GetObjectValue("LastUpdateCheck", typeof(DateTime?));

			// After this the values read above exist only in local variables, which is why they
			// are captured before the call.
			XmlSettings.Instance.Reset();

			// The restored values are written between BeginUpdate and EndUpdate so they are
			// applied as one batch.
			XmlSettings.Instance.BeginUpdate();
			XmlSettings.Instance.SetBoolValue("FirstRun", firstRun);
			XmlSettings.Instance.SetBoolValue("ShowWelcome", showWelcome);
			XmlSettings.Instance.SetObjectValue("RecentFiles", recFiles);
			XmlSettings.Instance.SetObjectValue("RecentProjects", recProjs);
			XmlSettings.Instance.SetObjectValue("LastUpdateCheck", UpdateManager.Instance.LastUpdateCheck);

			XmlSettings.Instance.SetObjectValue("SplitOrientation", splitOrientation);
			XmlSettings.Instance.SetObjectValue("SplitView", view);
			XmlSettings.Instance.SetIntValue("DocumentSplitterDistance", splitterDistance);

			// The value read before the reset replaces the UpdateManager value written above when
			// it has one; when it is null the UpdateManager value stays.
			if (lastUpdateChecked.HasValue)
			{
				XmlSettings.Instance.SetObjectValue("LastUpdateCheck", lastUpdateChecked);
			}
			XmlSettings.Instance.EndUpdate();

			// Reloads every control from the reset values, so the dialog shows the defaults before
			// OK or Cancel is clicked.
			LoadSettings();
		}

		/// <summary>
		/// Writes every control and every style object to XmlSettings as one batch, then requests
		/// association changes if any box differs from its loaded state. Cancel has no handler, so
		/// closing without OK leaves stored settings untouched; style objects edited in the dialog
		/// are only written here.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// node styles
			XmlSettings.Instance.BeginUpdate();
			XmlSettings.Instance.SetObjectValue("NormalNodeStyle", normalNodeStyle);
			XmlSettings.Instance.SetObjectValue("NormalSelectedNodeStyle", normalSelectedNodeStyle);
			XmlSettings.Instance.SetObjectValue("RootNodeStyle", rootNodeStyle);
			XmlSettings.Instance.SetObjectValue("RootSelectedNodeStyle", rootSelectedNodeStyle);
			XmlSettings.Instance.SetObjectValue("NotFoundNodeStyle", notFoundNodeStyle);
			XmlSettings.Instance.SetObjectValue("NotFoundSelectedNodeStyle", notFoundSelectedNodeStyle);

			XmlSettings.Instance.SetBoolValue("DontInsertDefault", rButtonDontInsert.Checked);
			XmlSettings.Instance.SetBoolValue("ShowStartPage", chBoxShowStartPage.Checked);
			XmlSettings.Instance.SetBoolValue("ShowFullPathInTab", chBoxFullPathInTab.Checked);
			XmlSettings.Instance.SetBoolValue("AutoSaving", chBoxAutoBackup.Checked);
			// The explicit decimal-to-byte conversions throw OverflowException outside 0–255; the
			// designer ranges keep these values inside it (for example, minutes 1–60 and indent
			// 20–200).
			XmlSettings.Instance.SetIntValue("AutoSavingInterval", (byte)nudAutoSaveMinutes.Value);
			
			XmlSettings.Instance.SetBoolValue("AutoCheckForUpdates", chBoxAutoCheckForUpdates.Checked);
			XmlSettings.Instance.SetIntValue("CheckForUpdatesInterval", (byte)nudUpdatesCheckInterval.Value);
			
			XmlSettings.Instance.SetObjectValue("NodeSize", new Size((int)nudVisualWidth.Value, (int)nudVisualHeight.Value));
			XmlSettings.Instance.SetBoolValue("ShowRoot", chBoxShowRoot.Checked);
			XmlSettings.Instance.SetIntValue("NodeIndent", (byte)nudVisualIndent.Value);
			XmlSettings.Instance.SetIntValue("NodeSpacing", (byte)nudVisualSpacing.Value);
			XmlSettings.Instance.SetObjectValue("NodeKind", nodeKind);
			
			XmlSettings.Instance.SetObjectValue("ViusalEditorBackColor", visualEditorBackgroundColorPicker.Color);
			// xml
			XmlSettings.Instance.SetObjectValue("ColorAttributeName", attribNameColorPicker.Color);
			XmlSettings.Instance.SetObjectValue("ColorAttributeValue", attribValueColorPicker.Color);
			XmlSettings.Instance.SetObjectValue("ColorCDATA", cdataColorPicker.Color);
			XmlSettings.Instance.SetObjectValue("ColorComment", commentColorPicker.Color);
			XmlSettings.Instance.SetObjectValue("ColorElementName", elementColorPicker.Color);
			XmlSettings.Instance.SetObjectValue("ColorText", textColorPicker.Color);
			XmlSettings.Instance.SetObjectValue("EditorFont", xmlFontSelector.DisplayedFont);
			XmlSettings.Instance.SetBoolValue("ShowLineNumbers", chBoxShowLineNumbers.Checked);
			XmlSettings.Instance.SetBoolValue("UseIntelliSense", chBoxUseIntellisense.Checked);
			XmlSettings.Instance.SetBoolValue("AutoInsertEndingBracket", chBoxAutoInsertEndingBracket.Checked);

			// XML Formatting

			XmlSettings.Instance.SetBoolValue("ReplaceTabs", chBoxReplaceTabs.Checked);
			XmlSettings.Instance.SetIntValue("NumberOfSpaces", (byte)nudSpacesForReplace.Value);
			XmlSettings.Instance.SetBoolValue("AutoXmlFormatting", chBoxAutoXmlFormatting.Checked);
			XmlSettings.Instance.SetBoolValue("ReformatOnSave", chBoxReformatOnSave.Checked);

			// creating elements templates
			XmlSettings.Instance.SetBoolValue("CreateBlankFile", rButtCreateBlank.Checked);

			XmlSettings.Instance.EndUpdate();

			// MS Windows specific
			// Check if operation is supported by current application deployment option 
			// (in case of, for example, ClickOnce deployment it returns false)
			if (!ApplicationDeployment.IsNetworkDeployed)
			{
				// Each prefix has extension names appended; a prefix with nothing added is dropped
				// further down.
				string associate = "-set ";
				string unassociate = "-restore ";

				// config association
				if (configAssociated != chBoxAssociateConfig.Checked)
				{
					if (chBoxAssociateConfig.Checked)
					{
						associate += "config ";
					}
					else
					{
						unassociate += "config ";
					}
				}

				// xml association
				if (xmlAssociated != chBoxAssociateXml.Checked)
				{
					if (chBoxAssociateXml.Checked)
					{
						associate += "xml ";
					}
					else
					{
						unassociate += "xml ";
					}
				}
				// aspproj association
				if (aspprojAssociated != chBoxAssociateAspproj.Checked)
				{
					if (chBoxAssociateAspproj.Checked)
					{
						associate += "aspproj ";
					}
					else
					{
						unassociate += "aspproj ";
					}
				}

				string commandLine = "";

				// The prefix has grown only if at least one extension was appended. For example,
				// if config is newly checked and xml newly unchecked, commandLine becomes "-set
				// config -restore xml ".
				if (associate.Length > "-set ".Length)
				{
					commandLine += associate;
				}

				if (unassociate.Length > "-restore ".Length)
				{
					commandLine += unassociate;
				}

				if (commandLine.Length > 0)
				{
					// The executable path is passed after -app, and the process is started only
					// when at least one association changed.
					Utils.Utils.StartPrivilegedExe("-app " + Application.ExecutablePath + " " + commandLine);
				}
			}
		}

		/// <summary>
		/// Copies stored values into the controls and style fields. The order matters: styles are
		/// loaded before the node kind is applied to them, and the style combo is pointed at the
		/// new objects before colours are pushed into it. NumericUpDown.Value throws
		/// ArgumentOutOfRangeException for values outside the spinner's Minimum and Maximum, so
		/// stored values must fit the designer ranges.
		/// </summary>
		private void LoadSettings()
		{
			// These assignments replace the six style objects, leaving currentNodeStyle on an old
			// object until the combo handler runs below.
			normalNodeStyle = (NodeStyle)XmlSettings.Instance.GetObjectValue("NormalNodeStyle", typeof(NodeStyle));
			normalSelectedNodeStyle = (NodeStyle)XmlSettings.Instance.GetObjectValue("NormalSelectedNodeStyle", typeof(NodeStyle));
			rootNodeStyle = (NodeStyle)XmlSettings.Instance.GetObjectValue("RootNodeStyle", typeof(NodeStyle));
			rootSelectedNodeStyle = (NodeStyle)XmlSettings.Instance.GetObjectValue("RootSelectedNodeStyle", typeof(NodeStyle));
			notFoundNodeStyle = (NodeStyle)XmlSettings.Instance.GetObjectValue("NotFoundNodeStyle", typeof(NodeStyle));
			notFoundSelectedNodeStyle = (NodeStyle)XmlSettings.Instance.GetObjectValue("NotFoundSelectedNodeStyle", typeof(NodeStyle));

			// The opposite radio button is set as well, so exactly one of each pair is checked
			// whatever the stored value is.
			rButtonDontInsert.Checked = XmlSettings.Instance.GetBoolValue("DontInsertDefault");
			rButtonInsertAll.Checked = !rButtonDontInsert.Checked;

			chBoxShowStartPage.Checked = XmlSettings.Instance.GetBoolValue("ShowStartPage");
			chBoxFullPathInTab.Checked = XmlSettings.Instance.GetBoolValue("ShowFullPathInTab");
			chBoxAutoBackup.Checked = XmlSettings.Instance.GetBoolValue("AutoSaving");
			nudAutoSaveMinutes.Value = XmlSettings.Instance.GetIntValue("AutoSavingInterval");
			
			chBoxAutoCheckForUpdates.Checked = XmlSettings.Instance.GetBoolValue("AutoCheckForUpdates");
			nudUpdatesCheckInterval.Value = XmlSettings.Instance.GetIntValue("CheckForUpdatesInterval");
			nodeKind = (GraphicNodeKind)XmlSettings.Instance.GetObjectValue("NodeKind", typeof(GraphicNodeKind));
			// Setting Checked raises CheckedChanged only when the value changes, so SetNodeKind is
			// also called directly to stamp the kind into the newly loaded styles.
			rButtBubble.Checked = nodeKind == GraphicNodeKind.Bubble;
			rButtText.Checked = !rButtBubble.Checked;
			SetNodeKind();

			// If the index is already 0, as it is after Restore defaults, no SelectedIndexChanged
			// event fires; the handler is therefore called directly to repoint currentNodeStyle at
			// the new objects and refill the pickers.
			cBoxStyles.SelectedIndex = 0;
			cBoxStyles_SelectedIndexChanged(this, EventArgs.Empty);
			// Writes the picker colours, which were just loaded from the style, back into it and
			// refreshes both previews.
			nodeStyleChanged(this, EventArgs.Empty);

			chBoxShowRoot.Checked = XmlSettings.Instance.GetBoolValue("ShowRoot");
			// Changing Width or Height raises ValueChanged, which runs nodeStyleChanged and
			// resizes the previews.
			Size nodeSize = (Size)XmlSettings.Instance.GetObjectValue("NodeSize", typeof(Size));
			nudVisualHeight.Value = nodeSize.Height;
			nudVisualWidth.Value = nodeSize.Width;
			nudVisualIndent.Value = XmlSettings.Instance.GetIntValue("NodeIndent");
			nudVisualSpacing.Value = XmlSettings.Instance.GetIntValue("NodeSpacing");
			
			visualEditorBackgroundColorPicker.Color = (Color)XmlSettings.Instance.GetObjectValue("ViusalEditorBackColor", typeof(Color));
			
			// xml
			attribNameColorPicker.Color = (Color)XmlSettings.Instance.GetObjectValue("ColorAttributeName", typeof(Color));
			attribValueColorPicker.Color = (Color)XmlSettings.Instance.GetObjectValue("ColorAttributeValue", typeof(Color));
			cdataColorPicker.Color = (Color)XmlSettings.Instance.GetObjectValue("ColorCDATA", typeof(Color));
			commentColorPicker.Color = (Color)XmlSettings.Instance.GetObjectValue("ColorComment", typeof(Color));
			elementColorPicker.Color = (Color)XmlSettings.Instance.GetObjectValue("ColorElementName", typeof(Color));
			textColorPicker.Color = (Color)XmlSettings.Instance.GetObjectValue("ColorText", typeof(Color));

			chBoxShowLineNumbers.Checked = XmlSettings.Instance.GetBoolValue("ShowLineNumbers");
			chBoxUseIntellisense.Checked = XmlSettings.Instance.GetBoolValue("UseIntelliSense");
			xmlFontSelector.DisplayedFont = (Font)XmlSettings.Instance.GetObjectValue("EditorFont", typeof(Font));
			chBoxAutoInsertEndingBracket.Checked = XmlSettings.Instance.GetBoolValue("AutoInsertEndingBracket");

			// XML Formatting
			nudSpacesForReplace.Value = XmlSettings.Instance.GetIntValue("NumberOfSpaces");
			chBoxReplaceTabs.Checked = XmlSettings.Instance.GetBoolValue("ReplaceTabs");
			chBoxAutoXmlFormatting.Checked = XmlSettings.Instance.GetBoolValue("AutoXmlFormatting");
			chBoxReformatOnSave.Checked = XmlSettings.Instance.GetBoolValue("ReformatOnSave");
			
			// creating elements templates
			rButtCreateBlank.Checked = XmlSettings.Instance.GetBoolValue("CreateBlankFile");
			rButtActLikeVS.Checked = !rButtCreateBlank.Checked;

			// File Associations not available in Click Once deployment
			if (!ApplicationDeployment.IsNetworkDeployed)
			{
				// The checkbox and the snapshot field get the same result, so btnOK_Click sees a
				// difference only when the user toggles a box.
				chBoxAssociateConfig.Checked = configAssociated = FA.IsAssociated(new ASPhere.FileAssociations.ConfigFileAssociationInfo());
				chBoxAssociateXml.Checked = xmlAssociated = FA.IsAssociated(new ASPhere.FileAssociations.XmlFileAssociationInfo());
				chBoxAssociateAspproj.Checked = aspprojAssociated = FA.IsAssociated(new ASPhere.FileAssociations.AspprojFileAssociationInfo());
			}
		}

		// обработчик изменения стиля рисования графических элементов
		private void nodeStyleChanged(object sender, EventArgs e)
		{
			// Skipped before any style is selected and while the combo handler is loading pickers.
			// Without the guard, switching from root to normal would raise an event on the first
			// picker assignment and write the root style's remaining three colours into the normal
			// style.
			if (currentNodeStyle != null && !settingStyle)
			{
				currentNodeStyle.FillColor1 = nodeColor1ColorPicker.Color;
				currentNodeStyle.FillColor2 = nodeColor2ColorPicker.Color;
				currentNodeStyle.FontColor = nodeFontColorPicker.Color;
				currentNodeStyle.BorderColor = nodeBorderColorPicker.Color;
				SetStyleToGraphicNodes();
			}
		}

		// обработчик выбора стиля рисования графических элементов
		private void cBoxStyles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// An index outside 0–5, such as -1 with nothing selected, leaves currentNodeStyle as
			// it was.
			switch (cBoxStyles.SelectedIndex)
			{
				case 0:
					currentNodeStyle = rootNodeStyle;
					break;

				case 1:
					currentNodeStyle = rootSelectedNodeStyle;
					break;

				case 2:
					currentNodeStyle = normalNodeStyle;
					break;

				case 3:
					currentNodeStyle = normalSelectedNodeStyle;
					break;

				case 4:
					currentNodeStyle = notFoundNodeStyle;
					break;

				case 5:
					currentNodeStyle = notFoundSelectedNodeStyle;
					break;
			}

			if (currentNodeStyle != null)
			{
				// The font is assigned inside the guard as well. Its change handler is not
				// guarded, but it only writes back the font that was just read from the style.
				settingStyle = true;
				nodeStyleFontSelector.DisplayedFont = currentNodeStyle.Font;
				nodeFontColorPicker.Color = currentNodeStyle.FontColor;
				nodeColor1ColorPicker.Color = currentNodeStyle.FillColor1;
				nodeColor2ColorPicker.Color = currentNodeStyle.FillColor2;
				nodeBorderColorPicker.Color = currentNodeStyle.BorderColor;
				settingStyle = false;
			}

			// This runs even when no style is selected, so the previews always reflect the current
			// size settings.
			SetStyleToGraphicNodes();
		}

		// устанавливаем форму графических элементов
		private void SetNodeKind()
		{ 
			// Reads the kind from the Bubble button, so it is correct whichever radio button
			// changed.
			nodeKind = rButtBubble.Checked ? GraphicNodeKind.Bubble : GraphicNodeKind.Text;

			normalNodeStyle.NodeKind = nodeKind;
			normalSelectedNodeStyle.NodeKind = nodeKind;
			notFoundNodeStyle.NodeKind = nodeKind;
			notFoundSelectedNodeStyle.NodeKind = nodeKind;
			rootNodeStyle.NodeKind = nodeKind;
			rootSelectedNodeStyle.NodeKind = nodeKind;

			// Text-kind nodes use no size, fill or border, so those controls are disabled; the
			// font colour picker stays enabled for both kinds.
			bool enabled = (nodeKind == GraphicNodeKind.Bubble);
			lblHeight.Enabled = enabled;
			lblWidth.Enabled = enabled;
			nudVisualHeight.Enabled = enabled;
			nudVisualWidth.Enabled = enabled;
			nodeColor1ColorPicker.Enabled = enabled;
			nodeColor2ColorPicker.Enabled = enabled;
			nodeBorderColorPicker.Enabled = enabled;
			lblColor1.Enabled = enabled;
			lblColor2.Enabled = enabled;
			lblBorderColor.Enabled = enabled;

		}

		// устанавливаем стили отображения графических элементов
		private void SetStyleToGraphicNodes()
		{
			// Both previews show the style chosen on the Visual Styles page, at the width and
			// height set on the Visual Editor page.
			nodeSampleVisualEditor.Style = nodeSampleStyles.Style = currentNodeStyle;
			nodeSampleVisualEditor.Size = nodeSampleStyles.Size = new Size((int)nudVisualWidth.Value, (int)nudVisualHeight.Value);
		}

		/// <summary>
		/// Only Bubble has this handler. The two radio buttons share a container, so checking Text
		/// unchecks Bubble and raises this event for either choice.
		/// </summary>
		private void rButtBubble_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SetNodeKind();
			nodeStyleChanged(sender, e);
		}

		private void nodeStyleFontSelector_DisplayedFontChanged(object sender, System.EventArgs e)
		{
			// Without a selected style the font is not stored, but the previews are still
			// refreshed.
			if (currentNodeStyle != null)
			{
				currentNodeStyle.Font = nodeStyleFontSelector.DisplayedFont;
			}

			SetStyleToGraphicNodes();
		}

		private void listBoxCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The list was filled from the tab pages in order, so the selected list index is also
			// the page index.
			this.tabControl.SelectedTab = this.tabControl.TabPages[listBoxCategory.SelectedIndex];
		}

		private void listBoxCategory_DrawItem(object sender, DrawItemEventArgs e)
		{
			// The list is owner-drawn with 24-pixel rows. NoPrefix draws '&' literally, and
			// VerticalCenter centres the text in the row.
			e.DrawBackground();
			TextRenderer.DrawText(e.Graphics,
						this.listBoxCategory.Items[e.Index].ToString(), e.Font,
						e.Bounds, e.ForeColor,
						TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding);
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds designer-created components that need disposing; it is disposed
			// only on an explicit Dispose, not during finalization.
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonsPanel = new System.Windows.Forms.Panel();
			this.button3 = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.chBoxShowLineNumbers = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.xmlFontSelector = new ASPhere.Controls.FontSelector();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.textColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.cdataColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.commentColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.label6 = new System.Windows.Forms.Label();
			this.attribValueColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.elementColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.attribNameColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.label8 = new System.Windows.Forms.Label();
			this.grpBoxCreatingFiles = new System.Windows.Forms.GroupBox();
			this.rButtonInsertAll = new System.Windows.Forms.RadioButton();
			this.rButtonDontInsert = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.rButtText = new System.Windows.Forms.RadioButton();
			this.chBoxShowRoot = new System.Windows.Forms.CheckBox();
			this.rButtBubble = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.nudVisualSpacing = new System.Windows.Forms.NumericUpDown();
			this.lblWidth = new System.Windows.Forms.Label();
			this.nudVisualIndent = new System.Windows.Forms.NumericUpDown();
			this.lblVertSpacing = new System.Windows.Forms.Label();
			this.lblHeight = new System.Windows.Forms.Label();
			this.nudVisualWidth = new System.Windows.Forms.NumericUpDown();
			this.lblIndent = new System.Windows.Forms.Label();
			this.nudVisualHeight = new System.Windows.Forms.NumericUpDown();
			this.lblSample = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.nodeFontColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.lblFontColor = new System.Windows.Forms.Label();
			this.lblColor1 = new System.Windows.Forms.Label();
			this.nodeBorderColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.lblBorderColor = new System.Windows.Forms.Label();
			this.nodeColor1ColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.lblColor2 = new System.Windows.Forms.Label();
			this.nodeColor2ColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.lblStyle = new System.Windows.Forms.Label();
			this.groupBoxVisualFont = new System.Windows.Forms.GroupBox();
			this.nodeStyleFontSelector = new ASPhere.Controls.FontSelector();
			this.cBoxStyles = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.rButtActLikeVS = new System.Windows.Forms.RadioButton();
			this.rButtCreateBlank = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.chBoxShowStartPage = new System.Windows.Forms.CheckBox();
			this.chBoxUseIntellisense = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label12 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.listBoxCategory = new System.Windows.Forms.ListBox();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.chBoxAutoCheckForUpdates = new System.Windows.Forms.CheckBox();
			this.nudUpdatesCheckInterval = new System.Windows.Forms.NumericUpDown();
			this.lblUpdateDays = new System.Windows.Forms.Label();
			this.chBoxFullPathInTab = new System.Windows.Forms.CheckBox();
			this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
			this.chBoxAutoBackup = new System.Windows.Forms.CheckBox();
			this.nudAutoSaveMinutes = new System.Windows.Forms.NumericUpDown();
			this.lblMinutes = new System.Windows.Forms.Label();
			this.tabVisualEditor_General = new System.Windows.Forms.TabPage();
			this.nodeSampleVisualEditor = new ASPhere.Controls.DragNodeControl();
			this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
			this.lblVisualEditorBackground = new System.Windows.Forms.Label();
			this.visualEditorBackgroundColorPicker = new ASPhere.Controls.ColorPickers.ComboBoxColorPicker();
			this.tabVisualEditor_Styles = new System.Windows.Forms.TabPage();
			this.nodeSampleStyles = new ASPhere.Controls.DragNodeControl();
			this.tabXmlEditor = new System.Windows.Forms.TabPage();
			this.chBoxAutoInsertEndingBracket = new System.Windows.Forms.CheckBox();
			this.tabXmlFormatting = new System.Windows.Forms.TabPage();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.chBoxReplaceTabs = new System.Windows.Forms.CheckBox();
			this.nudSpacesForReplace = new System.Windows.Forms.NumericUpDown();
			this.lblSpaces = new System.Windows.Forms.Label();
			this.chBoxReformatOnSave = new System.Windows.Forms.CheckBox();
			this.chBoxAutoXmlFormatting = new System.Windows.Forms.CheckBox();
			this.tabCreatingFiles = new System.Windows.Forms.TabPage();
			this.tabFileAssociations = new System.Windows.Forms.TabPage();
			this.lblAssociationsNote = new System.Windows.Forms.Label();
			this.chBoxAssociateAspproj = new System.Windows.Forms.CheckBox();
			this.chBoxAssociateXml = new System.Windows.Forms.CheckBox();
			this.chBoxAssociateConfig = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.buttonsPanel.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.grpBoxCreatingFiles.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudVisualSpacing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVisualIndent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVisualWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVisualHeight)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.groupBoxVisualFont.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudUpdatesCheckInterval)).BeginInit();
			this.flowLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudAutoSaveMinutes)).BeginInit();
			this.tabVisualEditor_General.SuspendLayout();
			this.flowLayoutPanel5.SuspendLayout();
			this.tabVisualEditor_Styles.SuspendLayout();
			this.tabXmlEditor.SuspendLayout();
			this.tabXmlFormatting.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSpacesForReplace)).BeginInit();
			this.tabCreatingFiles.SuspendLayout();
			this.tabFileAssociations.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.Controls.Add(this.button3);
			this.buttonsPanel.Controls.Add(this.btnCancel);
			this.buttonsPanel.Controls.Add(this.btnOK);
			this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonsPanel.Location = new System.Drawing.Point(0, 311);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(512, 39);
			this.buttonsPanel.TabIndex = 1;
			// 
			// button3
			// 
			this.button3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button3.Location = new System.Drawing.Point(8, 6);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(105, 23);
			this.button3.TabIndex = 2;
			this.button3.Text = "Restore defaults";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.restore_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(425, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOK.Location = new System.Drawing.Point(344, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			// 
			// fontDialog
			// 
			this.fontDialog.FontMustExist = true;
			// 
			// chBoxShowLineNumbers
			// 
			this.chBoxShowLineNumbers.AutoSize = true;
			this.chBoxShowLineNumbers.Checked = true;
			this.chBoxShowLineNumbers.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBoxShowLineNumbers.Location = new System.Drawing.Point(6, 6);
			this.chBoxShowLineNumbers.Name = "chBoxShowLineNumbers";
			this.chBoxShowLineNumbers.Size = new System.Drawing.Size(115, 17);
			this.chBoxShowLineNumbers.TabIndex = 13;
			this.chBoxShowLineNumbers.Text = "Show line numbers";
			this.chBoxShowLineNumbers.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox5.BackColor = System.Drawing.Color.Transparent;
			this.groupBox5.Controls.Add(this.xmlFontSelector);
			this.groupBox5.Location = new System.Drawing.Point(6, 85);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(375, 62);
			this.groupBox5.TabIndex = 12;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Font";
			// 
			// xmlFontSelector
			// 
			this.xmlFontSelector.DisplayedFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.xmlFontSelector.Location = new System.Drawing.Point(17, 19);
			this.xmlFontSelector.Name = "xmlFontSelector";
			this.xmlFontSelector.Size = new System.Drawing.Size(352, 31);
			this.xmlFontSelector.TabIndex = 16;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.tableLayoutPanel4);
			this.groupBox2.Location = new System.Drawing.Point(6, 153);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(375, 137);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Syntax Highlighting";
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.ColumnCount = 4;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.Controls.Add(this.textColorPicker, 3, 2);
			this.tableLayoutPanel4.Controls.Add(this.cdataColorPicker, 3, 0);
			this.tableLayoutPanel4.Controls.Add(this.commentColorPicker, 3, 1);
			this.tableLayoutPanel4.Controls.Add(this.label6, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.attribValueColorPicker, 1, 2);
			this.tableLayoutPanel4.Controls.Add(this.elementColorPicker, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.label2, 2, 2);
			this.tableLayoutPanel4.Controls.Add(this.label4, 2, 1);
			this.tableLayoutPanel4.Controls.Add(this.label7, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.label3, 2, 0);
			this.tableLayoutPanel4.Controls.Add(this.attribNameColorPicker, 1, 1);
			this.tableLayoutPanel4.Controls.Add(this.label8, 0, 2);
			this.tableLayoutPanel4.Location = new System.Drawing.Point(17, 19);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 3;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(352, 112);
			this.tableLayoutPanel4.TabIndex = 18;
			// 
			// textColorPicker
			// 
			this.textColorPicker.Color = System.Drawing.Color.Black;
			this.textColorPicker.Location = new System.Drawing.Point(251, 69);
			this.textColorPicker.Name = "textColorPicker";
			this.textColorPicker.Size = new System.Drawing.Size(43, 21);
			this.textColorPicker.TabIndex = 12;
			this.textColorPicker.Text = "comboBoxColorPicker6";
			// 
			// cdataColorPicker
			// 
			this.cdataColorPicker.Color = System.Drawing.Color.Black;
			this.cdataColorPicker.Location = new System.Drawing.Point(251, 3);
			this.cdataColorPicker.Name = "cdataColorPicker";
			this.cdataColorPicker.Size = new System.Drawing.Size(43, 21);
			this.cdataColorPicker.TabIndex = 17;
			this.cdataColorPicker.Text = "comboBoxColorPicker4";
			// 
			// commentColorPicker
			// 
			this.commentColorPicker.Color = System.Drawing.Color.Black;
			this.commentColorPicker.Location = new System.Drawing.Point(251, 36);
			this.commentColorPicker.Name = "commentColorPicker";
			this.commentColorPicker.Size = new System.Drawing.Size(43, 21);
			this.commentColorPicker.TabIndex = 11;
			this.commentColorPicker.Text = "comboBoxColorPicker5";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(3, 8);
			this.label6.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(45, 13);
			this.label6.TabIndex = 8;
			this.label6.Text = "Element";
			// 
			// attribValueColorPicker
			// 
			this.attribValueColorPicker.Color = System.Drawing.Color.Black;
			this.attribValueColorPicker.Location = new System.Drawing.Point(84, 69);
			this.attribValueColorPicker.Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
			this.attribValueColorPicker.Name = "attribValueColorPicker";
			this.attribValueColorPicker.Size = new System.Drawing.Size(43, 21);
			this.attribValueColorPicker.TabIndex = 16;
			this.attribValueColorPicker.Text = "comboBoxColorPicker3";
			// 
			// elementColorPicker
			// 
			this.elementColorPicker.Color = System.Drawing.Color.Black;
			this.elementColorPicker.Location = new System.Drawing.Point(84, 3);
			this.elementColorPicker.Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
			this.elementColorPicker.Name = "elementColorPicker";
			this.elementColorPicker.Size = new System.Drawing.Size(43, 21);
			this.elementColorPicker.TabIndex = 14;
			this.elementColorPicker.Text = "comboBoxColorPicker1";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(165, 74);
			this.label2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Normal text";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(165, 41);
			this.label4.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(51, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Comment";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(3, 41);
			this.label7.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(75, 13);
			this.label7.TabIndex = 9;
			this.label7.Text = "Attribute name";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(165, 8);
			this.label3.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "CDATA section";
			// 
			// attribNameColorPicker
			// 
			this.attribNameColorPicker.Color = System.Drawing.Color.Black;
			this.attribNameColorPicker.Location = new System.Drawing.Point(84, 36);
			this.attribNameColorPicker.Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
			this.attribNameColorPicker.Name = "attribNameColorPicker";
			this.attribNameColorPicker.Size = new System.Drawing.Size(43, 21);
			this.attribNameColorPicker.TabIndex = 15;
			this.attribNameColorPicker.Text = "comboBoxColorPicker2";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(3, 74);
			this.label8.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(75, 13);
			this.label8.TabIndex = 10;
			this.label8.Text = "Attribute value";
			// 
			// grpBoxCreatingFiles
			// 
			this.grpBoxCreatingFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBoxCreatingFiles.BackColor = System.Drawing.Color.Transparent;
			this.grpBoxCreatingFiles.Controls.Add(this.rButtonInsertAll);
			this.grpBoxCreatingFiles.Controls.Add(this.rButtonDontInsert);
			this.grpBoxCreatingFiles.Location = new System.Drawing.Point(6, 116);
			this.grpBoxCreatingFiles.Name = "grpBoxCreatingFiles";
			this.grpBoxCreatingFiles.Size = new System.Drawing.Size(375, 104);
			this.grpBoxCreatingFiles.TabIndex = 3;
			this.grpBoxCreatingFiles.TabStop = false;
			this.grpBoxCreatingFiles.Text = "Creating files";
			// 
			// rButtonInsertAll
			// 
			this.rButtonInsertAll.AutoSize = true;
			this.rButtonInsertAll.Location = new System.Drawing.Point(29, 49);
			this.rButtonInsertAll.Name = "rButtonInsertAll";
			this.rButtonInsertAll.Size = new System.Drawing.Size(110, 17);
			this.rButtonInsertAll.TabIndex = 1;
			this.rButtonInsertAll.Text = "Insert all attributes";
			this.rButtonInsertAll.UseVisualStyleBackColor = true;
			// 
			// rButtonDontInsert
			// 
			this.rButtonDontInsert.AutoSize = true;
			this.rButtonDontInsert.Checked = true;
			this.rButtonDontInsert.Location = new System.Drawing.Point(29, 26);
			this.rButtonDontInsert.Name = "rButtonDontInsert";
			this.rButtonDontInsert.Size = new System.Drawing.Size(215, 17);
			this.rButtonDontInsert.TabIndex = 0;
			this.rButtonDontInsert.TabStop = true;
			this.rButtonDontInsert.Text = "Don\'t insert attributes with default values";
			this.rButtonDontInsert.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 78);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(159, 13);
			this.label1.TabIndex = 30;
			this.label1.Text = "Visual represenation of elements";
			// 
			// rButtText
			// 
			this.rButtText.AutoSize = true;
			this.rButtText.Location = new System.Drawing.Point(152, 94);
			this.rButtText.Name = "rButtText";
			this.rButtText.Size = new System.Drawing.Size(46, 17);
			this.rButtText.TabIndex = 29;
			this.rButtText.Text = "Text";
			this.rButtText.UseVisualStyleBackColor = true;
			// 
			// chBoxShowRoot
			// 
			this.chBoxShowRoot.AutoSize = true;
			this.chBoxShowRoot.Checked = true;
			this.chBoxShowRoot.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBoxShowRoot.Location = new System.Drawing.Point(6, 6);
			this.chBoxShowRoot.Name = "chBoxShowRoot";
			this.chBoxShowRoot.Size = new System.Drawing.Size(114, 17);
			this.chBoxShowRoot.TabIndex = 26;
			this.chBoxShowRoot.Text = "Show root element";
			this.chBoxShowRoot.UseVisualStyleBackColor = true;
			// 
			// rButtBubble
			// 
			this.rButtBubble.AutoSize = true;
			this.rButtBubble.Checked = true;
			this.rButtBubble.Location = new System.Drawing.Point(59, 94);
			this.rButtBubble.Name = "rButtBubble";
			this.rButtBubble.Size = new System.Drawing.Size(58, 17);
			this.rButtBubble.TabIndex = 28;
			this.rButtBubble.TabStop = true;
			this.rButtBubble.Text = "Bubble";
			this.rButtBubble.UseVisualStyleBackColor = true;
			this.rButtBubble.CheckedChanged += new System.EventHandler(this.rButtBubble_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.tableLayoutPanel2);
			this.groupBox1.Location = new System.Drawing.Point(6, 128);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(375, 88);
			this.groupBox1.TabIndex = 23;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Size && Position";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 4;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.nudVisualSpacing, 3, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblWidth, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.nudVisualIndent, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblVertSpacing, 2, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblHeight, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.nudVisualWidth, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblIndent, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.nudVisualHeight, 1, 1);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(17, 19);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 2;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.79365F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.20635F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(352, 63);
			this.tableLayoutPanel2.TabIndex = 31;
			// 
			// nudVisualSpacing
			// 
			this.nudVisualSpacing.Location = new System.Drawing.Point(237, 35);
			this.nudVisualSpacing.Name = "nudVisualSpacing";
			this.nudVisualSpacing.Size = new System.Drawing.Size(69, 20);
			this.nudVisualSpacing.TabIndex = 23;
			// 
			// lblWidth
			// 
			this.lblWidth.AutoSize = true;
			this.lblWidth.Location = new System.Drawing.Point(3, 5);
			this.lblWidth.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(35, 13);
			this.lblWidth.TabIndex = 3;
			this.lblWidth.Text = "Width";
			this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudVisualIndent
			// 
			this.nudVisualIndent.Location = new System.Drawing.Point(237, 3);
			this.nudVisualIndent.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.nudVisualIndent.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.nudVisualIndent.Name = "nudVisualIndent";
			this.nudVisualIndent.Size = new System.Drawing.Size(69, 20);
			this.nudVisualIndent.TabIndex = 21;
			this.nudVisualIndent.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// lblVertSpacing
			// 
			this.lblVertSpacing.AutoSize = true;
			this.lblVertSpacing.Location = new System.Drawing.Point(149, 37);
			this.lblVertSpacing.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblVertSpacing.Name = "lblVertSpacing";
			this.lblVertSpacing.Size = new System.Drawing.Size(82, 13);
			this.lblVertSpacing.TabIndex = 22;
			this.lblVertSpacing.Text = "Vertical spacing";
			this.lblVertSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHeight
			// 
			this.lblHeight.AutoSize = true;
			this.lblHeight.Location = new System.Drawing.Point(3, 37);
			this.lblHeight.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(38, 13);
			this.lblHeight.TabIndex = 2;
			this.lblHeight.Text = "Height";
			this.lblHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudVisualWidth
			// 
			this.nudVisualWidth.Location = new System.Drawing.Point(47, 3);
			this.nudVisualWidth.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
			this.nudVisualWidth.Maximum = new decimal(new int[] {
            350,
            0,
            0,
            0});
			this.nudVisualWidth.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.nudVisualWidth.Name = "nudVisualWidth";
			this.nudVisualWidth.Size = new System.Drawing.Size(69, 20);
			this.nudVisualWidth.TabIndex = 0;
			this.nudVisualWidth.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.nudVisualWidth.ValueChanged += new System.EventHandler(this.nodeStyleChanged);
			// 
			// lblIndent
			// 
			this.lblIndent.AutoSize = true;
			this.lblIndent.Location = new System.Drawing.Point(149, 5);
			this.lblIndent.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblIndent.Name = "lblIndent";
			this.lblIndent.Size = new System.Drawing.Size(37, 13);
			this.lblIndent.TabIndex = 20;
			this.lblIndent.Text = "Indent";
			this.lblIndent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudVisualHeight
			// 
			this.nudVisualHeight.Location = new System.Drawing.Point(47, 35);
			this.nudVisualHeight.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
			this.nudVisualHeight.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.nudVisualHeight.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudVisualHeight.Name = "nudVisualHeight";
			this.nudVisualHeight.Size = new System.Drawing.Size(69, 20);
			this.nudVisualHeight.TabIndex = 1;
			this.nudVisualHeight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.nudVisualHeight.ValueChanged += new System.EventHandler(this.nodeStyleChanged);
			// 
			// lblSample
			// 
			this.lblSample.AutoSize = true;
			this.lblSample.Location = new System.Drawing.Point(3, 238);
			this.lblSample.Name = "lblSample";
			this.lblSample.Size = new System.Drawing.Size(45, 13);
			this.lblSample.TabIndex = 22;
			this.lblSample.Text = "Sample:";
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.tableLayoutPanel3);
			this.groupBox3.Location = new System.Drawing.Point(6, 141);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(375, 91);
			this.groupBox3.TabIndex = 37;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Colors";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel3.ColumnCount = 4;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.nodeFontColorPicker, 3, 1);
			this.tableLayoutPanel3.Controls.Add(this.lblFontColor, 2, 1);
			this.tableLayoutPanel3.Controls.Add(this.lblColor1, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.nodeBorderColorPicker, 3, 0);
			this.tableLayoutPanel3.Controls.Add(this.lblBorderColor, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.nodeColor1ColorPicker, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.lblColor2, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.nodeColor2ColorPicker, 1, 1);
			this.tableLayoutPanel3.Location = new System.Drawing.Point(17, 19);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(352, 66);
			this.tableLayoutPanel3.TabIndex = 40;
			// 
			// nodeFontColorPicker
			// 
			this.nodeFontColorPicker.CloseAfterColorSelect = false;
			this.nodeFontColorPicker.Color = System.Drawing.Color.Black;
			this.nodeFontColorPicker.Location = new System.Drawing.Point(229, 36);
			this.nodeFontColorPicker.Name = "nodeFontColorPicker";
			this.nodeFontColorPicker.Size = new System.Drawing.Size(45, 21);
			this.nodeFontColorPicker.TabIndex = 31;
			this.nodeFontColorPicker.Text = "comboBoxColorPicker1";
			this.nodeFontColorPicker.SelectedColorChanged += new System.EventHandler(this.nodeStyleChanged);
			// 
			// lblFontColor
			// 
			this.lblFontColor.AutoSize = true;
			this.lblFontColor.Location = new System.Drawing.Point(161, 40);
			this.lblFontColor.Margin = new System.Windows.Forms.Padding(3, 7, 10, 0);
			this.lblFontColor.Name = "lblFontColor";
			this.lblFontColor.Size = new System.Drawing.Size(55, 13);
			this.lblFontColor.TabIndex = 39;
			this.lblFontColor.Text = "Font Color";
			// 
			// lblColor1
			// 
			this.lblColor1.AutoSize = true;
			this.lblColor1.Location = new System.Drawing.Point(3, 7);
			this.lblColor1.Margin = new System.Windows.Forms.Padding(3, 7, 10, 0);
			this.lblColor1.Name = "lblColor1";
			this.lblColor1.Size = new System.Drawing.Size(37, 13);
			this.lblColor1.TabIndex = 36;
			this.lblColor1.Text = "Color1";
			// 
			// nodeBorderColorPicker
			// 
			this.nodeBorderColorPicker.CloseAfterColorSelect = false;
			this.nodeBorderColorPicker.Color = System.Drawing.Color.Black;
			this.nodeBorderColorPicker.Location = new System.Drawing.Point(229, 3);
			this.nodeBorderColorPicker.Name = "nodeBorderColorPicker";
			this.nodeBorderColorPicker.Size = new System.Drawing.Size(45, 21);
			this.nodeBorderColorPicker.TabIndex = 35;
			this.nodeBorderColorPicker.Text = "comboBoxColorPicker1";
			this.nodeBorderColorPicker.SelectedColorChanged += new System.EventHandler(this.nodeStyleChanged);
			// 
			// lblBorderColor
			// 
			this.lblBorderColor.AutoSize = true;
			this.lblBorderColor.Location = new System.Drawing.Point(161, 7);
			this.lblBorderColor.Margin = new System.Windows.Forms.Padding(3, 7, 10, 0);
			this.lblBorderColor.Name = "lblBorderColor";
			this.lblBorderColor.Size = new System.Drawing.Size(38, 13);
			this.lblBorderColor.TabIndex = 38;
			this.lblBorderColor.Text = "Border";
			// 
			// nodeColor1ColorPicker
			// 
			this.nodeColor1ColorPicker.CloseAfterColorSelect = false;
			this.nodeColor1ColorPicker.Color = System.Drawing.Color.Black;
			this.nodeColor1ColorPicker.Location = new System.Drawing.Point(53, 3);
			this.nodeColor1ColorPicker.Margin = new System.Windows.Forms.Padding(3, 3, 60, 3);
			this.nodeColor1ColorPicker.Name = "nodeColor1ColorPicker";
			this.nodeColor1ColorPicker.Size = new System.Drawing.Size(45, 21);
			this.nodeColor1ColorPicker.TabIndex = 33;
			this.nodeColor1ColorPicker.Text = "comboBoxColorPicker1";
			this.nodeColor1ColorPicker.SelectedColorChanged += new System.EventHandler(this.nodeStyleChanged);
			// 
			// lblColor2
			// 
			this.lblColor2.AutoSize = true;
			this.lblColor2.Location = new System.Drawing.Point(3, 40);
			this.lblColor2.Margin = new System.Windows.Forms.Padding(3, 7, 10, 0);
			this.lblColor2.Name = "lblColor2";
			this.lblColor2.Size = new System.Drawing.Size(37, 13);
			this.lblColor2.TabIndex = 37;
			this.lblColor2.Text = "Color2";
			// 
			// nodeColor2ColorPicker
			// 
			this.nodeColor2ColorPicker.CloseAfterColorSelect = false;
			this.nodeColor2ColorPicker.Color = System.Drawing.Color.Black;
			this.nodeColor2ColorPicker.Location = new System.Drawing.Point(53, 36);
			this.nodeColor2ColorPicker.Margin = new System.Windows.Forms.Padding(3, 3, 60, 3);
			this.nodeColor2ColorPicker.Name = "nodeColor2ColorPicker";
			this.nodeColor2ColorPicker.Size = new System.Drawing.Size(45, 21);
			this.nodeColor2ColorPicker.TabIndex = 34;
			this.nodeColor2ColorPicker.Text = "comboBoxColorPicker1";
			this.nodeColor2ColorPicker.SelectedColorChanged += new System.EventHandler(this.nodeStyleChanged);
			// 
			// lblStyle
			// 
			this.lblStyle.AutoSize = true;
			this.lblStyle.Location = new System.Drawing.Point(6, 4);
			this.lblStyle.Name = "lblStyle";
			this.lblStyle.Size = new System.Drawing.Size(76, 13);
			this.lblStyle.TabIndex = 36;
			this.lblStyle.Text = "Show style for:";
			// 
			// groupBoxVisualFont
			// 
			this.groupBoxVisualFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxVisualFont.Controls.Add(this.nodeStyleFontSelector);
			this.groupBoxVisualFont.Location = new System.Drawing.Point(6, 64);
			this.groupBoxVisualFont.Name = "groupBoxVisualFont";
			this.groupBoxVisualFont.Size = new System.Drawing.Size(375, 62);
			this.groupBoxVisualFont.TabIndex = 26;
			this.groupBoxVisualFont.TabStop = false;
			this.groupBoxVisualFont.Text = "Font";
			// 
			// nodeStyleFontSelector
			// 
			this.nodeStyleFontSelector.DisplayedFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.nodeStyleFontSelector.Location = new System.Drawing.Point(17, 19);
			this.nodeStyleFontSelector.Name = "nodeStyleFontSelector";
			this.nodeStyleFontSelector.Size = new System.Drawing.Size(352, 31);
			this.nodeStyleFontSelector.TabIndex = 41;
			this.nodeStyleFontSelector.DisplayedFontChanged += new System.EventHandler(this.nodeStyleFontSelector_DisplayedFontChanged);
			// 
			// cBoxStyles
			// 
			this.cBoxStyles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBoxStyles.FormattingEnabled = true;
			this.cBoxStyles.Location = new System.Drawing.Point(23, 20);
			this.cBoxStyles.Name = "cBoxStyles";
			this.cBoxStyles.Size = new System.Drawing.Size(151, 21);
			this.cBoxStyles.TabIndex = 30;
			this.cBoxStyles.SelectedIndexChanged += new System.EventHandler(this.cBoxStyles_SelectedIndexChanged);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.rButtActLikeVS, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.rButtCreateBlank, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 47);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(375, 104);
			this.tableLayoutPanel1.TabIndex = 4;
			// 
			// rButtActLikeVS
			// 
			this.rButtActLikeVS.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rButtActLikeVS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rButtActLikeVS.Location = new System.Drawing.Point(3, 55);
			this.rButtActLikeVS.Name = "rButtActLikeVS";
			this.rButtActLikeVS.Size = new System.Drawing.Size(369, 46);
			this.rButtActLikeVS.TabIndex = 2;
			this.rButtActLikeVS.Text = "Act like Visual Studio (several other elements will be inserted depending on which" +
				" ASP.NET version is selected)";
			this.rButtActLikeVS.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rButtActLikeVS.UseVisualStyleBackColor = true;
			// 
			// rButtCreateBlank
			// 
			this.rButtCreateBlank.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rButtCreateBlank.Checked = true;
			this.rButtCreateBlank.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rButtCreateBlank.Location = new System.Drawing.Point(3, 3);
			this.rButtCreateBlank.Name = "rButtCreateBlank";
			this.rButtCreateBlank.Size = new System.Drawing.Size(369, 46);
			this.rButtCreateBlank.TabIndex = 1;
			this.rButtCreateBlank.TabStop = true;
			this.rButtCreateBlank.Text = "Create a \"blank\" file (only a xml declaration and a root element will be added)";
			this.rButtCreateBlank.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rButtCreateBlank.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 12);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(163, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "When creating a new .config file:";
			// 
			// chBoxShowStartPage
			// 
			this.chBoxShowStartPage.AutoSize = true;
			this.chBoxShowStartPage.Checked = true;
			this.chBoxShowStartPage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBoxShowStartPage.Location = new System.Drawing.Point(6, 6);
			this.chBoxShowStartPage.Name = "chBoxShowStartPage";
			this.chBoxShowStartPage.Size = new System.Drawing.Size(241, 17);
			this.chBoxShowStartPage.TabIndex = 4;
			this.chBoxShowStartPage.Text = "Show Start Page everytime the program starts";
			this.chBoxShowStartPage.UseVisualStyleBackColor = true;
			// 
			// chBoxUseIntellisense
			// 
			this.chBoxUseIntellisense.AutoSize = true;
			this.chBoxUseIntellisense.Checked = true;
			this.chBoxUseIntellisense.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBoxUseIntellisense.Location = new System.Drawing.Point(6, 29);
			this.chBoxUseIntellisense.Name = "chBoxUseIntellisense";
			this.chBoxUseIntellisense.Size = new System.Drawing.Size(120, 17);
			this.chBoxUseIntellisense.TabIndex = 14;
			this.chBoxUseIntellisense.Text = "Use contextual help";
			this.chBoxUseIntellisense.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(3, 238);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(45, 13);
			this.label9.TabIndex = 39;
			this.label9.Text = "Sample:";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label12);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(115, 308);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(397, 3);
			this.panel1.TabIndex = 5;
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label12.Location = new System.Drawing.Point(7, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(380, 2);
			this.label12.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.listBoxCategory);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(115, 311);
			this.panel2.TabIndex = 7;
			// 
			// listBoxCategory
			// 
			this.listBoxCategory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBoxCategory.FormattingEnabled = true;
			this.listBoxCategory.IntegralHeight = false;
			this.listBoxCategory.ItemHeight = 24;
			this.listBoxCategory.Location = new System.Drawing.Point(8, 5);
			this.listBoxCategory.Name = "listBoxCategory";
			this.listBoxCategory.Size = new System.Drawing.Size(105, 306);
			this.listBoxCategory.TabIndex = 3;
			this.listBoxCategory.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxCategory_DrawItem);
			this.listBoxCategory.SelectedIndexChanged += new System.EventHandler(this.listBoxCategory_SelectedIndexChanged);
			// 
			// tabControl
			// 
			this.tabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
			this.tabControl.Controls.Add(this.tabGeneral);
			this.tabControl.Controls.Add(this.tabVisualEditor_General);
			this.tabControl.Controls.Add(this.tabVisualEditor_Styles);
			this.tabControl.Controls.Add(this.tabXmlEditor);
			this.tabControl.Controls.Add(this.tabXmlFormatting);
			this.tabControl.Controls.Add(this.tabCreatingFiles);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.ItemSize = new System.Drawing.Size(0, 1);
			this.tabControl.Location = new System.Drawing.Point(115, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(397, 308);
			this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControl.TabIndex = 31;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.flowLayoutPanel2);
			this.tabGeneral.Controls.Add(this.chBoxFullPathInTab);
			this.tabGeneral.Controls.Add(this.chBoxShowStartPage);
			this.tabGeneral.Controls.Add(this.grpBoxCreatingFiles);
			this.tabGeneral.Controls.Add(this.flowLayoutPanel4);
			this.tabGeneral.Location = new System.Drawing.Point(4, 5);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tabGeneral.Size = new System.Drawing.Size(389, 299);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			this.tabGeneral.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel2.AutoSize = true;
			this.flowLayoutPanel2.Controls.Add(this.chBoxAutoCheckForUpdates);
			this.flowLayoutPanel2.Controls.Add(this.nudUpdatesCheckInterval);
			this.flowLayoutPanel2.Controls.Add(this.lblUpdateDays);
			this.flowLayoutPanel2.Location = new System.Drawing.Point(6, 75);
			this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(375, 35);
			this.flowLayoutPanel2.TabIndex = 6;
			// 
			// chBoxAutoCheckForUpdates
			// 
			this.chBoxAutoCheckForUpdates.AutoSize = true;
			this.chBoxAutoCheckForUpdates.Location = new System.Drawing.Point(0, 4);
			this.chBoxAutoCheckForUpdates.Margin = new System.Windows.Forms.Padding(0, 4, 3, 3);
			this.chBoxAutoCheckForUpdates.Name = "chBoxAutoCheckForUpdates";
			this.chBoxAutoCheckForUpdates.Size = new System.Drawing.Size(206, 17);
			this.chBoxAutoCheckForUpdates.TabIndex = 0;
			this.chBoxAutoCheckForUpdates.Text = "Automatically check for updates every";
			this.chBoxAutoCheckForUpdates.UseVisualStyleBackColor = true;
			// 
			// nudUpdatesCheckInterval
			// 
			this.nudUpdatesCheckInterval.Location = new System.Drawing.Point(209, 3);
			this.nudUpdatesCheckInterval.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.nudUpdatesCheckInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudUpdatesCheckInterval.Name = "nudUpdatesCheckInterval";
			this.nudUpdatesCheckInterval.Size = new System.Drawing.Size(48, 20);
			this.nudUpdatesCheckInterval.TabIndex = 1;
			this.nudUpdatesCheckInterval.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
			// 
			// lblUpdateDays
			// 
			this.lblUpdateDays.AutoSize = true;
			this.lblUpdateDays.Location = new System.Drawing.Point(260, 5);
			this.lblUpdateDays.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
			this.lblUpdateDays.Name = "lblUpdateDays";
			this.lblUpdateDays.Size = new System.Drawing.Size(29, 13);
			this.lblUpdateDays.TabIndex = 2;
			this.lblUpdateDays.Text = "days";
			// 
			// chBoxFullPathInTab
			// 
			this.chBoxFullPathInTab.AutoSize = true;
			this.chBoxFullPathInTab.Checked = true;
			this.chBoxFullPathInTab.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBoxFullPathInTab.Location = new System.Drawing.Point(6, 29);
			this.chBoxFullPathInTab.Name = "chBoxFullPathInTab";
			this.chBoxFullPathInTab.Size = new System.Drawing.Size(190, 17);
			this.chBoxFullPathInTab.TabIndex = 5;
			this.chBoxFullPathInTab.Text = "Show full path in the document tab";
			this.chBoxFullPathInTab.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel4
			// 
			this.flowLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel4.AutoSize = true;
			this.flowLayoutPanel4.Controls.Add(this.chBoxAutoBackup);
			this.flowLayoutPanel4.Controls.Add(this.nudAutoSaveMinutes);
			this.flowLayoutPanel4.Controls.Add(this.lblMinutes);
			this.flowLayoutPanel4.Location = new System.Drawing.Point(6, 48);
			this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.flowLayoutPanel4.Name = "flowLayoutPanel4";
			this.flowLayoutPanel4.Size = new System.Drawing.Size(375, 26);
			this.flowLayoutPanel4.TabIndex = 4;
			// 
			// chBoxAutoBackup
			// 
			this.chBoxAutoBackup.AutoSize = true;
			this.chBoxAutoBackup.Checked = true;
			this.chBoxAutoBackup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBoxAutoBackup.Location = new System.Drawing.Point(0, 4);
			this.chBoxAutoBackup.Margin = new System.Windows.Forms.Padding(0, 4, 3, 3);
			this.chBoxAutoBackup.Name = "chBoxAutoBackup";
			this.chBoxAutoBackup.Size = new System.Drawing.Size(189, 17);
			this.chBoxAutoBackup.TabIndex = 0;
			this.chBoxAutoBackup.Text = "Automatically create backup every";
			this.chBoxAutoBackup.UseVisualStyleBackColor = true;
			// 
			// nudAutoSaveMinutes
			// 
			this.nudAutoSaveMinutes.Location = new System.Drawing.Point(192, 3);
			this.nudAutoSaveMinutes.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.nudAutoSaveMinutes.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.nudAutoSaveMinutes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudAutoSaveMinutes.Name = "nudAutoSaveMinutes";
			this.nudAutoSaveMinutes.Size = new System.Drawing.Size(48, 20);
			this.nudAutoSaveMinutes.TabIndex = 1;
			this.nudAutoSaveMinutes.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// lblMinutes
			// 
			this.lblMinutes.AutoSize = true;
			this.lblMinutes.Location = new System.Drawing.Point(243, 5);
			this.lblMinutes.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(43, 13);
			this.lblMinutes.TabIndex = 2;
			this.lblMinutes.Text = "minutes";
			// 
			// tabVisualEditor_General
			// 
			this.tabVisualEditor_General.Controls.Add(this.nodeSampleVisualEditor);
			this.tabVisualEditor_General.Controls.Add(this.flowLayoutPanel5);
			this.tabVisualEditor_General.Controls.Add(this.chBoxShowRoot);
			this.tabVisualEditor_General.Controls.Add(this.label1);
			this.tabVisualEditor_General.Controls.Add(this.groupBox1);
			this.tabVisualEditor_General.Controls.Add(this.rButtText);
			this.tabVisualEditor_General.Controls.Add(this.rButtBubble);
			this.tabVisualEditor_General.Controls.Add(this.lblSample);
			this.tabVisualEditor_General.Location = new System.Drawing.Point(4, 5);
			this.tabVisualEditor_General.Name = "tabVisualEditor_General";
			this.tabVisualEditor_General.Padding = new System.Windows.Forms.Padding(3);
			this.tabVisualEditor_General.Size = new System.Drawing.Size(389, 299);
			this.tabVisualEditor_General.TabIndex = 1;
			this.tabVisualEditor_General.Text = "Visual Editor";
			this.tabVisualEditor_General.UseVisualStyleBackColor = true;
			// 
			// nodeSampleVisualEditor
			// 
			this.nodeSampleVisualEditor.BackColor = System.Drawing.Color.Transparent;
			this.nodeSampleVisualEditor.Location = new System.Drawing.Point(23, 254);
			this.nodeSampleVisualEditor.Name = "nodeSampleVisualEditor";
			this.nodeSampleVisualEditor.Size = new System.Drawing.Size(75, 23);
			this.nodeSampleVisualEditor.TabIndex = 36;
			// 
			// flowLayoutPanel5
			// 
			this.flowLayoutPanel5.Controls.Add(this.lblVisualEditorBackground);
			this.flowLayoutPanel5.Controls.Add(this.visualEditorBackgroundColorPicker);
			this.flowLayoutPanel5.Location = new System.Drawing.Point(0, 30);
			this.flowLayoutPanel5.Name = "flowLayoutPanel5";
			this.flowLayoutPanel5.Size = new System.Drawing.Size(375, 35);
			this.flowLayoutPanel5.TabIndex = 35;
			// 
			// lblVisualEditorBackground
			// 
			this.lblVisualEditorBackground.AutoSize = true;
			this.lblVisualEditorBackground.Location = new System.Drawing.Point(3, 7);
			this.lblVisualEditorBackground.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
			this.lblVisualEditorBackground.Name = "lblVisualEditorBackground";
			this.lblVisualEditorBackground.Size = new System.Drawing.Size(91, 13);
			this.lblVisualEditorBackground.TabIndex = 35;
			this.lblVisualEditorBackground.Text = "Background color";
			// 
			// visualEditorBackgroundColorPicker
			// 
			this.visualEditorBackgroundColorPicker.CloseAfterColorSelect = false;
			this.visualEditorBackgroundColorPicker.Color = System.Drawing.Color.White;
			this.visualEditorBackgroundColorPicker.Location = new System.Drawing.Point(100, 3);
			this.visualEditorBackgroundColorPicker.Margin = new System.Windows.Forms.Padding(3, 3, 60, 3);
			this.visualEditorBackgroundColorPicker.Name = "visualEditorBackgroundColorPicker";
			this.visualEditorBackgroundColorPicker.Size = new System.Drawing.Size(45, 21);
			this.visualEditorBackgroundColorPicker.TabIndex = 34;
			this.visualEditorBackgroundColorPicker.Text = "comboBoxColorPicker1";
			// 
			// tabVisualEditor_Styles
			// 
			this.tabVisualEditor_Styles.Controls.Add(this.nodeSampleStyles);
			this.tabVisualEditor_Styles.Controls.Add(this.label9);
			this.tabVisualEditor_Styles.Controls.Add(this.cBoxStyles);
			this.tabVisualEditor_Styles.Controls.Add(this.lblStyle);
			this.tabVisualEditor_Styles.Controls.Add(this.groupBox3);
			this.tabVisualEditor_Styles.Controls.Add(this.groupBoxVisualFont);
			this.tabVisualEditor_Styles.Location = new System.Drawing.Point(4, 5);
			this.tabVisualEditor_Styles.Name = "tabVisualEditor_Styles";
			this.tabVisualEditor_Styles.Padding = new System.Windows.Forms.Padding(3);
			this.tabVisualEditor_Styles.Size = new System.Drawing.Size(389, 299);
			this.tabVisualEditor_Styles.TabIndex = 2;
			this.tabVisualEditor_Styles.Text = "Visual Styles";
			this.tabVisualEditor_Styles.UseVisualStyleBackColor = true;
			// 
			// nodeSampleStyles
			// 
			this.nodeSampleStyles.BackColor = System.Drawing.Color.Transparent;
			this.nodeSampleStyles.Location = new System.Drawing.Point(23, 254);
			this.nodeSampleStyles.Name = "nodeSampleStyles";
			this.nodeSampleStyles.Size = new System.Drawing.Size(75, 23);
			this.nodeSampleStyles.TabIndex = 40;
			// 
			// tabXmlEditor
			// 
			this.tabXmlEditor.Controls.Add(this.chBoxAutoInsertEndingBracket);
			this.tabXmlEditor.Controls.Add(this.chBoxUseIntellisense);
			this.tabXmlEditor.Controls.Add(this.chBoxShowLineNumbers);
			this.tabXmlEditor.Controls.Add(this.groupBox2);
			this.tabXmlEditor.Controls.Add(this.groupBox5);
			this.tabXmlEditor.Location = new System.Drawing.Point(4, 5);
			this.tabXmlEditor.Name = "tabXmlEditor";
			this.tabXmlEditor.Padding = new System.Windows.Forms.Padding(3);
			this.tabXmlEditor.Size = new System.Drawing.Size(389, 299);
			this.tabXmlEditor.TabIndex = 3;
			this.tabXmlEditor.Text = "XML Editor";
			this.tabXmlEditor.UseVisualStyleBackColor = true;
			// 
			// chBoxAutoInsertEndingBracket
			// 
			this.chBoxAutoInsertEndingBracket.AutoSize = true;
			this.chBoxAutoInsertEndingBracket.Checked = true;
			this.chBoxAutoInsertEndingBracket.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBoxAutoInsertEndingBracket.Location = new System.Drawing.Point(6, 52);
			this.chBoxAutoInsertEndingBracket.Name = "chBoxAutoInsertEndingBracket";
			this.chBoxAutoInsertEndingBracket.Size = new System.Drawing.Size(292, 17);
			this.chBoxAutoInsertEndingBracket.TabIndex = 15;
			this.chBoxAutoInsertEndingBracket.Text = "Automatically insert ending bracket when start typing \"<\"";
			this.chBoxAutoInsertEndingBracket.UseVisualStyleBackColor = true;
			// 
			// tabXmlFormatting
			// 
			this.tabXmlFormatting.Controls.Add(this.flowLayoutPanel1);
			this.tabXmlFormatting.Controls.Add(this.chBoxReformatOnSave);
			this.tabXmlFormatting.Controls.Add(this.chBoxAutoXmlFormatting);
			this.tabXmlFormatting.Location = new System.Drawing.Point(4, 5);
			this.tabXmlFormatting.Name = "tabXmlFormatting";
			this.tabXmlFormatting.Padding = new System.Windows.Forms.Padding(3);
			this.tabXmlFormatting.Size = new System.Drawing.Size(389, 299);
			this.tabXmlFormatting.TabIndex = 5;
			this.tabXmlFormatting.Text = "XML Formatting";
			this.tabXmlFormatting.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this.chBoxReplaceTabs);
			this.flowLayoutPanel1.Controls.Add(this.nudSpacesForReplace);
			this.flowLayoutPanel1.Controls.Add(this.lblSpaces);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 48);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(377, 37);
			this.flowLayoutPanel1.TabIndex = 4;
			// 
			// chBoxReplaceTabs
			// 
			this.chBoxReplaceTabs.AutoSize = true;
			this.chBoxReplaceTabs.Checked = true;
			this.chBoxReplaceTabs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBoxReplaceTabs.Location = new System.Drawing.Point(3, 4);
			this.chBoxReplaceTabs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
			this.chBoxReplaceTabs.Name = "chBoxReplaceTabs";
			this.chBoxReplaceTabs.Size = new System.Drawing.Size(111, 17);
			this.chBoxReplaceTabs.TabIndex = 0;
			this.chBoxReplaceTabs.Text = "Replace tabs with";
			this.chBoxReplaceTabs.UseVisualStyleBackColor = true;
			// 
			// nudSpacesForReplace
			// 
			this.nudSpacesForReplace.Location = new System.Drawing.Point(117, 3);
			this.nudSpacesForReplace.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.nudSpacesForReplace.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudSpacesForReplace.Name = "nudSpacesForReplace";
			this.nudSpacesForReplace.Size = new System.Drawing.Size(48, 20);
			this.nudSpacesForReplace.TabIndex = 1;
			this.nudSpacesForReplace.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// lblSpaces
			// 
			this.lblSpaces.AutoSize = true;
			this.lblSpaces.Location = new System.Drawing.Point(168, 5);
			this.lblSpaces.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
			this.lblSpaces.Name = "lblSpaces";
			this.lblSpaces.Size = new System.Drawing.Size(41, 13);
			this.lblSpaces.TabIndex = 2;
			this.lblSpaces.Text = "spaces";
			// 
			// chBoxReformatOnSave
			// 
			this.chBoxReformatOnSave.AutoSize = true;
			this.chBoxReformatOnSave.Location = new System.Drawing.Point(6, 29);
			this.chBoxReformatOnSave.Name = "chBoxReformatOnSave";
			this.chBoxReformatOnSave.Size = new System.Drawing.Size(191, 17);
			this.chBoxReformatOnSave.TabIndex = 1;
			this.chBoxReformatOnSave.Text = "Reformat whole document on save";
			this.chBoxReformatOnSave.UseVisualStyleBackColor = true;
			// 
			// chBoxAutoXmlFormatting
			// 
			this.chBoxAutoXmlFormatting.AutoSize = true;
			this.chBoxAutoXmlFormatting.Location = new System.Drawing.Point(6, 6);
			this.chBoxAutoXmlFormatting.Name = "chBoxAutoXmlFormatting";
			this.chBoxAutoXmlFormatting.Size = new System.Drawing.Size(147, 17);
			this.chBoxAutoXmlFormatting.TabIndex = 0;
			this.chBoxAutoXmlFormatting.Text = "Automatic XML formatting";
			this.chBoxAutoXmlFormatting.UseVisualStyleBackColor = true;
			// 
			// tabCreatingFiles
			// 
			this.tabCreatingFiles.Controls.Add(this.label5);
			this.tabCreatingFiles.Controls.Add(this.tableLayoutPanel1);
			this.tabCreatingFiles.Location = new System.Drawing.Point(4, 5);
			this.tabCreatingFiles.Name = "tabCreatingFiles";
			this.tabCreatingFiles.Padding = new System.Windows.Forms.Padding(3);
			this.tabCreatingFiles.Size = new System.Drawing.Size(389, 299);
			this.tabCreatingFiles.TabIndex = 4;
			this.tabCreatingFiles.Text = "Creating Files";
			this.tabCreatingFiles.UseVisualStyleBackColor = true;
			// 
			// tabFileAssociations
			// 
			this.tabFileAssociations.Controls.Add(this.lblAssociationsNote);
			this.tabFileAssociations.Controls.Add(this.chBoxAssociateAspproj);
			this.tabFileAssociations.Controls.Add(this.chBoxAssociateXml);
			this.tabFileAssociations.Controls.Add(this.chBoxAssociateConfig);
			this.tabFileAssociations.Controls.Add(this.label10);
			this.tabFileAssociations.Location = new System.Drawing.Point(4, 5);
			this.tabFileAssociations.Name = "tabFileAssociations";
			this.tabFileAssociations.Padding = new System.Windows.Forms.Padding(3);
			this.tabFileAssociations.Size = new System.Drawing.Size(389, 299);
			this.tabFileAssociations.TabIndex = 6;
			this.tabFileAssociations.Text = "File Associations";
			this.tabFileAssociations.UseVisualStyleBackColor = true;
			// 
			// lblAssociationsNote
			// 
			this.lblAssociationsNote.AutoSize = true;
			this.lblAssociationsNote.Location = new System.Drawing.Point(20, 106);
			this.lblAssociationsNote.Name = "lblAssociationsNote";
			this.lblAssociationsNote.Size = new System.Drawing.Size(291, 13);
			this.lblAssociationsNote.TabIndex = 4;
			this.lblAssociationsNote.Text = "Note: Changing file associations requires administrator rights.";
			// 
			// chBoxAssociateAspproj
			// 
			this.chBoxAssociateAspproj.AutoSize = true;
			this.chBoxAssociateAspproj.Location = new System.Drawing.Point(23, 76);
			this.chBoxAssociateAspproj.Name = "chBoxAssociateAspproj";
			this.chBoxAssociateAspproj.Size = new System.Drawing.Size(174, 17);
			this.chBoxAssociateAspproj.TabIndex = 3;
			this.chBoxAssociateAspproj.Text = "ASPhere project files (*.aspproj)";
			this.chBoxAssociateAspproj.UseVisualStyleBackColor = true;
			// 
			// chBoxAssociateXml
			// 
			this.chBoxAssociateXml.AutoSize = true;
			this.chBoxAssociateXml.Location = new System.Drawing.Point(23, 52);
			this.chBoxAssociateXml.Name = "chBoxAssociateXml";
			this.chBoxAssociateXml.Size = new System.Drawing.Size(100, 17);
			this.chBoxAssociateXml.TabIndex = 2;
			this.chBoxAssociateXml.Text = "XML files (*.xml)";
			this.chBoxAssociateXml.UseVisualStyleBackColor = true;
			// 
			// chBoxAssociateConfig
			// 
			this.chBoxAssociateConfig.AutoSize = true;
			this.chBoxAssociateConfig.Location = new System.Drawing.Point(23, 29);
			this.chBoxAssociateConfig.Name = "chBoxAssociateConfig";
			this.chBoxAssociateConfig.Size = new System.Drawing.Size(79, 17);
			this.chBoxAssociateConfig.TabIndex = 1;
			this.chBoxAssociateConfig.Text = ".config files";
			this.chBoxAssociateConfig.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(7, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(123, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "Associate ASPhere with:";
			// 
			// SettingsForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(512, 350);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.buttonsPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.buttonsPanel.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.grpBoxCreatingFiles.ResumeLayout(false);
			this.grpBoxCreatingFiles.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudVisualSpacing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVisualIndent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVisualWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVisualHeight)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.groupBoxVisualFont.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudUpdatesCheckInterval)).EndInit();
			this.flowLayoutPanel4.ResumeLayout(false);
			this.flowLayoutPanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudAutoSaveMinutes)).EndInit();
			this.tabVisualEditor_General.ResumeLayout(false);
			this.tabVisualEditor_General.PerformLayout();
			this.flowLayoutPanel5.ResumeLayout(false);
			this.flowLayoutPanel5.PerformLayout();
			this.tabVisualEditor_Styles.ResumeLayout(false);
			this.tabVisualEditor_Styles.PerformLayout();
			this.tabXmlEditor.ResumeLayout(false);
			this.tabXmlEditor.PerformLayout();
			this.tabXmlFormatting.ResumeLayout(false);
			this.tabXmlFormatting.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSpacesForReplace)).EndInit();
			this.tabCreatingFiles.ResumeLayout(false);
			this.tabCreatingFiles.PerformLayout();
			this.tabFileAssociations.ResumeLayout(false);
			this.tabFileAssociations.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
