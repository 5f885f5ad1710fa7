/*
 * Supplies the fixed extension, identifier and description strings for .config files through the
 * IFileAssociationInfo members.
 */
namespace ASPhere.FileAssociations
{
	public class ConfigFileAssociationInfo : IFileAssociationInfo
	{
		#region IFileAssociationInfo Members

		public string Extension
		{
			get { return ".config"; }
		}

		public string Identifier
		{
			get { return "configfile"; }
		}

		public string Description
		{
			get { return "XML Configuration File"; }
		}

		#endregion
	}
}
