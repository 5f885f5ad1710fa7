namespace ASPhere.FileAssociations
{
    /// <summary>
    /// File extension and program identifier to register application for OpenWith menu 
    /// and "Default Programs Editor".
    /// </summary>
    public interface IFileAssociationInfo
    {
        /// <summary>
        /// These values are read-only through this interface and are supplied by implementers for
        /// registration.
        /// </summary>
        string Extension { get; }
        string Identifier { get; }
        string Description { get; }
    }
}
