/*
 * Shows errors to the user in a message box and submits exception details as a report through a
 * SOAP client, answering false instead of throwing when the service cannot be reached.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Windows;
using Bookvar.Common.ErrorSubmitterService;
using Bookvar.ServiceModel;

namespace Bookvar.Common
{
    /// <summary>
    /// The program's error service: shows messages to the user and sends unhandled errors to the
    /// error-report service named in the configuration.
    /// </summary>
    public class ErrorService : IErrorService
    {
        /// <summary>
        /// Builds a fresh client for each report; the parameterless constructor uses the default
        /// client, whose endpoint comes from configuration, and the other lets a different factory
        /// be supplied.
        /// </summary>
        private readonly Func<ErrorSubmitterServiceSoapClient> createClient;

        public ErrorService()
            : this(() => new ErrorSubmitterServiceSoapClient())
        {
        }

        public ErrorService(Func<ErrorSubmitterServiceSoapClient> createClient)
        {
            this.createClient = createClient;
        }

        public void ShowError(string message)
        {
            MessageBox.Show(message, "Bookvar", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Sends the error as an ErrorReport; false when the service cannot be reached.
        /// </summary>
        public bool ReportError(Exception exception)
        {
            Version version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            var report = new ErrorReport
                             {
                                 ApplicationEdition = "Bookvar",
                                 ApplicationVersion = version.ToString(),
                                 MajorVersion = version.Major,
                                 MinorVersion = version.Minor,
                                 BuildNumber = version.Build,
                                 ExceptionType = exception.GetType().FullName,
                                 ExceptionMessage = exception.Message,
                                 CallStack = exception.StackTrace,
                                 LogicalStack = exception.ToString(),
                                 OSVersion = Environment.OSVersion.ToString(),
                             };
            ErrorSubmitterServiceSoapClient client = createClient();
            try
            {
                client.ReportError(report);
                client.Close();
                return true;
            }
            catch (Exception failure) when (failure is CommunicationException || failure is TimeoutException)
            {
                // A failed channel is aborted rather than closed; other exception types are not
                // caught and reach the caller.
                client.Abort();
                return false;
            }
        }
    }
}
