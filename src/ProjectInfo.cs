/*
 * Keeps a project's name, target version and list of member files, and saves or loads them as an
 * XML file with one file element per entry. Opening a member creates a DocumentFile of the class
 * for its type, cached in openedFiles and returned again for the same path until closed or
 * removed. AddFile saves the project file at once, while the removal and close methods change only
 * the in-memory lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using ASPhere.DocumentFiles;
using System.Windows.Forms;

namespace ASPhere
{
    public class ProjectInfo
    {
        #region Constants

        const string BASE_PROJECT_XML = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + 
                                        "<project />";

        #endregion

        #region Private members

        private string projectPath;
        private string projectName;
        private string version;

        /// <summary>
        /// Project membership, in the order Save writes it.
        /// </summary>
        List<ProjectFile> documents = new List<ProjectFile>();
        List<DocumentFile> openedFiles = new List<DocumentFile>();      //all open files in project

        #endregion

        #region Public properties

        public string Path
        {
            get { return projectPath; }
            set { projectPath = value; }
        }

        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        public string TargetVersion
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Both properties return new arrays, so callers cannot change the internal lists through
        /// them.
        /// </summary>
        public ProjectFile[] Documents
        {
            get { return documents.ToArray(); }
        }

        public DocumentFile[] OpenedFiles
        {
            get { return openedFiles.ToArray(); }
        }
        #endregion
        public ProjectInfo(string name, string path)
        {
            projectPath = path;
            projectName = name;
        }

        /// <summary>
        /// Leaves path and name unset; Load fills them from a project file.
        /// </summary>
        public ProjectInfo()
        {
        }

        public ProjectFile AddFile(ProjectFile pf)
        {
            bool found = false;
            ProjectFile newFile = null;
            // Paths compare case-insensitively, so re-adding a file with different casing returns
            // the existing entry; its alias is replaced only when the new one is non-empty.
            foreach (ProjectFile d in documents)
            {
                if (d.Path.ToLower() == pf.Path.ToLower())
                {
                    if (pf.Alias.Length > 0)
                    {
                        d.Alias = pf.Alias;
                    }
                    found = true;
                    newFile = d;
                    break;
                }
            }
            if (!found)
            {
                documents.Add(pf);
                newFile = pf;
            }
            // Every add rewrites the whole project file at Path, even when the file was already
            // listed.
            this.Save();

            return newFile;
        }

        public ProjectFile AddFile(DocumentFile df)
        {
            // The type comes from the DocumentFile's class, not its extension.
            FileType ft = DocumentFileUtil.GetFileType(df);
            ProjectFile newFile = new ProjectFile(df.Path, ft);
            newFile.Alias = df.Alias;
            return AddFile(newFile);
        }

        public void RemoveFile(ProjectFile pf)
        {
            documents.Remove(pf);

            // Closes the first open document whose path matches exactly; the break matters because
            // removing from the list inside foreach would make the next iteration throw.
            foreach (DocumentFile openDf in openedFiles)
            {
                if (openDf.Path == pf.Path)
                {
                    openedFiles.Remove(openDf);
                    break;
                }
            }
        }

        public void RemoveFile(DocumentFile df)
        {
            if (openedFiles.Contains(df))
            {
                openedFiles.Remove(df);
            }
            foreach (ProjectFile pf in documents)
            {
                if (pf.Path == df.Path)
                {
                    documents.Remove(pf);
                    break;
                }
            }
        }

        public void Save()
        {
            // Built fresh from BASE_PROJECT_XML each time, so the saved file holds only the
            // current name, version and entries.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(BASE_PROJECT_XML);
            doc.DocumentElement.SetAttribute("name", projectName);
            doc.DocumentElement.SetAttribute("targetVersion", version);

            XmlElement el;
            foreach (ProjectFile d in documents)
            {
                el = doc.CreateElement("file");
                el.SetAttribute("path", d.Path);
                el.SetAttribute("alias", d.Alias);
                el.SetAttribute("fileType", d.FileType.ToString());
                
                // Written in list order, which Load appends in turn.
                doc.DocumentElement.AppendChild(el);
            }

            doc.Save(projectPath);
        }

        public void Load(string location)
        {
            this.projectPath = location;

            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources such as DTDs referenced by the file are not
            // fetched.
            doc.XmlResolver = null;
            doc.Load(this.projectPath);
            version = doc.DocumentElement.GetAttribute("targetVersion");
            projectName = doc.DocumentElement.GetAttribute("name");

            // Path and version are already assigned when this throws.
            if (projectName == String.Empty)
            {
                throw new Exception("Missing project name");
            }
            
            XmlElement el;
            FileType ft;
            string path;
            string alias;
            string sFileType;
            ProjectFile pf;
            // Entries are appended to the existing list; child nodes with other names are skipped.
            foreach (XmlNode nd in doc.DocumentElement.ChildNodes)
                if (nd.Name == "file")
                {
                    el = (XmlElement)nd;
                    path = el.GetAttribute("path");
                    alias = el.GetAttribute("alias");
                    if (el.HasAttribute("fileType"))
                    {
                        sFileType = el.GetAttribute("fileType");
                        // Enum.Parse is case-sensitive here and throws for a name that is not a
                        // FileType member.
                        ft = (FileType)(Enum.Parse(typeof(FileType), sFileType));
                    }
                    else
                    {
                        // Entries without fileType fall back to the path suffix, checked without a
                        // dot: "web.config" gives WebConfig, "data.xml" gives XML, anything else
                        // Text.
                        if (path.EndsWith("config", StringComparison.OrdinalIgnoreCase))
                        {
                            ft = FileType.WebConfig;
                        }
                        else if (path.EndsWith("xml", StringComparison.OrdinalIgnoreCase))
                        {
                            ft = FileType.XML;
                        }
                        else
                        {
                            ft = FileType.Text;
                        }
                    }
                    pf = new ProjectFile(path, ft);
                    pf.Alias = alias;

                    this.documents.Add(pf);
                }
        }

        public DocumentFile OpenFile(ProjectFile pf)
        {
            //file is already open
            foreach (DocumentFile df in openedFiles)
            {
                // Paths compare exactly here, unlike AddFile, so different casing opens a second
                // document.
                if (df.Path == pf.Path)
                {
                    return df;
                }
            }

            // Project and Alias are set before Load, and the document is cached only after Load
            // returns, so a failed load leaves nothing in openedFiles.
            DocumentFile doc = DocumentFileUtil.CreateDocumentFile(pf.FileType);
            doc.Project = this;
            doc.Alias = pf.Alias;
            doc.Load(pf.Path);

            openedFiles.Add(doc);

            return doc;
        }

        public void CloseFile(ProjectFile pf)
        {
            // Only the first document with an exactly matching path is dropped; nothing is saved.
            foreach (DocumentFile df in openedFiles)
            {
                if (df.Path == pf.Path)
                {
                    openedFiles.Remove(df);
                    break;
                }
            }
        }

        public void CloseFile(DocumentFile df)
        {
            // A document not in the list is ignored.
            if (openedFiles.Contains(df))
            {
                openedFiles.Remove(df);
            }
        }
    }
}
