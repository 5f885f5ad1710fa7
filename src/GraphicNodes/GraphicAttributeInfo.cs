/*
 * Graphic node for one attribute, labelled with the attribute's name and keeping a reference to
 * it.
 */
using ASPhere.Xml;

namespace ASPhere.GraphicNodes {
	public class GraphicAttributeInfo : GraphicNodeInfo {
		public readonly AttributeInfo Attribute;

		public GraphicAttributeInfo(AttributeInfo info) : base(info) {
			this.Attribute = info;
			this.Text = info.Name;
		}
	}
}
