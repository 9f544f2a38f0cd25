/*
 * Links an update-checking workflow to its host. The workflow calls these methods to ask the host
 * to act at each step, and the host replies by raising one of a pair of events.
 */
using System;
using System.Workflow.Activities;

namespace Bookvar.UpdateProcessWorkflow
{
    /// <summary>
    /// With ExternalDataExchange, Windows Workflow Foundation activities can call these methods and
    /// wait on these events through a service registered with the workflow runtime.
    /// </summary>
    [ExternalDataExchange]
    public interface IUpdateProcessCommunicationService
    {
        void CheckIfUpdateCheckIsNecessary();
        void CheckForAvailableNewUpdates();
        void ShouldDownloadUpdates();
        void DownloadUpdates();
        void ShouldInstallUpdates();
        void InstallUpdates();
        /// <summary>
        /// Neither of these two methods has a paired reply event.
        /// </summary>
        void ErrorWhileExecutingProcess();
        void FinalizeUpdateCheckingProcess();

        /// <summary>
        /// Each pair answers one of the four question methods above. ExternalDataEventArgs carries
        /// the workflow instance id, which the runtime uses to route the event.
        /// </summary>
        event EventHandler<ExternalDataEventArgs> UpdateCheckIsNecessary;
        event EventHandler<ExternalDataEventArgs> UpdateCheckIsNotNecessary;
        event EventHandler<ExternalDataEventArgs> NewUpdatesAreAvailable;
        event EventHandler<ExternalDataEventArgs> NoNewUpdatesAvailable;
        event EventHandler<ExternalDataEventArgs> ProceedDownloadingUpdates;
        event EventHandler<ExternalDataEventArgs> DoNotDownloadUpdates;
        event EventHandler<ExternalDataEventArgs> ProceedInstallingUpdates;
        event EventHandler<ExternalDataEventArgs> DoNotInstallUpdates;
    }
}
