using System;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using ASPhere.Changeable;

namespace ASPhere.DocumentFiles
{
	/// <summary>
	/// Presents the workable part for a file of any kind.
	/// Such a document file will be edited in a document.
	/// </summary>
	public class DocumentFile : IChangeable
	{
		#region IChangeable Member

		/// <summary>
		/// Synchronized accessors lock on this instance while handlers are added or removed.
		/// </summary>
		public event EventHandler<ChangeEventArgs> Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { changed += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { changed -= value; }
		}

		#endregion

		public event EventHandler DocumentLoaded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { documentLoaded += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { documentLoaded -= value; }
		}

		public event EventHandler DocumentPathChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { documentPathChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { documentPathChanged -= value; }
		}

		public event EventHandler<DocumentFileSavingEventArgs> DocumentFileSaving
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { documentFileSaving += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { documentFileSaving -= value; }
		}

		public event EventHandler DocumentFileSaved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { documentFileSaved += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { documentFileSaved -= value; }
		}

		public DocumentFile()
		{
			// Only LastWrite changes raise Changed, and only Changed is handled.
			fsw.NotifyFilter = NotifyFilters.LastWrite;

			fsw.Changed += new FileSystemEventHandler(fsw_Changed);
		}
		
		public DocumentFile(string path, string alias) : this() 
		{
			this.Path = path;
			this.Alias = alias;
		}

		public string Alias
		{
			get { return alias; }
			set { alias = value; }
		}

		/// <summary>
		/// Whether all changes have been saved
		/// </summary>
		public bool IsSaved
		{
			get { return isSaved; }
			set { isSaved = value; }
		}

		/// <summary>
		/// This document's project, if any
		/// </summary>
		public ProjectInfo Project
		{
			get { return project; }
			set { project = value; }
		}

		/// <summary>
		/// Whether the file was changed on disk by someone else
		/// </summary>
		public bool FileSystemReportsChange
		{
			get { return fileSystemReportsChange; }
			set { fileSystemReportsChange = value; }
		}

		/// <summary>
		/// The text's path
		/// </summary>
		public string Path
		{
			get { return filePath; }
			set 
			{
				if(filePath != value)
				{
					filePath = value;

					OnDocumentPathChanged(EventArgs.Empty);
				}

				// Runs even when the path is unchanged, so the watcher is re-pointed and
				// re-enabled on every set. DocumentPathChanged fires only on a real change.
				fsw.Path = System.IO.Path.GetDirectoryName(value);
				fsw.Filter = System.IO.Path.GetFileName(value);
				fsw.EnableRaisingEvents = true;
			}
		}

		/// <summary>
		/// Automatically raises the Changed event
		/// </summary>
		public virtual string Text
		{
			get { return text; }
			set
			{
				text = value;
				isSaved = false;

				OnChanged(new ChangeEventArgs());
			}
		}

		/// <summary>
		/// Returns the text of the file as it was when it was saved.
		/// </summary>
		public virtual string OriginalText
		{
			get { return string.Empty; }
		}

		protected bool saving = false;
		
		protected virtual void OnChanged(ChangeEventArgs e)
		{
			IsSaved = false;

			if(changed != null)
				changed(this, e);
		}

		protected virtual void OnDocumentLoaded(EventArgs e)
		{
			if(documentLoaded != null)
				documentLoaded(this, e);
		}

		protected virtual void OnDocumentPathChanged(EventArgs e)
		{
			if(documentPathChanged != null)
				documentPathChanged(this, e);
		}

		protected virtual void OnDocumentFileSaving(DocumentFileSavingEventArgs e)
		{
			if(documentFileSaving != null)
				documentFileSaving(this, e);
		} 
		
		protected virtual void OnDocumentFileSaved(EventArgs e)
		{
			if(documentFileSaved != null)
				documentFileSaved(this, e);
		}

		public virtual void Load(string file)
		{
			FileStream stream = null;

			try
			{
				stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);

				StreamReader reader = new StreamReader(stream, Encoding.UTF8);
				// Assigns the field rather than Text, so Changed is raised once, by the OnChanged
				// call below.
				text = reader.ReadToEnd();
				reader.Close();

				Path = file;
				OnChanged(new ChangeEventArgs());
				OnDocumentLoaded(EventArgs.Empty);
				// Must follow OnChanged, which clears IsSaved.
				IsSaved = true;
			}
			finally
			{
				if(stream != null)
					stream.Close();
			}
		}

		public virtual void Save(string file, bool userAction)
		{
			FileStream stream = null;
			
			try
			{
				// Set before writing so the watcher event caused by this write is not reported as
				// an outside change; it is cleared once the write's time is recorded.
				saving = true;

				DocumentFileSavingEventArgs e = new DocumentFileSavingEventArgs(Text);
				OnDocumentFileSaving(e);
			
				// Saving handlers may replace the text. Assigning Text raises Changed and clears
				// IsSaved, which is set again after the write.
				Text = e.TextToSave;
				
				stream = new FileStream(file, FileMode.Create);
				StreamWriter stWriter = new StreamWriter(stream);
				stWriter.Write(text);
				stWriter.Close();	
			
				IsSaved = true;	
				Path = file;
				// Writes up to this one's time are the document's own, wherever the watcher
				// reports them.
				fileLastModified = File.GetLastWriteTime(file);
				saving = false;

				FileSystemReportsChange = false;

				OnDocumentFileSaved(EventArgs.Empty);
			}
			catch(Exception ex)
			{
				// Cleared on failure so that a later outside change is still reported.
				saving = false;
				
				throw ex;
			}
			finally
			{
				if(stream != null)
					stream.Close();
			}
		}
		
		/// <summary>
		/// With no SynchronizingObject set, FileSystemWatcher raises this on a thread-pool thread,
		/// not the UI thread.
		/// </summary>
		private void fsw_Changed(object sender, FileSystemEventArgs e)
		{
			if(e.ChangeType != WatcherChangeTypes.Changed)
				return;

			FileInfo fi = new FileInfo(e.FullPath);

			if(fi.LastWriteTime > fileLastModified)
			{
				// One write often raises several events, and moving the mark one second ahead
				// ignores the repeats. For example, a write stamped 10:00:00.2 sets the mark to
				// 10:00:01.2, so a repeat event with the same stamp is dropped.
				fileLastModified = fi.LastWriteTime.AddSeconds(1);

				if(!saving)
					fileSystemReportsChange = true;

				saving = false;
			}
		} 

		private string alias = string.Empty;
		/// <summary>
		/// The full path to this file.
		/// </summary>
		private string filePath = string.Empty;
		/// <summary>
		/// The raw content of this file.
		/// </summary>
		private string text = string.Empty;
		/// <summary>
		/// If changes are not saved, IsSaved will be false
		/// </summary>
		private bool isSaved = true;
		private ProjectInfo project;
		private bool fileSystemReportsChange;
		private FileSystemWatcher fsw = new FileSystemWatcher();
		private DateTime fileLastModified = DateTime.MinValue;
		private EventHandler<ChangeEventArgs> changed;
		private EventHandler documentLoaded;
		private EventHandler documentPathChanged;
		private EventHandler<DocumentFileSavingEventArgs> documentFileSaving;
		private EventHandler documentFileSaved;
	}
}
