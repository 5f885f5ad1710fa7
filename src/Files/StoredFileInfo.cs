using System;

namespace ASPhere.Files
{
    [Serializable]
    /// <summary>
    /// File information. It only holds the path and the alias of the file.
    /// </summary>
    public class StoredFileInfo
    {
        public readonly string Path;
        public readonly string AdditionalInfo;

        public StoredFileInfo(string path, string additionalInfo)
        {
            this.Path = path;
            this.AdditionalInfo = additionalInfo;
        }
        public StoredFileInfo(DocumentFiles.DocumentFile file) : this(file.Path, file.Alias) {}

        public override string ToString()
        {
            return string.Format("{0}, {1}", Path, AdditionalInfo);
        }
        public override bool Equals(object obj)
        {
            if (obj != null && obj is StoredFileInfo)
            {
                StoredFileInfo fileInfo = (StoredFileInfo)obj;
                // When both paths are null or empty, only AdditionalInfo decides equality. A null
                // AdditionalInfo on either side matches any other pathless entry.
                if (string.IsNullOrEmpty(fileInfo.Path) && string.IsNullOrEmpty(this.Path))
                    return this.AdditionalInfo == null || fileInfo.AdditionalInfo == null || this.AdditionalInfo.Equals(fileInfo.AdditionalInfo);
                // With a path present, AdditionalInfo is ignored and paths compare
                // case-insensitively, so "C:\a.xml" equals "c:\A.XML".
                return string.Equals(fileInfo.Path, this.Path, StringComparison.InvariantCultureIgnoreCase);
            }
            // Null or a different type falls back to reference equality, which is false here.
            return base.Equals(obj);
        }
        /// <summary>
        /// Equal entries hash alike: by path as Equals compares it, and pathless entries all alike.
        /// </summary>
        public override int GetHashCode()
        {
            return string.IsNullOrEmpty(Path) ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(Path);
        }
    }

}
