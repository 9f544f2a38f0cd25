// Stand-in of the workflow engine's component model (System.Workflow.ComponentModel): activities,
// composite activities, fault and cancellation handlers, and dependency properties for handlers.
using System;
using System.Collections.Generic;

namespace System.Workflow.ComponentModel
{
    public sealed class DependencyProperty
    {
        private DependencyProperty(string name, Type propertyType, Type ownerType)
        {
            Name = name;
            PropertyType = propertyType;
            OwnerType = ownerType;
        }

        public string Name { get; private set; }
        public Type PropertyType { get; private set; }
        public Type OwnerType { get; private set; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
        {
            return new DependencyProperty(name, propertyType, ownerType);
        }
    }

    /// <summary>
    /// Keeps the handlers added for each dependency property.
    /// </summary>
    public abstract class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, Delegate> handlers = new Dictionary<DependencyProperty, Delegate>();

        protected void AddHandler(DependencyProperty dependencyEvent, object value)
        {
            Delegate current;
            handlers.TryGetValue(dependencyEvent, out current);
            handlers[dependencyEvent] = Delegate.Combine(current, (Delegate)value);
        }

        protected void RemoveHandler(DependencyProperty dependencyEvent, object value)
        {
            Delegate current;
            if (handlers.TryGetValue(dependencyEvent, out current))
            {
                handlers[dependencyEvent] = Delegate.Remove(current, (Delegate)value);
            }
        }
    }

    public abstract class Activity : DependencyObject
    {
        public string Name { get; set; }
    }

    public abstract class CompositeActivity : Activity
    {
        private readonly List<Activity> activities = new List<Activity>();

        public IList<Activity> Activities
        {
            get { return activities; }
        }

        /// <summary>
        /// Gets or sets whether the designer may still add activities; the engine reads the tree as built.
        /// </summary>
        protected bool CanModifyActivities { get; set; }
    }

    /// <summary>
    /// Runs its activities when an activity beside it fails with an exception of FaultType.
    /// </summary>
    public sealed class FaultHandlerActivity : CompositeActivity
    {
        public Type FaultType { get; set; }
    }

    public sealed class FaultHandlersActivity : CompositeActivity
    {
    }

    /// <summary>
    /// Runs its activities when the activity it belongs to is cancelled; this engine never cancels.
    /// </summary>
    public sealed class CancellationHandlerActivity : CompositeActivity
    {
    }
}
