/*
 * Maps between file extensions, FileType values and DocumentFile subclasses, and opens files into
 * the matching document type. Loading goes from extension to FileType to a new instance to Load.
 * I/O and access errors are reported in a message box and the method returns false. An XML parse
 * error instead offers to reopen the same file as plain text.
 */
using System;
using System.IO;
using ASPhere.Files.DocumentFiles;
using System.Windows.Forms;
using ASPhere.Properties;
using Org.System.Xml.Sax;

namespace ASPhere.Files.DocumentFiles
{
	public static class DocumentFileUtil
	{
		public static DocumentFile CreateDocumentFile(FileType ft)
		{
			switch (ft)
			{
				case FileType.WebConfig:
					return new ConfigDocumentFile();
				case FileType.XML:
					return new XmlDocumentFile();
				default:
					return new DocumentFile();
			}
		}

		public static FileType GetFileType(DocumentFile df)
		{
			// ConfigDocumentFile is tested first because it derives from XmlDocumentFile and would
			// otherwise be reported as XML.
			if (df as ConfigDocumentFile != null)
				return FileType.WebConfig;
			else if (df as XmlDocumentFile != null)
				return FileType.XML;

			return FileType.Text;
		}

		public static FileType GetFileType(string extension)
		{
			// Matching is case-sensitive here, and the path-based overload lowercases first; an
			// empty or unknown extension maps to Text.
			extension = extension.TrimStart('.');
			switch (extension)
			{
				case "xml":
					return FileType.XML;
				case "config":
					return FileType.WebConfig;
				default:
					return FileType.Text;
			}
		}

		/// <summary>
		/// The path's extension wins; a file without a path or extension gets its type's default
		/// extension.
		/// </summary>
		public static string GetExtension(DocumentFile file)
		{
			string ext = "";
			if (!string.IsNullOrEmpty(file.Path)) {
				ext = Path.GetExtension(file.Path);
			}

			if (string.IsNullOrEmpty(ext))
			{
				if (file is ConfigDocumentFile)
					ext = ".config";
				else if (file is XmlDocumentFile)
					ext = ".xml";
				else
					ext = ".txt";
			}

			return ext;
		}

		public static bool CreateAndLoadDocumentFile(string filePath, out DocumentFile document)
		{
			string extension = Path.GetExtension(filePath).ToLower();
			return CreateAndLoadDocumentFile(filePath, GetFileType(extension), out document);
		}

		public static bool CreateAndLoadDocumentFile(string filePath, FileType fType, out DocumentFile document)
		{
			try
			{
				// A missing file raises FileNotFoundException, which is an IOException, so it is
				// reported through the first handler.
				if (!File.Exists(filePath))
					throw new FileNotFoundException();
				document = CreateDocumentFile(fType);
				document.Load(filePath);
				return true;
			}
			catch (IOException exc)
			{
				MessageBox.Show(string.Format("{0}\n{1}", Strings.LoadingTheFileFailed, exc.Message), Strings.LoadingFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (UnauthorizedAccessException uexc)
			{
				MessageBox.Show(string.Format("{0}\n{1}", Strings.LoadingTheFileFailed, uexc.Message), Strings.LoadingFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (SaxParseException exc)
			{
				// Yes on this prompt retries the load with FileType.Text; No falls through and
				// returns false with a null document.
				if (MessageBox.Show(string.Format("{0}\n\n{1}. Line {2}, Char {3}\n\n{4}", Strings.ErrorLoadingFile, exc.Message, exc.Error.LineNumber, exc.Error.ColumnNumber, Strings.OpenInPlain), Strings.ErrorWhileLoading,
					MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
				{
					return CreateAndLoadDocumentFile(filePath, FileType.Text, out document);
				}
			}
			document = null;
			return false;
		}
	}
}
