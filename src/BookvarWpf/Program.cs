/*
 * Builds the application, registers its services with the service layer, routes unhandled
 * dispatcher exceptions to the error service, shows the main window, starts the update workflow
 * and then runs the application loop. The workflow's callbacks go through the dispatcher: a
 * question waits with Invoke for the user's Yes or No, while errors are posted with BeginInvoke.
 * When the workflow ends, the time of its last check is written back to the user settings. That
 * time is passed in again on the next start, together with the check interval.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using Bookvar.AddIn;
using Bookvar.ApplicationModel;
using Bookvar.Collaboration;
using Bookvar.Common;
using Bookvar.ObjectModel;
using Bookvar.ServiceModel;
using Bookvar.UI.Actions;
using Bookvar.UpdateProcessWorkflow;
using BookvarWpf.Properties;

namespace BookvarWpf
{
    /// <summary>
    /// The program's start: the application, its services, the update check and the main window.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF windows need a single-threaded apartment thread, which this attribute gives Main.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var application = new BookvarApplication();
            IBookvarServiceProvider services = application.ServiceLayer;
            var errorService = new ErrorService();
            Logger.LogProvider = new TraceLogProvider();
            services.AddService<IErrorService>(errorService);
            services.AddService<IMindmapService>(new MindmapService());
            services.AddService<IPersistenceService>(new FileSystemPersistenceService());
            services.AddService<ICollaborationManager>(new CollaborationManager());
            services.AddService<IAddinService>(new AddInService());
            services.AddService<IActionService>(new UndoRedoService());
            application.DispatcherUnhandledException += (sender, e) =>
                                                            {
                                                                errorService.ReportError(e.Exception);
                                                                errorService.ShowError(e.Exception.Message);
                                                                // Marking the exception handled keeps the
                                                                // application running after the error is reported
                                                                // and shown.
                                                                e.Handled = true;
                                                            };

            var mainWindow = new MainWindow();
            application.MainWindow = mainWindow;
            mainWindow.Show();
            // The check starts only after MainWindow is set and shown, because the question
            // callback uses application.MainWindow as the owner of its message box.
            StartUpdateCheck(application, errorService);
            application.RunApplication();
        }

        /// <summary>
        /// Runs the update workflow in the background; its questions and errors reach the user.
        /// </summary>
        private static void StartUpdateCheck(Application application, IErrorService errorService)
        {
            Settings settings = Settings.Default;
            var service = new UpdateProcessCommunicationService(
                new Uri(settings.UpdateFeedAddress),
                Assembly.GetExecutingAssembly().GetName().Version,
                settings.LastUpdateCheck,
                TimeSpan.FromDays(settings.UpdateCheckIntervalDays),
                Path.Combine(FileUtility.BookvarLocalApplicationFolder, "Updates"),
                Path.Combine(FileUtility.BookvarLocalApplicationFolder, "Install"),
                question => (bool)application.Dispatcher.Invoke(new Func<bool>(() =>
                    MessageBox.Show(application.MainWindow, question, "Bookvar", MessageBoxButton.YesNo) == MessageBoxResult.Yes)),
                error => application.Dispatcher.BeginInvoke(new Action(() => errorService.ShowError("The update failed: " + error.Message))));
            UpdateProcessHost.Start(service, error => application.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (error != null)
                    {
                        errorService.ShowError("The update stopped: " + error.Message);
                    }
                    // This runs on the dispatcher thread after the workflow ends, with or without
                    // an error, so the check time is saved either way.
                    settings.LastUpdateCheck = service.LastCheck;
                    settings.Save();
                })));
        }
    }
}
