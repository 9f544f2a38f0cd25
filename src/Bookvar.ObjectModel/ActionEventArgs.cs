/*
 * Wraps one ActionBase as event data, so event handlers can read the action it concerns.
 */
using System;
using Bookvar.ObjectModel.Actions.Collaboration;

namespace Bookvar.ObjectModel
{
    public class ActionEventArgs:EventArgs
    {
        private ActionBase action;
        public  ActionEventArgs(ActionBase action)
        {
            // Stored as given without a null check, so Action returns null when constructed with
            // null.
            this.action = action;
        }
        /// <summary>
        /// Gets the action.
        /// </summary>
        public ActionBase Action
        {
            get
            {
                return action;
            }
            
        }
    }
}
