/*
 * Keeps one text document in memory, reads it from disk and writes it back, and watches the file
 * on disk for writes from elsewhere. Setting Path points a FileSystemWatcher at the file.
 * Later-dated writes it reports, other than the program's own, set FileSystemReportsChange. Save
 * and MarkOwnWrite record the program's own write time so the watcher handler can tell those
 * writes apart. Setting Text marks the document unsaved and raises Changed. Load and Save raise
 * their own events, and Dispose detaches and releases the watcher.
 */
namespace ASPhere.Files.DocumentFiles
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Text;
    using ASPhere.Changeable;

    public class DocumentFile : IChangeable, IDisposable
    {
        #region Dispose

        public void Dispose()
        {
            if (fsw != null)
            {
                fsw.Changed -= new FileSystemEventHandler(fsw_Changed);
                fsw.Dispose();
            }
        }
        #endregion

        #region Private Properties
        private string alias = String.Empty;
        private string filePath = string.Empty;
        private string text = String.Empty;
        private bool isSaved = true;

        /// <summary>
        /// Each instance gets its own watcher, but it raises no events until Path is given a
        /// non-empty value.
        /// </summary>
        private FileSystemWatcher fsw = new FileSystemWatcher();
        /// <summary>
        /// Writes stamped at or before this time are not treated as outside changes. It starts at
        /// MinValue, so the first write the watcher reports counts unless Save or MarkOwnWrite has
        /// moved it.
        /// </summary>
        private DateTime fileLastModified = DateTime.MinValue;
        #endregion

        #region Constructors
        public DocumentFile()
        {
            fsw.NotifyFilter = NotifyFilters.LastWrite;
            fsw.Changed += new FileSystemEventHandler(fsw_Changed);
        }

        public DocumentFile(string path, string alias)
            : this()
        {
            Path = path;
            Alias = alias;
        }
        #endregion

        #region Public Properties
        public string Alias
        {
            get { return alias; }
            set
            {
                alias = value;
            }
        }

        public string Path
        {
            get
            {
                return filePath;
            }
            set
            {
                // DocumentPathChanged fires only on a real change, but the watcher below is
                // re-aimed even when the same path is assigned again.
                if (filePath != value)
                {
                    filePath = value;
                    OnDocumentPathChanged(EventArgs.Empty);
                }
                if (!String.IsNullOrEmpty(value))
                {
                    // For example, "C:\docs\a.aspx" gives the directory "C:\docs" and the filter
                    // "a.aspx", so only that one file is watched.
                    fsw.Path = System.IO.Path.GetDirectoryName(value);
                    fsw.Filter = System.IO.Path.GetFileName(value);
                    fsw.EnableRaisingEvents = true;
                    
                }
                else
                    fsw.EnableRaisingEvents = false;
                
            }
        }

        public bool IsSaved
        {
            get { return isSaved; }
            set { isSaved = value; }
        }

        #region IChangeable Members

        public virtual string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                isSaved = false;
                OnChanged( new ChangeEventArgs() );
            }
        }

        /// <summary>
        /// The base returns an empty string; because it is virtual, derived types can supply their
        /// own.
        /// </summary>
        public virtual string OriginalText 
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

        protected bool saving= false; 

        private bool fileSystemReportsChange;

        public bool FileSystemReportsChange
        {
            get { return fileSystemReportsChange; }
            set { fileSystemReportsChange = value; }
        }
        private ProjectFile project;

        public ProjectFile Project
        {
            get { return project; }
            set { project = value; }
        }
        #endregion

        #region Public Methods

        public virtual  void Load(string file)
        {
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(file, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read);

                StreamReader sr = new StreamReader(fileStream, Encoding.UTF8);
                // This writes the field and bypasses the Text setter, so Changed is raised once,
                // explicitly, below.
                text = sr.ReadToEnd();
                sr.Close();
                // Path is set only after a successful read, so the watcher follows the loaded
                // file. DocumentPathChanged fires before Changed and DocumentLoaded.
                this.Path = file;

                OnChanged(new ChangeEventArgs());
                OnDocumentLoaded(EventArgs.Empty);

                // This must come after OnChanged, which sets IsSaved to false; otherwise a freshly
                // loaded document would show as unsaved.
                this.IsSaved = true;

            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        public virtual void Save(string file, bool userAction, bool backup)
        {
            FileStream fileStream = null;

            try
            {
                // While this is set, a write that the watcher handler sees is treated as the
                // program's own rather than an outside change.
                saving = true;
                // Handlers can replace TextToSave, and that result is what gets written.
                DocumentFileSavingEventArgs e = new DocumentFileSavingEventArgs(Text);

                OnDocumentFileSaving(e);

                // This goes through the Text setter, so the document is marked unsaved and Changed
                // is raised even when a handler left the text as it was. A backup leaves both alone.
                if (!backup)
                    Text = e.TextToSave;

                // FileMode.Create truncates an existing file. A backup also receives the
                // handler-modified text, without the document changing.
                fileStream = new FileStream(file,  System.IO.FileMode.Create, FileAccess.Write, FileShare.Write);
                StreamWriter sw = new StreamWriter(fileStream);
                sw.Write(e.TextToSave);
                sw.Close();
                if (!backup)
                {
                    // Saving under a new name moves the watcher to that file. The write time is
                    // recorded next, and the outside-change flag is cleared, because the disk now
                    // matches the text.
                    this.Path = file;
                    MarkOwnWrite(file);
                    this.FileSystemReportsChange = false;
                    // This undoes the unsaved mark that the Text assignment above set.
                    IsSaved = true;
                    OnDocumentFileSaved(EventArgs.Empty);
                }
            }
            finally
            {
                // The flag is reset even when the write throws, so later outside changes are not
                // mistaken for the program's own.
                saving = false;
                if (fileStream != null)
                    fileStream.Close();
            }

        }
        #endregion

        #region Events

        #region IChangeable Members

        public event EventHandler<ChangeEventArgs> Changed;

        #endregion

        public event EventHandler DocumentLoaded;

        public event EventHandler DocumentPathChanged;

        public event EventHandler<DocumentFileSavingEventArgs> DocumentFileSaving;

        public event EventHandler DocumentFileSaved;
        #endregion

        #region Protected methods
        protected virtual void OnChanged(ChangeEventArgs e)
        {
            // The document is marked unsaved before handlers run, so they already see IsSaved as
            // false; an override that skips the base call loses this.
            IsSaved = false;
            if (Changed != null)
                Changed(this, e);
        }

        protected virtual void OnDocumentLoaded(EventArgs e)
        {
            if (DocumentLoaded != null)
            {
                DocumentLoaded(this, e);
            }
        }

        protected virtual void OnDocumentPathChanged(EventArgs e)
        {
            if (DocumentPathChanged != null)
            {
                DocumentPathChanged(this, e);
            }
        }

        protected virtual void OnDocumentFileSaving(DocumentFileSavingEventArgs e)
        {
            if (DocumentFileSaving != null)
            {
                DocumentFileSaving(this, e);
            }
        }

        protected virtual void OnDocumentFileSaved(EventArgs e)
        {
            if (DocumentFileSaved != null)
            {
                DocumentFileSaved(this, e);
            }
        }
        #endregion

        /// <summary>
        /// The watcher may report the program's own write after Save has ended, on its own thread
        /// (as Mono's does), so writes up to this one's time are not outside changes.
        /// </summary>
        protected void MarkOwnWrite(string file)
        {
            fileLastModified = File.GetLastWriteTime(file);
        }

        #region Privat Methods

        private void fsw_Changed(object sender, FileSystemEventArgs e)
        {
            if (e.ChangeType != WatcherChangeTypes.Changed)
            {
                return;
            }
            FileInfo fi = new FileInfo(e.FullPath);

            // Only writes newer than the recorded threshold count.
            if (fi.LastWriteTime > fileLastModified)
            {
                // The threshold moves one second past this write, so repeat events for the same
                // write, and any write in that second, are ignored. For example, a write at
                // 10:00:00.2 sets it to 10:00:01.2.
                fileLastModified = fi.LastWriteTime.AddSeconds(1);

                if( !saving )
                    fileSystemReportsChange = true;

                // The saving flag is cleared here as well, since the watcher may report the
                // program's own write after Save has returned.
                saving = false ;
            }
        }

        #endregion
    }
}
