namespace Bookvar.ObjectModel.Actions
{
    /// <summary>
    /// Defines the state of an action
    /// </summary>
    public enum ActionState
    {
        /// <summary/>
        New,
        /// <summary/>
        Executed,
        /// <summary/>
        Undone
    }
}
