// Stand-in of the workflow runtime (System.Workflow.Runtime): creates workflow instances and runs
// each state machine on its own thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

namespace System.Workflow.Runtime
{
    public class WorkflowRuntime
    {
        private readonly List<object> services = new List<object>();
        private readonly Dictionary<Guid, WorkflowInstance> instances = new Dictionary<Guid, WorkflowInstance>();

        public event EventHandler<WorkflowCompletedEventArgs> WorkflowCompleted;
        public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

        public void AddService(object service)
        {
            var exchange = service as ExternalDataExchangeService;
            if (exchange != null)
            {
                exchange.Runtime = this;
            }
            services.Add(service);
        }

        public T GetService<T>()
        {
            return services.OfType<T>().FirstOrDefault();
        }

        public WorkflowInstance CreateWorkflow(Type workflowType)
        {
            var instance = new WorkflowInstance(this, (StateMachineWorkflowActivity)Activator.CreateInstance(workflowType));
            lock (instances) instances.Add(instance.InstanceId, instance);
            return instance;
        }

        public WorkflowInstance GetWorkflow(Guid instanceId)
        {
            lock (instances) return instances[instanceId];
        }

        internal void OnCompleted(WorkflowInstance instance)
        {
            var handler = WorkflowCompleted;
            if (handler != null) handler(this, new WorkflowCompletedEventArgs(instance));
        }

        internal void OnTerminated(WorkflowInstance instance, Exception exception)
        {
            var handler = WorkflowTerminated;
            if (handler != null) handler(this, new WorkflowTerminatedEventArgs(instance, exception));
        }
    }

    public static class WorkflowEnvironment
    {
        [ThreadStatic]
        private static Guid instanceId;

        /// <summary>
        /// Gets the ID of the workflow instance whose thread calls, as during a host method call.
        /// </summary>
        public static Guid WorkflowInstanceId
        {
            get { return instanceId; }
            internal set { instanceId = value; }
        }
    }

    /// <summary>
    /// Runs a state machine: entering a state runs its initialization (external method calls
    /// and set-state; a failing call runs the fault handler beside it), then, without a new
    /// target state, waits for the first queued external event that one of its event-driven
    /// branches handles and runs that branch. Entering the completed state completes the workflow.
    /// </summary>
    public class WorkflowInstance
    {
        private readonly WorkflowRuntime runtime;
        private readonly StateMachineWorkflowActivity workflow;
        private readonly List<string> queuedEvents = new List<string>();

        internal WorkflowInstance(WorkflowRuntime runtime, StateMachineWorkflowActivity workflow)
        {
            this.runtime = runtime;
            this.workflow = workflow;
            InstanceId = Guid.NewGuid();
        }

        public Guid InstanceId { get; private set; }

        public void Start()
        {
            // Each instance gets its own background thread, which stays blocked while it waits for
            // events; in WF, the default scheduler service runs work on thread-pool threads.
            new Thread(Run) { IsBackground = true, Name = "Workflow " + InstanceId }.Start();
        }

        internal void Enqueue(string eventName)
        {
            lock (queuedEvents)
            {
                queuedEvents.Add(eventName);
                Monitor.PulseAll(queuedEvents);
            }
        }

        private void Run()
        {
            WorkflowEnvironment.WorkflowInstanceId = InstanceId;
            try
            {
                string stateName = workflow.InitialStateName;
                while (stateName != workflow.CompletedStateName)
                {
                    // Only states directly under the workflow are found here, while WF lets states
                    // nest inside states.
                    StateActivity state = workflow.Activities.OfType<StateActivity>().Single(s => s.Name == stateName);
                    string target = null;
                    foreach (var initialization in state.Activities.OfType<StateInitializationActivity>())
                    {
                        target = RunSequence(initialization) ?? target;
                    }
                    if (target == null)
                    {
                        var branches = state.Activities.OfType<EventDrivenActivity>().ToList();
                        if (branches.Count == 0)
                        {
                            throw new InvalidOperationException("The state '" + stateName + "' has no way out.");
                        }
                        target = RunSequence(WaitForBranch(branches));
                    }
                    stateName = target ?? stateName;
                }
                runtime.OnCompleted(this);
            }
            catch (Exception exception)
            {
                runtime.OnTerminated(this, exception);
            }
        }

        private EventDrivenActivity WaitForBranch(List<EventDrivenActivity> branches)
        {
            lock (queuedEvents)
            {
                while (true)
                {
                    foreach (string eventName in queuedEvents)
                    {
                        // Matches on the event name alone and casts the first activity of each
                        // branch, so here a branch that starts with anything other than
                        // HandleExternalEventActivity throws InvalidCastException; WF also accepts
                        // other event activities such as DelayActivity.
                        var branch = branches.FirstOrDefault(b => ((HandleExternalEventActivity)b.Activities[0]).EventName == eventName);
                        if (branch != null)
                        {
                            queuedEvents.Remove(eventName);
                            return branch;
                        }
                    }
                    Monitor.Wait(queuedEvents);
                }
            }
        }

        /// <summary>
        /// Runs the activities of a sequence and returns the state it sets, if any.
        /// </summary>
        private string RunSequence(CompositeActivity sequence)
        {
            string target = null;
            // Only external method calls and set-state run here; any other activity in the
            // sequence is skipped, whereas WF executes each child.
            foreach (Activity activity in sequence.Activities)
            {
                var call = activity as CallExternalMethodActivity;
                var setState = activity as SetStateActivity;
                if (call != null)
                {
                    try
                    {
                        Call(call);
                    }
                    catch (Exception exception)
                    {
                        var handler = sequence.Activities.OfType<FaultHandlersActivity>().SelectMany(h => h.Activities)
                            .OfType<FaultHandlerActivity>().FirstOrDefault(h => h.FaultType.IsInstanceOfType(exception));
                        if (handler == null)
                        {
                            throw;
                        }
                        return RunSequence(handler);
                    }
                }
                else if (setState != null)
                {
                    target = setState.TargetStateName;
                }
            }
            return target;
        }

        private void Call(CallExternalMethodActivity call)
        {
            object service = runtime.GetService<ExternalDataExchangeService>().GetService(call.InterfaceType);
            try
            {
                // Called with no arguments, so only parameterless methods work in this stub; WF
                // passes arguments through ParameterBindings.
                call.InterfaceType.GetMethod(call.MethodName).Invoke(service, null);
            }
            catch (TargetInvocationException exception)
            {
                throw exception.InnerException;
            }
        }
    }

    public class WorkflowCompletedEventArgs : EventArgs
    {
        internal WorkflowCompletedEventArgs(WorkflowInstance instance)
        {
            WorkflowInstance = instance;
        }

        public WorkflowInstance WorkflowInstance { get; private set; }
    }

    public class WorkflowTerminatedEventArgs : EventArgs
    {
        internal WorkflowTerminatedEventArgs(WorkflowInstance instance, Exception exception)
        {
            WorkflowInstance = instance;
            Exception = exception;
        }

        public WorkflowInstance WorkflowInstance { get; private set; }
        public Exception Exception { get; private set; }
    }
}
