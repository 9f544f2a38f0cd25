/*
 * Answers each step of the update workflow for the running program, raising one event of a pair so
 * the workflow can branch. The steps go in order: see whether a check is due, read the update feed
 * and compare versions, ask about downloading, download the package, ask about installing, unpack
 * it. The feed step sets the new version and package address that the later steps read, and
 * FinalizeUpdateCheckingProcess clears them. A step that throws keeps its exception in lastError
 * before passing it on, so ErrorWhileExecutingProcess can report it.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Workflow.Activities;
using System.Workflow.Runtime;
using System.Xml.Linq;

namespace Bookvar.UpdateProcessWorkflow
{
    /// <summary>
    /// The program's side of the update workflow. Each question of the workflow is answered by
    /// raising one event of its pair: the check is due when the interval since the last check has
    /// passed; a new version is one the update feed names above the running one; downloading and
    /// installing are asked of the user. A failing step keeps its error for ErrorWhileExecutingProcess.
    /// </summary>
    public class UpdateProcessCommunicationService : IUpdateProcessCommunicationService
    {
        private readonly Uri feedAddress;
        private readonly Version currentVersion;
        private readonly TimeSpan checkInterval;
        private readonly string downloadFolder;
        private readonly string installFolder;
        /// <summary>
        /// Asks the user the given question; true means go ahead.
        /// </summary>
        private readonly Func<string, bool> confirm;
        private readonly Action<Exception> reportError;
        /// <summary>
        /// Set from the feed, read by the download and install steps.
        /// </summary>
        private Uri packageAddress;
        private Version newVersion;
        private Exception lastError;

        public UpdateProcessCommunicationService(Uri feedAddress, Version currentVersion, DateTime lastCheck, TimeSpan checkInterval,
            string downloadFolder, string installFolder, Func<string, bool> confirm, Action<Exception> reportError)
        {
            this.feedAddress = feedAddress;
            this.currentVersion = currentVersion;
            LastCheck = lastCheck;
            this.checkInterval = checkInterval;
            this.downloadFolder = downloadFolder;
            this.installFolder = installFolder;
            this.confirm = confirm;
            this.reportError = reportError;
        }

        public event EventHandler<ExternalDataEventArgs> UpdateCheckIsNecessary;
        public event EventHandler<ExternalDataEventArgs> UpdateCheckIsNotNecessary;
        public event EventHandler<ExternalDataEventArgs> NewUpdatesAreAvailable;
        public event EventHandler<ExternalDataEventArgs> NoNewUpdatesAvailable;
        public event EventHandler<ExternalDataEventArgs> ProceedDownloadingUpdates;
        public event EventHandler<ExternalDataEventArgs> DoNotDownloadUpdates;
        public event EventHandler<ExternalDataEventArgs> ProceedInstallingUpdates;
        public event EventHandler<ExternalDataEventArgs> DoNotInstallUpdates;

        /// <summary>
        /// Gets when updates were last checked for; the program keeps it in its settings.
        /// </summary>
        public DateTime LastCheck { get; private set; }

        /// <summary>
        /// Gets the downloaded package, once downloaded.
        /// </summary>
        public string DownloadedPackage { get; private set; }

        public void CheckIfUpdateCheckIsNecessary()
        {
            // Example: last check at 10:00, a one-day interval and now 11:00 the next day gives 25
            // hours, at least 24, so UpdateCheckIsNecessary is raised.
            Raise(DateTime.Now - LastCheck >= checkInterval ? UpdateCheckIsNecessary : UpdateCheckIsNotNecessary);
        }

        public void CheckForAvailableNewUpdates()
        {
            Guard(() =>
                      {
                          XElement feed;
                          using (var web = new WebClient())
                          {
                              // The feed is one element with a version attribute and a url
                              // attribute.
                              feed = XElement.Parse(web.DownloadString(feedAddress));
                          }
                          // LastCheck moves only once the feed has been read and parsed, so a
                          // failed download leaves the check due.
                          LastCheck = DateTime.Now;
                          newVersion = new Version((string)feed.Attribute("version"));
                          // The url is resolved against the feed's address, so it may be relative.
                          packageAddress = new Uri(feedAddress, (string)feed.Attribute("url"));
                      });
            // If the guarded step throws, this line is not reached and no event of the pair is
            // raised.
            Raise(newVersion > currentVersion ? NewUpdatesAreAvailable : NoNewUpdatesAvailable);
        }

        public void ShouldDownloadUpdates()
        {
            // newVersion comes from the feed step, so that step must run first.
            bool proceed = confirm(string.Format(CultureInfo.CurrentCulture, "Bookvar {0} is available. Download it now?", newVersion));
            Raise(proceed ? ProceedDownloadingUpdates : DoNotDownloadUpdates);
        }

        public void DownloadUpdates()
        {
            Guard(() =>
                      {
                          Directory.CreateDirectory(downloadFolder);
                          // The package is named after the version: version 2.1 gives
                          // Bookvar-2.1.zip in the download folder.
                          string package = Path.Combine(downloadFolder, "Bookvar-" + newVersion + ".zip");
                          using (var web = new WebClient())
                          {
                              web.DownloadFile(packageAddress, package);
                          }
                          // Set only after the download ends, so the install step finds no package
                          // if downloading failed.
                          DownloadedPackage = package;
                      });
        }

        public void ShouldInstallUpdates()
        {
            bool proceed = confirm(string.Format(CultureInfo.CurrentCulture, "Bookvar {0} is downloaded. Install it now?", newVersion));
            Raise(proceed ? ProceedInstallingUpdates : DoNotInstallUpdates);
        }

        /// <summary>
        /// Unpacks the downloaded package into the install folder, replacing older files.
        /// </summary>
        public void InstallUpdates()
        {
            Guard(() =>
                      {
                          using (ZipArchive archive = ZipFile.OpenRead(DownloadedPackage))
                          {
                              // The trailing separator keeps a sibling folder whose name begins
                              // like the install folder from passing the prefix test below.
                              string root = Path.GetFullPath(installFolder) + Path.DirectorySeparatorChar;
                              foreach (ZipArchiveEntry entry in archive.Entries)
                              {
                                  string target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                                  // Entries whose path, once resolved, lands outside the install
                                  // folder stop the whole install; the comparison ignores case.
                                  if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                                  {
                                      throw new InvalidDataException("The update package entry '" + entry.FullName + "' points outside the install folder.");
                                  }
                                  // An entry with an empty Name is a folder entry and has nothing
                                  // to write.
                                  if (entry.Name.Length == 0) continue;
                                  Directory.CreateDirectory(Path.GetDirectoryName(target));
                                  // true lets the file replace one already at the target.
                                  entry.ExtractToFile(target, true);
                              }
                          }
                      });
        }

        public void ErrorWhileExecutingProcess()
        {
            // lastError is the exception kept by the last failed guarded step, or null if none has
            // failed since the last finalize.
            reportError(lastError);
        }

        /// <summary>
        /// Ends a check; the next one is due after the interval.
        /// </summary>
        public void FinalizeUpdateCheckingProcess()
        {
            lastError = null;
            newVersion = null;
            packageAddress = null;
        }

        /// <summary>
        /// The exception is kept and then thrown again, so the workflow still sees the failure.
        /// </summary>
        private void Guard(Action step)
        {
            try
            {
                step();
            }
            catch (Exception exception)
            {
                lastError = exception;
                throw;
            }
        }

        private static void Raise(EventHandler<ExternalDataEventArgs> handler)
        {
            if (handler != null)
            {
                // The sender is null, and the arguments carry the id of the workflow instance on
                // whose thread the call runs, which tells the runtime which workflow receives the
                // event.
                handler(null, new ExternalDataEventArgs(WorkflowEnvironment.WorkflowInstanceId));
            }
        }
    }
}
