/*
 * Supplies the fixed extension, identifier and description strings for .xml files through the
 * IFileAssociationInfo members.
 */
namespace ASPhere.FileAssociations
{
	public class XmlFileAssociationInfo : IFileAssociationInfo
	{
		#region IFileAssociationInfo Members

		public string Extension
		{
			get { return ".xml"; }
		}

		public string Identifier
		{
			get { return "xmlfile"; }
		}

		public string Description
		{
			get { return "XML Document"; }
		}

		#endregion
	}
}
