/*
 * Holds a file's path, alias and type; nothing is checked when the path is set, and FileExists is
 * false for an empty path and otherwise checks the disk on each read.
 */
using System.IO;
using ASPhere.Files.DocumentFiles;

namespace ASPhere.Files
{
    public class ProjectFileInfo
    {
		private string path = "";
		private string alias = "";
		private FileType fileType;

        public ProjectFileInfo(string path, FileType type)
		{
            this.path = path;
            fileType = type;
		}

        public string Path
		{
			get {return path;}
			set {path = value;}
		}

		public FileType FileType
		{
            get { return fileType; }
			set {fileType = value;}
		}

		public string Alias
		{
			get {return alias;}
			set {alias = value;}
		}

		public bool FileExists
		{
			get	
			{
				return path.Length > 0 && System.IO.File.Exists(path);
			}
		}
    }
}
