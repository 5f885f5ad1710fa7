/*
 * Node info carrying a settable string value for a DTD declaration.
 */
using ASPhere.Xml;

namespace ASPhere
{
	public class DtdInfo : NodeInfo
	{
		private string value;
		public string Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public DtdInfo(XmlDtdDeclaration dtdNode)
		{
		}
	}
}
