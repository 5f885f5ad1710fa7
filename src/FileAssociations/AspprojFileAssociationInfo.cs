/*
 * Supplies the fixed extension, identifier and description strings that describe the .aspproj
 * project file type to IFileAssociationInfo consumers.
 */
namespace ASPhere.FileAssociations
{
    public class AspprojFileAssociationInfo : IFileAssociationInfo
    {
        public string Extension
        {
            get { return ".aspproj"; }
        }

        public string Identifier
        {
            get { return "ASPhere.aspproj"; }
        }

        public string Description
        {
            get { return "ASPhere Project File"; }
        }
    }
}
