/*
 * Swaps a topic's note, remembering the one it had when the action was created.
 */
using System.Windows.Documents;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions;

namespace Bookvar.UI.Actions
{
    /// <summary>
    /// Sets a topic's note; undo puts the former note back.
    /// </summary>
    public class ChangeNoteAction : TopicActionBase
    {
        private readonly TextRange oldNote;
        private readonly TextRange newNote;

        public ChangeNoteAction(Topic topic, TextRange newNote)
            : base(topic)
        {
            // Captured at construction, not at Execute; if the topic had no note, Undo sets null
            // and so clears it.
            oldNote = topic.Note;
            this.newNote = newNote;
        }

        public override void Execute()
        {
            base.Execute();
            Topic.Note = newNote;
        }

        public override void Undo()
        {
            base.Undo();
            Topic.Note = oldNote;
        }
    }
}
