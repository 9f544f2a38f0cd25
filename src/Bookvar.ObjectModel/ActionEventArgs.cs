using System;
using Bookvar.ObjectModel.Actions.Collaboration;

namespace Bookvar.ObjectModel
{
    public class ActionEventArgs:EventArgs
    {
        private Bookvar.ObjectModel.Actions.Collaboration.ActionBase action;
        /// <summary>
        /// The action is stored as given with no null check, so Action may be null.
        /// </summary>
        public  ActionEventArgs(Bookvar.ObjectModel.Actions.Collaboration.ActionBase action)
        {
            this.action = action;
        }
        /// <summary>
        /// Gets the action.
        /// </summary>
        public Bookvar.ObjectModel.Actions.Collaboration.ActionBase Action
        {
            get
            {
                return action;
            }
            
        }
    }
}
