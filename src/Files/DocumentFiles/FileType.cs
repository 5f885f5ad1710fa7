using System;

namespace ASPhere.Files.DocumentFiles
{
    /// <summary>
    /// Type of File loads/saves. Based on this option, there are <see cref="IDocumentFile"/> variables
    /// for each file type.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Exact is not important, but lets say that file is in XML format (to validate against
        /// schema). <see cref="XmlDocumentFile">Variable</see> of loaded <see cref="Uri"/>
        /// instance is created.
        /// </summary>
        WebConfig,

        /// <summary>
        /// <see cref="TextDocumentFile">Variable</see> of loaded <see cref="Uri"/> instance is created.
        /// </summary>
        Text,

        /// <summary>
        /// <see cref="XmlDocumentFile">Variable</see> of loaded <see cref="Uri"/> instance is created.
        /// </summary>
        XML,
    }
}
