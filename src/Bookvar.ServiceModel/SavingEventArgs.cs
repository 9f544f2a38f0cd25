using System;
using Bookvar.ObjectModel;

namespace Bookvar.ServiceModel
{
    /// <summary>
    /// Tells that a map is about to be saved.
    /// </summary>
    public class SavingEventArgs : EventArgs
    {
        private readonly MindMap map;

        public SavingEventArgs(MindMap map)
        {
            this.map = map;
        }

        public MindMap Map
        {
            get { return map; }
        }
    }
}
