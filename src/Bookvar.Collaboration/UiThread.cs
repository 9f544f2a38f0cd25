using System;
using System.Windows;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions.Collaboration;

namespace Bookvar.Collaboration
{
    /// <summary>
    /// Runs the work of calls that arrive on network threads on the program's UI thread, where
    /// the map and the windows live.
    /// </summary>
    internal static class UiThread
    {
        public static void Invoke(Action action)
        {
            Application application = Application.Current;
            if (application == null || application.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                application.Dispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// Applies an action received from another user to the local map without sending it on;
        /// the content of a changed topic's pictures and attachments is stored first.
        /// </summary>
        public static void Apply(ActionBase action, IExecutionContext context)
        {
            Invoke(() =>
                       {
                           var changed = action as TopicChangedAction;
                           if (changed != null)
                           {
                               FileContentTransfer.Store(context.Mindmap, new[] { changed.Topic }, changed.FileContents);
                           }
                           context.ExecutionMode = ExecutionMode.Private;
                           try
                           {
                               action.Execute(context);
                           }
                           finally
                           {
                               context.ExecutionMode = ExecutionMode.Normal;
                           }
                       });
        }
    }
}
