// Stand-in of the workflow engine's activities (System.Workflow.Activities): the state machine
// activities and the external data exchange between a workflow and its host.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;

namespace System.Workflow.Activities
{
    public class StateActivity : CompositeActivity
    {
    }

    /// <summary>
    /// A workflow made of states: it starts in InitialStateName and completes on entering
    /// CompletedStateName.
    /// </summary>
    public class StateMachineWorkflowActivity : StateActivity
    {
        public string InitialStateName { get; set; }
        public string CompletedStateName { get; set; }
        public object DynamicUpdateCondition { get; set; }
    }

    /// <summary>
    /// Runs when its state is entered.
    /// </summary>
    public sealed class StateInitializationActivity : CompositeActivity
    {
    }

    /// <summary>
    /// A branch of a state that runs when the external event of its first activity fires.
    /// </summary>
    public sealed class EventDrivenActivity : CompositeActivity
    {
    }

    public sealed class SetStateActivity : Activity
    {
        public string TargetStateName { get; set; }
    }

    public sealed class HandleExternalEventActivity : Activity
    {
        public Type InterfaceType { get; set; }
        public string EventName { get; set; }
    }

    public sealed class CallExternalMethodActivity : Activity
    {
        public Type InterfaceType { get; set; }
        public string MethodName { get; set; }
    }

    public class ConditionalEventArgs : EventArgs
    {
        public bool Result { get; set; }
    }

    /// <summary>
    /// Marks an interface whose methods a workflow calls and whose events it waits for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ExternalDataExchangeAttribute : Attribute
    {
    }

    [Serializable]
    public class ExternalDataEventArgs : EventArgs
    {
        public ExternalDataEventArgs(Guid instanceId)
        {
            InstanceId = instanceId;
        }

        public Guid InstanceId { get; private set; }
    }

    /// <summary>
    /// Holds the host's services: workflows call their methods, and their events are queued to
    /// the workflow instance named by the event's InstanceId.
    /// </summary>
    public class ExternalDataExchangeService
    {
        private readonly List<object> services = new List<object>();

        internal WorkflowRuntime Runtime { get; set; }

        public void AddService(object service)
        {
            services.Add(service);
            foreach (Type contract in service.GetType().GetInterfaces())
            {
                if (!contract.IsDefined(typeof(ExternalDataExchangeAttribute), false)) continue;
                foreach (EventInfo externalEvent in contract.GetEvents())
                {
                    string eventName = externalEvent.Name;
                    EventHandler<ExternalDataEventArgs> handler = (sender, e) => Runtime.GetWorkflow(e.InstanceId).Enqueue(eventName);
                    externalEvent.AddEventHandler(service, handler);
                }
            }
        }

        internal object GetService(Type contract)
        {
            return services.Find(contract.IsInstanceOfType);
        }
    }
}
