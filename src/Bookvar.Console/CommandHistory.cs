namespace Bookvar.Console
{
    using System.Collections.Generic;

    /// <summary>
    /// The commands entered, walked back and forth with the up and down keys.
    /// </summary>
    public class CommandHistory
    {
        private readonly List<string> entries = new List<string>();
        private int current;

        /// <summary>
        /// Adds an entry; the walk starts again after it.
        /// </summary>
        public void AddEntry(string entry)
        {
            entries.Add(entry);
            current = entries.Count;
        }

        /// <summary>
        /// Gets the entry before the current one, stopping at the oldest; empty when there is none.
        /// </summary>
        public string PreviousEntry()
        {
            if (current > 0)
            {
                current--;
            }
            return current < entries.Count ? entries[current] : string.Empty;
        }

        /// <summary>
        /// Gets the entry after the current one; empty past the newest.
        /// </summary>
        public string NextEntry()
        {
            if (current < entries.Count)
            {
                current++;
            }
            return current < entries.Count ? entries[current] : string.Empty;
        }
    }
}
