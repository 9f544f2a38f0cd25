using System;
using System.Workflow.Activities;
using System.Workflow.Runtime;

namespace Bookvar.UpdateProcessWorkflow
{
    /// <summary>
    /// Starts the update workflow over the program's update service.
    /// </summary>
    public static class UpdateProcessHost
    {
        /// <summary>
        /// Creates the runtime, hands it the service and starts an UpdateProcess. finished is
        /// called when the workflow ends: with null when it completed, else with the error that
        /// stopped it.
        /// </summary>
        public static void Start(IUpdateProcessCommunicationService service, Action<Exception> finished)
        {
            var runtime = new WorkflowRuntime();
            var exchange = new ExternalDataExchangeService();
            runtime.AddService(exchange);
            exchange.AddService(service);
            runtime.WorkflowCompleted += (sender, e) => finished(null);
            runtime.WorkflowTerminated += (sender, e) => finished(e.Exception);
            runtime.CreateWorkflow(typeof(UpdateProcess)).Start();
        }
    }
}
