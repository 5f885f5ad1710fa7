/*
 * Checks for and downloads newer releases of the running program through one of two channels:
 * ClickOnce when the application is network deployed, otherwise a WebClient that reads an XML
 * version description and downloads a setup file. One lazily created UpdateManager holds the
 * current version, the active WebClient or deployment, and the in-progress flags. Callers start
 * work with CheckForUpdates or DownloadUpdate and get results only through its events. Each
 * asynchronous completion handler turns the library's result into one of the event-argument
 * classes below, and every check that completes and is understood stores its time through
 * XmlSettings.
 */
using System;
using System.Reflection;
using System.Net;
using System.Deployment.Application;
using System.ComponentModel;
using System.Xml;

namespace ASPhere
{
    /// <summary>
    /// Carries an exception from a check that failed to start or whose reply could not be parsed,
    /// as passed to ErrorOccurred.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        private Exception exception;

        public Exception Exception
        {
            get { return exception; }
        }

        public ErrorEventArgs(Exception e)
        {
            this.exception = e;
        }
    }

    /// <summary>
    /// Progress shared by both download channels; the constructor takes the total first, and on the
    /// WebClient path the total is -1 when the server sends no length.
    /// </summary>
    public class DownloadProgressChangedEventArgs : EventArgs
    {
        private long downloadedBytes;
        private long totalBytes;

        public long TotalBytes
        {
            get { return totalBytes; }
        }

        public long DownloadedBytes
        {
            get { return downloadedBytes; }
        }

        public DownloadProgressChangedEventArgs(long total, long down)
        {
            this.totalBytes = total;
            this.downloadedBytes = down;
        }
    }

    /// <summary>
    /// Outcome of a transfer: State tells success, cancellation or failure, and Error is set only
    /// by the exception constructor, which also forces the Error state.
    /// </summary>
    public class UpdateCompletedEventArgs : EventArgs
    {
        private Exception error;
        private UpdateCompletedState state;

        public Exception Error
        {
            get { return error; }
        }

        public UpdateCompletedState State
        {
            get { return state; }
        }

        public UpdateCompletedEventArgs(Exception e)
        {
            this.state = UpdateCompletedState.Error;
            this.error = e;
        }

        public UpdateCompletedEventArgs(UpdateCompletedState state)
        {
            this.state = state;
        }

        /// <summary>
        /// Available only to subclasses; yields Succeeded with no error.
        /// </summary>
        protected UpdateCompletedEventArgs()
        {
            this.state = UpdateCompletedState.Succeeded;
        }
    }

    /// <summary>
    /// Outcome of a check: the parameterless constructor means the check succeeded but found
    /// nothing newer, only the four-argument constructor sets NewVersionFound, and the other two
    /// report error or cancellation with every detail left at its default.
    /// </summary>
    public class UpdateCheckCompletedEventArgs : UpdateCompletedEventArgs
    {
        private bool newVersionFound;
        private Version version;
        private long updateSize;
        private DateTime? publishedDate;
        private string releaseNotes;

        public bool NewVersionFound
        {
            get { return newVersionFound; }
        }

        public Version Version
        {
            get { return version; }
        }

        public long UpdateSize
        {
            get { return updateSize; }
        }

        public DateTime? PublishedDate
        {
            get { return publishedDate; }
        }

        public string ReleaseNotes
        {
            get { return releaseNotes; }
        }

        public UpdateCheckCompletedEventArgs()
            : base()
        {
        }

        /// <summary>
        /// publishedDate and releaseNotes may be null; the ClickOnce path always passes null for
        /// both.
        /// </summary>
        public UpdateCheckCompletedEventArgs(Version version, long updateSize,
            DateTime? publishedDate, string releaseNotes)
            : base()
        {
            this.newVersionFound = true;
            this.version = version;
            this.updateSize = updateSize;
            this.publishedDate = publishedDate;
            this.releaseNotes = releaseNotes;
        }

        public UpdateCheckCompletedEventArgs(Exception e)
            : base(e)
        {
        }

        public UpdateCheckCompletedEventArgs(UpdateCompletedState state)
            : base(state)
        {
        }
    }

    /// <summary>
    /// Reachable only through Instance; the private constructor reads the current version and, when
    /// network deployed, wires the ClickOnce events once for the life of the instance.
    /// </summary>
    public class UpdateManager
    {
        private const string SETUP_FILE = "https://www.downloads.example/setup.zip";
        private const string PAD_FILE = "http://www.downloads.example/pad_file.xml";

        /// <summary>
        /// XPath locations relative to the root of the downloaded version file; month, day and year
        /// are separate elements parsed as integers.
        /// </summary>
        private const string VER_XPATH = "XML_DIZ_INFO/Program_Info/Program_Version";
        private const string MONTH_XPATH = "XML_DIZ_INFO/Program_Info/Program_Release_Month";
        private const string DAY_XPATH = "XML_DIZ_INFO/Program_Info/Program_Release_Day";
        private const string YEAR_XPATH = "XML_DIZ_INFO/Program_Info/Program_Release_Year";
        private const string SIZE_XPATH = "XML_DIZ_INFO/Program_Info/File_Info/File_Size_Bytes";
        private const string NOTES_XPATH = "XML_DIZ_INFO/Program_Info/Program_Change_Info";

        private const bool IS_BETA = false;

        /// <summary>
        /// appDeployment is set only when network deployed; webClient holds the last client made by
        /// CheckForUpdates or DownloadUpdate and is what CancelTransfer targets.
        /// </summary>
        private ApplicationDeployment appDeployment;
        private Version currentVersion;
        private WebClient webClient;
        private DateTime? lastUpdateCheck;

        /// <summary>
        /// Set while a ClickOnce check or update is pending, cleared by the matching completion
        /// handler and read by CancelTransfer.
        /// </summary>
        private bool checkingForUpdates;
        private bool updating;

        private static UpdateManager instance;

        public static UpdateManager Instance
        {
            get
            {
                // Locking on the type makes concurrent first calls construct a single instance.
                lock (typeof(UpdateManager))
                {
                    if (instance == null)
                    {
                        instance = new UpdateManager();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Each of these raisers skips the call when no handler is subscribed.
        /// </summary>
        private void OnErrorOccurred(ErrorEventArgs e)
        {
            if (ErrorOccurred != null)
            {
                ErrorOccurred(this, e);
            }
        }

        private void OnCheckCompleted(UpdateCheckCompletedEventArgs e)
        {
            if (CheckCompleted != null)
            {
                CheckCompleted(this, e);
            }
        }

        private void OnDownloadProgressChanged(DownloadProgressChangedEventArgs e)
        {
            if (DownloadProgressChanged != null)
            {
                DownloadProgressChanged(this, e);
            }
        }

        private void OnUpdateCompleted(UpdateCompletedEventArgs e)
        {
            if (UpdateCompleted != null)
            {
                UpdateCompleted(this, e);
            }
        }

        public Version CurrentVersion
        {
            get { return currentVersion; }
        }

        public DateTime? LastUpdateCheck
        {
            get { return lastUpdateCheck; }
        }

        public event EventHandler<ErrorEventArgs> ErrorOccurred;
        public event EventHandler<UpdateCheckCompletedEventArgs> CheckCompleted;
        public event EventHandler<DownloadProgressChangedEventArgs> DownloadProgressChanged;
        public event EventHandler<UpdateCompletedEventArgs> UpdateCompleted;

        private UpdateManager()
        {
            
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            currentVersion = new Version(version.Major, version.Minor, version.Build);
            // Restores the time written by SetLastUpdateCheck under the same key.
            lastUpdateCheck = (DateTime?)XmlSettings.Instance.GetObjectValue("LastUpdateCheck",
                typeof(DateTime?));

            if (ApplicationDeployment.IsNetworkDeployed)
            {
                appDeployment = ApplicationDeployment.CurrentDeployment;
                // Handlers are attached here rather than in CheckForUpdates, so repeated checks
                // add no further subscriptions.
                appDeployment.CheckForUpdateCompleted +=
                    new System.Deployment.Application.CheckForUpdateCompletedEventHandler(ad_CheckForUpdateCompleted);
                appDeployment.UpdateCompleted +=
                    new AsyncCompletedEventHandler(ad_UpdateCompleted);
                appDeployment.UpdateProgressChanged +=
                    new System.Deployment.Application.DeploymentProgressChangedEventHandler(ad_UpdateProgressChanged);
            }
        }

        /// <summary>
        /// Returns at once; the result arrives as CheckCompleted, or as ErrorOccurred when starting
        /// the check throws or the reply cannot be parsed.
        /// </summary>
        public void CheckForUpdates()
        {
            try
            {
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    appDeployment = ApplicationDeployment.CurrentDeployment;
                    checkingForUpdates = true;
                    ApplicationDeployment.CurrentDeployment.CheckForUpdateAsync();
                }
                else
                {
                    // A new client per request, disposed by its completion handler; the user-agent
                    // is the assembly name followed by its full four-part version.
                    webClient = new WebClient();
                    webClient.Headers.Add("user-agent", string.Format("{0} {1}",
                        Assembly.GetExecutingAssembly().GetName().Name,
                        Assembly.GetExecutingAssembly().GetName().Version.ToString()));
                    webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(clientCheck_OpenReadCompleted);
                    webClient.OpenReadAsync(new Uri(PAD_FILE));
                }
            }
            catch (Exception e)
            {
                OnErrorOccurred(new ErrorEventArgs(e));
                return;
            }
        }

        /// <summary>
        /// Unlike CheckForUpdates, exceptions thrown while starting reach the caller; on the
        /// ClickOnce path filePath is ignored and the deployment updates itself, otherwise the
        /// setup file is saved to filePath, with progress and result reported through
        /// DownloadProgressChanged and UpdateCompleted.
        /// </summary>
        public void DownloadUpdate(string filePath)
        {
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                updating = true;
                // Uses the deployment captured in the constructor.
                appDeployment.UpdateAsync();
            }
            else
            {
                webClient = new WebClient();
                webClient.Headers.Add("user-agent", string.Format("{0} {1}",
                    Assembly.GetExecutingAssembly().GetName().Name,
                    Assembly.GetExecutingAssembly().GetName().Version.ToString()));
                webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(clientFile_DownloadFileCompleted);
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(clientFile_DownloadProgressChanged);
                webClient.DownloadFileAsync(new Uri(SETUP_FILE), filePath);
            }
        }

        /// <summary>
        /// Once any WebClient has been created it takes precedence, so the ClickOnce flags are
        /// consulted only when no client was ever made; if both flags are set, both operations are
        /// cancelled.
        /// </summary>
        public void CancelTransfer()
        {
            if (webClient != null)
            {
                webClient.CancelAsync();
            }
            else if (appDeployment != null)
            {
                if (checkingForUpdates)
                {
                    appDeployment.CheckForUpdateAsyncCancel();
                }
                if (updating)
                {
                    appDeployment.UpdateAsyncCancel();
                }
            }
        }

        /// <summary>
        /// Called only after a check that completed and was understood, so failed or cancelled
        /// checks leave the stored time unchanged.
        /// </summary>
        private void SetLastUpdateCheck()
        {
            lastUpdateCheck = DateTime.Now;
            XmlSettings.Instance.SetObjectValue("LastUpdateCheck", lastUpdateCheck);
        }

        /// <summary>
        /// Transfer errors and cancellation go out through CheckCompleted; only a successful reply
        /// is parsed, and problems while parsing go out through ErrorOccurred instead and skip
        /// SetLastUpdateCheck.
        /// </summary>
        private void clientCheck_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                OnCheckCompleted(new UpdateCheckCompletedEventArgs(e.Error));
            }
            else if (e.Cancelled)
            {
                OnCheckCompleted(new UpdateCheckCompletedEventArgs(UpdateCompletedState.Cancelled));
            }
            else
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver the document loads without fetching external DTDs or
                    // entities.
                    doc.XmlResolver = null;
                    doc.Load(e.Result);
                    XmlElement verEl = doc.SelectSingleNode(VER_XPATH) as XmlElement;
                    if (verEl != null)
                    {
                        Version version = new Version(verEl.InnerText);

                        // For example a file version of 1.3.0 against a current 1.2.5 counts as
                        // newer and its details are read; an equal or older version yields the
                        // parameterless result.
                        if (version > currentVersion)
                        {
                            XmlElement monthEl = doc.SelectSingleNode(MONTH_XPATH) as XmlElement;
                            XmlElement dayEl = doc.SelectSingleNode(DAY_XPATH) as XmlElement;
                            XmlElement yearEl = doc.SelectSingleNode(YEAR_XPATH) as XmlElement;
                            XmlElement sizeEl = doc.SelectSingleNode(SIZE_XPATH) as XmlElement;
                            XmlElement notesEl = doc.SelectSingleNode(NOTES_XPATH) as XmlElement;
                            DateTime? publishedDate = null;
                            long updateSize = 0;
                            // A date is built only when all three elements exist; a non-numeric or
                            // impossible value such as month 13 is swallowed, leaving
                            // publishedDate null while the rest of the result still goes out.
                            if (monthEl != null && dayEl != null && yearEl != null)
                            {
                                try
                                {
                                    publishedDate = new DateTime(int.Parse(yearEl.InnerText),
                                        int.Parse(monthEl.InnerText), int.Parse(dayEl.InnerText));
                                }
                                catch
                                {
                                }
                            }
                            if (sizeEl != null)
                            {
                                // A failed parse leaves updateSize at 0, the same as a missing
                                // element.
                                long.TryParse(sizeEl.InnerText, out updateSize);
                            }
                            // Change entries separated by "; " become separate lines, so "Fixed A;
                            // Added B" turns into two lines.
                            string notes = notesEl != null ? notesEl.InnerText.Replace("; ", "\r\n") : null;
                            OnCheckCompleted(new UpdateCheckCompletedEventArgs(version, updateSize, 
                                publishedDate, notes));
                        }
                        else
                        {
                            OnCheckCompleted(new UpdateCheckCompletedEventArgs());
                        }
                    }
                    else
                    {
                        // Thrown so the catch below reports the missing version through
                        // ErrorOccurred, with no CheckCompleted raised.
                        throw new XmlException("The version file holds no " + VER_XPATH + ".");
                    }
                    SetLastUpdateCheck();
                }
                catch (Exception ex)
                {
                    OnErrorOccurred(new ErrorEventArgs(ex));
                }
                finally
                {
                    // The response stream is closed whether or not parsing succeeded.
                    e.Result.Close();
                }
            }
            ((WebClient)sender).Dispose();
        }

        /// <summary>
        /// Reorders the WebClient values into this file's total-then-downloaded order.
        /// </summary>
        private void clientFile_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            OnDownloadProgressChanged(new DownloadProgressChangedEventArgs(
                e.TotalBytesToReceive, e.BytesReceived));
        }

        /// <summary>
        /// An error wins over cancellation; otherwise the Cancelled flag picks Cancelled or
        /// Succeeded, and the client is disposed after the event.
        /// </summary>
        private void clientFile_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                OnUpdateCompleted(new UpdateCompletedEventArgs(e.Error));
            }
            else
            {
                OnUpdateCompleted(new UpdateCompletedEventArgs(
                    e.Cancelled ? UpdateCompletedState.Cancelled : UpdateCompletedState.Succeeded));
            }
            ((WebClient)sender).Dispose();
        }

        /// <summary>
        /// The flag is cleared first so CancelTransfer no longer targets a finished check; a
        /// ClickOnce result carries version and size but no date or notes, and any completed check,
        /// with or without an update, stamps the check time.
        /// </summary>
        private void ad_CheckForUpdateCompleted(object sender, System.Deployment.Application.CheckForUpdateCompletedEventArgs e)
        {
            checkingForUpdates = false;
            if (e.Error != null)
            {
                OnCheckCompleted(new UpdateCheckCompletedEventArgs(e.Error));
            }
            else if (e.Cancelled)
            {
                OnCheckCompleted(new UpdateCheckCompletedEventArgs(UpdateCompletedState.Cancelled));
            }
            else
            {
                if (e.UpdateAvailable)
                {
                    OnCheckCompleted(new UpdateCheckCompletedEventArgs(e.AvailableVersion,
                        e.UpdateSizeBytes, null, null));
                    SetLastUpdateCheck();
                }
                else
                {
                    OnCheckCompleted(new UpdateCheckCompletedEventArgs());
                    SetLastUpdateCheck();
                }
            }
        }

        /// <summary>
        /// Same mapping as the WebClient progress handler, fed from the deployment's byte counts.
        /// </summary>
        private void ad_UpdateProgressChanged(object sender, System.Deployment.Application.DeploymentProgressChangedEventArgs e)
        {
            OnDownloadProgressChanged(new DownloadProgressChangedEventArgs(
                e.BytesTotal, e.BytesCompleted));
        }

        /// <summary>
        /// Mirrors clientFile_DownloadFileCompleted, but first clears updating so CancelTransfer
        /// stops targeting the finished update.
        /// </summary>
        private void ad_UpdateCompleted(object sender, AsyncCompletedEventArgs e)
        {
            updating = false;
            if (e.Error != null)
            {
                OnUpdateCompleted(new UpdateCompletedEventArgs(e.Error));
            }
            else
            {
                OnUpdateCompleted(new UpdateCompletedEventArgs(
                    e.Cancelled ? UpdateCompletedState.Cancelled : UpdateCompletedState.Succeeded));
            }
        }
    }
}
