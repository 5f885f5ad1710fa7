using ASPhere.Files;

namespace ASPhere
{
	/// <summary>
	/// The recently opened files and projects, as kept in the settings.
	/// </summary>
	public class RecentFilesManager
	{
		private static RecentFilesManager instance = new RecentFilesManager();

		public static RecentFilesManager Instance
		{
			get { return instance; }
		}

		public StoredFileInfoCollection RecentFiles
		{
			get { return (StoredFileInfoCollection)XmlSettings.Instance.GetObjectValue("RecentFiles", typeof(StoredFileInfoCollection)); }
		}

		public StoredFileInfoCollection RecentProjects
		{
			get { return (StoredFileInfoCollection)XmlSettings.Instance.GetObjectValue("RecentProjects", typeof(StoredFileInfoCollection)); }
		}
	}
}
