using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using ASPhere.Files;
using ASPhere.Files.DocumentFiles;

namespace ASPhere.Files
{
    /// <summary>
    /// Represents an asp.net project file
    /// </summary>
    public class ProjectFile
    {
        /// <summary>
        /// The xml document for an empty project file
        /// </summary>
        private const string BASE_PROJECT_XML = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<project />";

        /// <summary>
        /// the path of the project file
        /// </summary>
        private string projectPath;

        /// <summary>
        /// the project's name
        /// </summary>
        private string projectName;

        /// <summary>
        /// Gets or sets the path of the project.
        /// </summary>
        /// <value>The path.</value>
        public string Path
        {
            get { return projectPath; }
            set { projectPath = value; }
        }

        /// <summary>
        /// Gets or sets the name of the project.
        /// </summary>
        /// <value>The name of the project.</value>
        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        /// <summary>
        /// the version of .net to target
        /// </summary>
        private string version;

        /// <summary>
        /// Gets or sets the project's target version.
        /// </summary>
        /// <value>The target version.</value>
        public string TargetVersion
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// list of documents in this project
        /// </summary>
        private List<ProjectFileInfo> documents = new List<ProjectFileInfo>();

        /// <summary>
        /// Gets the documents in this project. Not all documents are opened and these are represented by ProjectFileInfo
        /// </summary>
        /// <value>The documents.</value>
        public ProjectFileInfo[] Documents
        {
            // Returns a copy; changing the array does not change the project. Use AddFile and
            // RemoveFile.
            get { return documents.ToArray(); }
        }

        /// <summary>
        /// the opened files IDE editor
        /// </summary>
        private List<DocumentFiles.DocumentFile> openedFiles = new List<ASPhere.Files.DocumentFiles.DocumentFile>();

        /// <summary>
        /// Gets the opened files in the editor.
        /// </summary>
        /// <value>The opened files.</value>
        public DocumentFiles.DocumentFile[] OpenedFiles
        {
            get { return openedFiles.ToArray(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectFile"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="path">The path.</param>
        public ProjectFile(string name, string path)
        {
            this.projectPath = path;
            this.projectName = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectFile"/> class.
        /// </summary>
        public ProjectFile()
        { }

        /// <summary>
        /// Adds the file to the project.
        /// </summary>
        /// <param name="pf">The pf.</param>
        /// <returns availability="fail">NULL</returns>
        public ProjectFileInfo AddFile(ProjectFileInfo pf)
        {
            // Paths are compared case-insensitively, so "A.xml" and "a.xml" are one entry. On a
            // match the stored entry is kept and the argument is dropped; callers should use the
            // return value.
            bool found = false;
            ProjectFileInfo updatedFile = null;
            foreach (ProjectFileInfo p in documents)
            {
                if (p.Path.ToLower() == pf.Path.ToLower())
                {
                    // An empty alias never clears the stored one.
                    if (pf.Alias.Length > 0)
                    {
                        p.Alias = pf.Alias;
                    }

                    found = true;
                    updatedFile = p;
                    break;
                }
            }

            if (!found)
            {
                this.documents.Add(pf);
                updatedFile = pf;
            }

            // Saves on every call, so Path must be set first.
            Save();

            return updatedFile;
        }

        /// <summary>
        /// Adds the file to the project.
        /// </summary>
        /// <param name="df">The df.</param>
        /// <returns availability="fail">NULL</returns>
        public ProjectFileInfo AddFile(DocumentFile df)
        {
            DocumentFiles.FileType ft = DocumentFileUtil.GetFileType(df);
            ProjectFileInfo pf = new ProjectFileInfo(df.Path, ft);
            pf.Alias = df.Alias;

            return AddFile(pf);
        }

        /// <summary>
        /// Removes the file from the project.
        /// </summary>
        /// <param name="pf">Project file info.</param>
        public void RemoveFile(ProjectFileInfo pf)
        {
            // List.Remove relies on ProjectFileInfo's equality. Neither RemoveFile overload saves
            // the project.
            documents.Remove(pf);

            foreach (DocumentFile df in openedFiles)
            {
                // Unlike AddFile, paths here are compared case-sensitively.
                if (df.Path == pf.Path)
                {
                    // Breaking right after Remove is required; going on with the foreach after
                    // changing the list throws InvalidOperationException.
                    openedFiles.Remove(df);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the file from the project.
        /// </summary>
        /// <param name="df">Document file.</param>
        public void RemoveFile(DocumentFile df)
        {
            if (openedFiles.Contains(df))
            {
                openedFiles.Remove(df);
            }

            foreach (ProjectFileInfo pf in documents)
            {
                if (pf.Path == df.Path)
                {
                    documents.Remove(pf);
                    break;
                }
            }
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            // The document is rebuilt from the base XML every time and overwrites the file at
            // projectPath.
            XmlDocument projDoc = new XmlDocument();
            projDoc.LoadXml(BASE_PROJECT_XML);

            projDoc.DocumentElement.SetAttribute("name", projectName);
            projDoc.DocumentElement.SetAttribute("targetVersion", version);

            foreach (ProjectFileInfo p in this.documents)
            {
                XmlElement fileNode = projDoc.CreateElement("file");
                fileNode.SetAttribute("path", p.Path);
                fileNode.SetAttribute("alias", p.Alias);
                fileNode.SetAttribute("fileType", p.FileType.ToString());

                // Written in list order, which Load reads back in document order.
                projDoc.DocumentElement.AppendChild(fileNode);
            }

            projDoc.Save(projectPath);
        }

        /// <summary>
        /// Loads the project file from the specified location.
        /// </summary>
        /// <param name="location">The location.</param>
        public void Load(string location)
        {
            projectPath = location;
            
            XmlDocument projDoc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched.
            projDoc.XmlResolver = null;
            projDoc.Load(projectPath);

            version = projDoc.DocumentElement.GetAttribute("targetVersion");
            projectName = projDoc.DocumentElement.GetAttribute("name");
            // GetAttribute returns an empty string for a missing attribute, so a missing or empty
            // name is rejected. Path and version are already set to the new values when this
            // throws.
            if (projectName == string.Empty) { throw new Exception("Missing project name"); }

            XmlElement fileElement;
            DocumentFiles.FileType type;
            string path, alias, typeAttr;
            // Entries are appended to the existing list; other child elements are ignored.
            foreach (XmlNode n in projDoc.DocumentElement.ChildNodes)
            {
                if (n.Name == "file") // this will be the only element for now but later there may be more
                {
                    fileElement = (XmlElement)n;
                    path = fileElement.GetAttribute("path");
                    alias = fileElement.GetAttribute("alias");

                    if (fileElement.HasAttribute("fileType"))
                    {
                        typeAttr = fileElement.GetAttribute("fileType");
                        // Enum.Parse is case-sensitive here and throws ArgumentException for an
                        // unknown name.
                        type = (FileType)Enum.Parse(typeof(FileType), typeAttr);

                    }
                    else
                    {
                        // Files without a fileType attribute are typed by suffix, with no dot
                        // required: "web.config" and "siteconfig" both become WebConfig,
                        // "data.xml" becomes XML, anything else Text.
                        if (path.EndsWith("config", StringComparison.OrdinalIgnoreCase))
                        {
                            type = FileType.WebConfig;
                        }
                        else if (path.EndsWith("xml", StringComparison.OrdinalIgnoreCase))
                        {
                            type = FileType.XML;
                        }
                        else
                        {
                            type = FileType.Text;
                        }
                    }

                    ProjectFileInfo pf = new ProjectFileInfo(path, type);
                    pf.Alias = alias;

                    documents.Add(pf);
                }
            }
        }

        /// <summary>
        /// Opens the project file given the project file info.
        /// </summary>
        /// <param name="pf">Project file info.</param>
        /// <returns availability="fail">NULL</returns>
        public DocumentFile OpenFile(ProjectFileInfo pf)
        {
            // search to see if it's opened already
            DocumentFile dfNew = null;
            // An already open file is found by exact path and returned, so one path gets one
            // DocumentFile.
            foreach (DocumentFile df in openedFiles)
            {
                if (df.Path == pf.Path)
                {
                    return df;
                }
            }

            // On failure nothing is added and null is returned.
            if (DocumentFileUtil.CreateAndLoadDocumentFile(pf.Path, pf.FileType, out dfNew))
            {
                dfNew.Project = this;
                dfNew.Alias = pf.Alias;

                openedFiles.Add(dfNew);

                return dfNew;
            }
            else { return null; }
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        /// <param name="pf">Project file info.</param>
        public void CloseFile(ProjectFileInfo pf)
        {
            foreach (DocumentFile df in openedFiles)
            {
                if (df.Path == pf.Path)
                {
                    // Break after Remove for the same reason as in RemoveFile.
                    openedFiles.Remove(df);
                    break;
                }
            }
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        /// <param name="df">Document File.</param>
        public void CloseFile(DocumentFile df)
        {
            if (openedFiles.Contains(df))
            {
                openedFiles.Remove(df);
            }
        }
    }
}
