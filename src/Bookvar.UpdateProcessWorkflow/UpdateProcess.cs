/*
 * A Windows Workflow state machine that runs an update check, download and install through
 * external service calls and events; the constructor builds it.
 */
using System;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Workflow.Activities;

namespace Bookvar.UpdateProcessWorkflow
{
    public sealed partial class UpdateProcess : StateMachineWorkflowActivity
    {
        public UpdateProcess()
        {
            // Builds every state and transition, starting in InitialState and completing in End.
            InitializeComponent();
        }

        private void codeActivity1_ExecuteCode(object sender, EventArgs e)
        {

        }
    }
}
