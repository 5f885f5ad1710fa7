/*
 * Maps between document file classes, the FileType enum and file extensions, and creates an empty
 * document object of the class matching a given type.
 */
using System;

namespace ASPhere.DocumentFiles
{
    public enum FileType 
    {
        WebConfig,
        Text,
        XML
    }

    public static class DocumentFileUtil
    {
        public static FileType GetFileType( DocumentFile df)
        {
            // Checked before XmlDocumentFile because ConfigDocumentFile derives from it and would
            // otherwise be reported as XML.
            if (df is ConfigDocumentFile)
            {
                return FileType.WebConfig;
            }
            else if (df is XmlDocumentFile)
            {
                return FileType.XML;
            }
            else
            {
                return FileType.Text;
            }
        }

        public static DocumentFile CreateDocumentFile(FileType ft)
        {
            DocumentFile doc;

            switch (ft)
            {
                case FileType.WebConfig:
                    doc = new ConfigDocumentFile();
                    break;
                case FileType.XML:
                    doc = new XmlDocumentFile();
                    break;
                case FileType.Text:
                // Any value outside the named cases also yields a plain DocumentFile.
                default:
                    doc = new DocumentFile();
                    break;
            }
            
            return doc;
        }

        public static FileType GetFileType(string extension)
        {
            // TrimStart drops every leading dot, so ".config" and "config" both give WebConfig;
            // matching is case-sensitive, so ".XML" falls through to Text.
            extension = extension.TrimStart('.');
            switch (extension)
            {
                case ("xml"):
                    {
                        return FileType.XML;
                    }
                case ("config"):
                    {
                        return FileType.WebConfig;
                    }
                default:
                    {
                        return FileType.Text;
                    }
            }
        }
    }
}
