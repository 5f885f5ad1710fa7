/*
 * Base for items drawn on a diagram. It holds the node the item stands for, its label, position,
 * size and visibility, all as plain settable values with no change notification. The node can be
 * swapped only from inside the assembly.
 */
using System.Drawing;

namespace ASPhere.GraphicNodes {
	public abstract class GraphicNodeInfo {
		private string text = string.Empty;
		private bool visible;
		private Point location;
		private Size size;
		private NodeInfo node;

		public string Text {
			get { return text; }
			set { text = value; }
		}

		public NodeInfo Node {
			get { return node; }
			internal set { node = value; }
		}

		public Point Location {
			get { return location; }
			set { location = value; }
		}

		public Size Size {
			get { return size; }
			set { size = value; }
		}

		public bool Visible {
			get { return visible; }
			set { visible = value; }
		}

		public GraphicNodeInfo(NodeInfo node)
		{
			this.node = node;
		}
	}
}
