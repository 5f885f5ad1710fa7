using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ASPhere.Changeable;
using ASPhere.Files.DocumentFiles;
using ASPhere.GraphicNodes;

namespace ASPhere.Controls
{
	/// <summary>
	/// The design view of a document: its elements drawn as nodes, one row each in tree order and
	/// indented by level, in the node styles of the settings. A click selects a node.
	/// </summary>
	public class NodesViewer : Panel
	{
		private const int MARGIN = 6;

		private XmlDocumentFile document;
		private ElementInfo selectedElement;
		private List<GraphicElementInfo> nodes = new List<GraphicElementInfo>();

		private NodeStyle normalStyle, normalSelectedStyle, rootStyle, rootSelectedStyle, notFoundStyle, notFoundSelectedStyle;
		private Size nodeSize;
		private int nodeSpacing, nodeIndent;
		private bool showRoot;

		public event EventHandler NodeSelectedChanged;

		public NodesViewer()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			ApplySettings();
		}

		public XmlDocumentFile Document
		{
			get { return document; }
			set
			{
				if (document != null)
					document.Changed -= document_Changed;
				document = value;
				if (document != null)
					document.Changed += document_Changed;
				selectedElement = null;
				Rebuild();
			}
		}

		public ElementInfo SelectedElement
		{
			get { return selectedElement; }
		}

		public void SelectNode(ElementInfo element)
		{
			selectedElement = element;
			GraphicElementInfo node = FindNode(element);
			if (node != null)
				ScrollToNode(node);
			Invalidate();
			OnNodeSelectedChanged(EventArgs.Empty);
		}

		public void DeselectNode()
		{
			selectedElement = null;
			Invalidate();
			OnNodeSelectedChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Reads the node styles, sizes and colours from the settings again.
		/// </summary>
		public void ApplySettings()
		{
			XmlSettings s = XmlSettings.Instance;
			normalStyle = (NodeStyle)s.GetObjectValue("NormalNodeStyle", typeof(NodeStyle));
			normalSelectedStyle = (NodeStyle)s.GetObjectValue("NormalSelectedNodeStyle", typeof(NodeStyle));
			rootStyle = (NodeStyle)s.GetObjectValue("RootNodeStyle", typeof(NodeStyle));
			rootSelectedStyle = (NodeStyle)s.GetObjectValue("RootSelectedNodeStyle", typeof(NodeStyle));
			notFoundStyle = (NodeStyle)s.GetObjectValue("NotFoundNodeStyle", typeof(NodeStyle));
			notFoundSelectedStyle = (NodeStyle)s.GetObjectValue("NotFoundSelectedNodeStyle", typeof(NodeStyle));
			GraphicNodeKind nodeKind = (GraphicNodeKind)s.GetObjectValue("NodeKind", typeof(GraphicNodeKind));
			foreach (NodeStyle style in new NodeStyle[] { normalStyle, normalSelectedStyle, rootStyle, rootSelectedStyle, notFoundStyle, notFoundSelectedStyle })
				style.NodeKind = nodeKind;
			nodeSize = (Size)s.GetObjectValue("NodeSize", typeof(Size));
			nodeSpacing = s.GetIntValue("NodeSpacing");
			nodeIndent = s.GetIntValue("NodeIndent");
			showRoot = s.GetBoolValue("ShowRoot");
			BackColor = (Color)s.GetObjectValue("ViusalEditorBackColor", typeof(Color));
			Rebuild();
		}

		protected virtual void OnNodeSelectedChanged(EventArgs e)
		{
			if (NodeSelectedChanged != null)
				NodeSelectedChanged(this, e);
		}

		private void document_Changed(object sender, ChangeEventArgs e)
		{
			Rebuild();
		}

		/// <summary>
		/// Lays the elements out again: one row each in tree order, indented by level.
		/// </summary>
		private void Rebuild()
		{
			nodes.Clear();
			ElementInfo root = document != null && document.OutputDocument.DocumentElement != null ? document.DocumentElementInfo : null;
			if (root != null)
			{
				if (showRoot)
					AddNode(root, 0);
				foreach (ElementInfo child in root.Children)
					AddNodes(child, showRoot ? 1 : 0);
			}
			if (selectedElement != null && FindNode(selectedElement) == null)
				selectedElement = null;

			int width = 0;
			foreach (GraphicElementInfo node in nodes)
				width = Math.Max(width, node.Location.X + node.Size.Width);
			AutoScrollMinSize = new Size(width + MARGIN, nodes.Count * (nodeSize.Height + nodeSpacing) + MARGIN);
			Invalidate();
		}

		private void AddNodes(ElementInfo element, int level)
		{
			AddNode(element, level);
			foreach (ElementInfo child in element.Children)
				AddNodes(child, level + 1);
		}

		private void AddNode(ElementInfo element, int level)
		{
			GraphicElementInfo node = new GraphicElementInfo(element);
			node.WrongVersion = !Utils.Utils.CheckVersion(ReferenceDocumentManager.Instance.AspVersion, element.Version);
			int width = Math.Max(nodeSize.Width, TextRenderer.MeasureText(element.Name, normalStyle.Font).Width + 12);
			node.Location = new Point(MARGIN + level * nodeIndent, MARGIN + nodes.Count * (nodeSize.Height + nodeSpacing));
			node.Size = new Size(width, nodeSize.Height);
			node.Visible = true;
			nodes.Add(node);
		}

		private GraphicElementInfo FindNode(ElementInfo element)
		{
			return nodes.Find(n => n.Element == element);
		}

		private void ScrollToNode(GraphicElementInfo node)
		{
			Rectangle view = new Rectangle(-AutoScrollPosition.X, -AutoScrollPosition.Y, ClientSize.Width, ClientSize.Height);
			Rectangle rect = new Rectangle(node.Location, node.Size);
			if (!view.Contains(rect))
				AutoScrollPosition = new Point(Math.Max(rect.X - MARGIN, 0), Math.Max(rect.Y - MARGIN, 0));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			foreach (GraphicElementInfo node in nodes)
			{
				bool selected = node.Element == selectedElement;
				bool root = node.Element.Parent == null;
				NodeStyle style = node.WrongVersion ? (selected ? notFoundSelectedStyle : notFoundStyle)
					: root ? (selected ? rootSelectedStyle : rootStyle)
					: (selected ? normalSelectedStyle : normalStyle);
				NodesUtility.DrawNode(e.Graphics, new Rectangle(node.Location, node.Size), node.Element, Point.Empty, style);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			Point p = new Point(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y);
			GraphicElementInfo hit = nodes.Find(n => new Rectangle(n.Location, n.Size).Contains(p));
			if (hit != null)
				SelectNode(hit.Element);
		}
	}
}
