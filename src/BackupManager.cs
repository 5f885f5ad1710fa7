/*
 * Keeps timed backup copies of open documents in the temp folder and records each copy, paired
 * with the document's path or alias, in the "OpenedFiles" setting. Documents enter through
 * AddWatchedFile with a timestamp. On each tick of a Windows Forms timer, every document whose
 * interval has run out is saved to its own temp file, and the timer is then re-armed for the next
 * document due. When a document raises DocumentFileSaved, its record and temp copy are dropped.
 * The three collections are kept in step, and storedFiles is written back to the settings after
 * every change to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ASPhere.Files;
using ASPhere.Files.DocumentFiles;
using System.Windows.Forms;

namespace ASPhere {
    public class BackupManager : IDisposable {
        /// <summary>
        /// The single instance, created on first use of Instance and cleared again by Uninitialize.
        /// </summary>
        private static BackupManager instance;

        /// <summary>
        /// The Time interval for backup in minutes.
        /// </summary>
        private int interval = 5;
        /// <summary>
        /// Indicates whether the backup feature is turned on or off.
        /// </summary>
        private bool enabled = true;
        /// <summary>
        /// List holding all files to check, the value indicates when the file 
        /// was changed the last time.
        /// </summary>
        private Dictionary<DocumentFile, DateTime> watchedFiles = new Dictionary<DocumentFile, DateTime>();
        /// <summary>
        /// List of all temporary backup files.
        /// </summary>
        private Dictionary<DocumentFile, string> temporaryFiles = new Dictionary<DocumentFile, string>();

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and never overlaps itself. Its
        /// Interval is reset at the end of every tick.
        /// </summary>
        private Timer timer = new Timer();

        /// <summary>
        /// Pairs of temp backup path and original path or alias. It is loaded from the settings in
        /// the constructor, so it can still hold entries from earlier runs.
        /// </summary>
        private StoredFileInfoCollection storedFiles;

        /// <summary>
        /// One delegate instance is kept so that the -= in RemoveWatchedFile and
        /// RemoveAllWatchedFiles detaches exactly the handler that AddWatchedFile attached.
        /// </summary>
        private EventHandler fileSaved;

        public static BackupManager Instance
        {
            get
            {
                // The lock makes a first access from two threads build a single manager.
                lock (typeof(BackupManager)) 
                {
                    if (instance == null) {
                        instance = new BackupManager();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Disposes the timer and drops the instance, so the next Instance call builds a fresh
        /// manager that reads the settings again.
        /// </summary>
        public static void Uninitialize()
        {
            instance.Dispose();
            instance = null;
        }

        /// <summary>
        /// Returns or sets the interval for saving the files in minutes.
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set
            {
                interval = value;
                // Converts minutes to timer milliseconds: for example, 5 becomes 300000.
                timer.Interval = interval * 60 * 1000;
            }
        }

        /// <summary>
        /// Returns or sets whether the backup feature is suspended or not.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            // This is checked on each tick, so turning it off skips backups without stopping the
            // timer; turning it on starts the timer when files are watched.
            set
            {
                enabled = value;
                if (enabled && watchedFiles.Count > 0)
                    timer.Enabled = true;
            }
        }

        public StoredFileInfoCollection StoredFiles
        {
            get { return storedFiles; }
        }

        /// <summary>
        /// Reads the switch, interval and stored list from the settings. The timer stays off until
        /// AddWatchedFile registers a document.
        /// </summary>
        private BackupManager()
        {
            fileSaved = new EventHandler(file_DocumentFileSaved);
            enabled = XmlSettings.Instance.GetBoolValue("AutoSaving");
            interval = XmlSettings.Instance.GetIntValue("AutoSavingInterval");
            timer.Interval = interval * 60 * 1000;
            timer.Enabled = false;
            timer.Tick += new EventHandler(timer_Tick);
            storedFiles = XmlSettings.Instance.GetObjectValue("OpenedFiles", typeof(StoredFileInfoCollection)) as StoredFileInfoCollection;
        }

        #region IDisposable Members

        public void Dispose()
        {
            timer.Dispose();
        }

        #endregion

        /// <summary>
        /// Save all documents being watched, that are in a specific timeframe before the saving interval is reached.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.enabled){ return;}

            // Tracks the earliest timestamp left after this pass. Files saved now count as
            // DateTime.Now.
            DateTime oldestFile = DateTime.MaxValue;
            // Updates are collected here and applied after the loop, because writing to
            // watchedFiles while enumerating it throws.
            Dictionary<DocumentFile, DateTime> changedFiles = new Dictionary<DocumentFile, DateTime>();
            foreach (KeyValuePair<DocumentFile, DateTime> f in watchedFiles) {
                DateTime lastChangeTime = f.Value;
                DateTime saveTime = lastChangeTime.AddMinutes(interval);
                // A file is due once its timestamp plus the interval, less 2 seconds of slack, is
                // in the past. For example, with a 5-minute interval and a stamp of 10:00:00, a
                // tick at 10:04:59 saves it.
                if (saveTime.AddSeconds(-2) < DateTime.Now) {
                    //save file
                    changedFiles.Add(f.Key, DateTime.Now);
                    if (oldestFile > DateTime.Now) {
                        oldestFile = DateTime.Now;
                    }

                    string path;
                    // On a document's first backup, a random temp name with the document's
                    // extension is chosen and registered. Later ticks overwrite the same file.
                    if(!temporaryFiles.TryGetValue(f.Key, out path)) {
                        path = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + DocumentFileUtil.GetExtension(f.Key));
                        temporaryFiles.Add(f.Key, path);
                        string origFile = string.IsNullOrEmpty(f.Key.Path) ? f.Key.Alias : f.Key.Path;
                        storedFiles.Add(new StoredFileInfo(path, origFile));
                        XmlSettings.Instance.SetObjectValue("OpenedFiles", storedFiles);
                    }

                    // Save errors are ignored. The timestamp is still reset, so the next attempt
                    // comes one interval later.
                    try {
                        f.Key.Save(path, false, true);
                    }
                    catch { }
                }
                else {
                    if (oldestFile > f.Value) {
                        oldestFile = f.Value;
                    }
                }
            }

            // update changed files
            foreach (KeyValuePair<DocumentFile, DateTime> f in changedFiles) {
                watchedFiles[f.Key] = f.Value;
            }

            //set timespan for next event
            TimeSpan timeSpan = DateTime.Now.Subtract(oldestFile);
            // The wait is the full interval less the age of the oldest timestamp. For example,
            // 300000 ms minus 120000 ms for a stamp two minutes old gives 180000.
            int nextInterval = interval * 60 * 1000 - (int)timeSpan.TotalMilliseconds;
            if (nextInterval > 0) {
                timer.Interval = nextInterval;
            }
            else
                timer.Interval = Math.Abs(interval);
        }

        private void file_DocumentFileSaved(object sender, EventArgs e)
        {
            // The sender must be the DocumentFile itself, since the cast throws otherwise.
            DocumentFile file = (DocumentFile)sender;
            this.RemoveStoredInfo(file);
            string path;
            // The temporaryFiles entry goes too, so the next backup of this document registers a
            // new path for restoring.
            if (temporaryFiles.TryGetValue(file, out path)) {
                try {
                    if (File.Exists(path))
                        File.Delete(path);
                }
                catch {                }
                temporaryFiles.Remove(file);
            }
        }

        public void AddWatchedFile(DocumentFile file)
        {
            // Dictionary.Add throws if the document is already watched. The timestamp starts the
            // first full interval.
            watchedFiles.Add(file, DateTime.Now);
            file.DocumentFileSaved += fileSaved;
            if (!timer.Enabled && enabled)
                timer.Enabled = true;
        }

        /// <summary>
        /// Detaches the saved handler and deletes the document's temp copy, ignoring delete errors.
        /// The timer stops once nothing is left to watch.
        /// </summary>
        public void RemoveWatchedFile(DocumentFile file)
        {
            watchedFiles.Remove(file);
            RemoveStoredInfo(file);
            file.DocumentFileSaved -= fileSaved;

            string path;
            if (temporaryFiles.TryGetValue(file, out path)) {
                try {
                    if (File.Exists(path))
                        File.Delete(path);
                }
                catch { }
            }
            if (watchedFiles.Count == 0)
                timer.Enabled = false;
        }

        public void RemoveAllWatchedFiles()
        {
            // The timer stops first, so no tick can run while the collections are cleared.
            timer.Enabled = false;
            foreach (DocumentFile file in watchedFiles.Keys) {
                file.DocumentFileSaved -= fileSaved;
            }
            watchedFiles.Clear();
            foreach (KeyValuePair<DocumentFile, string> kvp in temporaryFiles) {
                try {
                    if (File.Exists(kvp.Value))
                        File.Delete(kvp.Value);
                }
                catch { }
            }
            temporaryFiles.Clear();
            // Deletes every recorded backup path, including entries loaded from the settings, then
            // persists the empty list.
            foreach (StoredFileInfo info in storedFiles) {
                try {
                    if (File.Exists(info.Path))
                        File.Delete(info.Path);
                }
                catch { }
            }
            storedFiles.Clear();
            XmlSettings.Instance.SetObjectValue("OpenedFiles", storedFiles);

        }

        private void RemoveStoredInfo(DocumentFile file)
        {
            // Walks backwards so RemoveAt does not shift entries that are still to be checked. It
            // matches either Path or Alias, because the backup step stored whichever one was set.
            // The settings are rewritten even when nothing matched.
            for (int i = storedFiles.Count-1; i >= 0; i--) {
                StoredFileInfo info = storedFiles[i];
                if (info.AdditionalInfo == file.Path || info.AdditionalInfo == file.Alias) {
                    storedFiles.RemoveAt(i);
                }
            }
            XmlSettings.Instance.SetObjectValue("OpenedFiles", storedFiles);
        }
    }
}
