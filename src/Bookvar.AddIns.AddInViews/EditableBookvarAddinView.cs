/*
 * Abstract add-in base view for System.AddIn; Execute takes a topic and returns a Topic.
 */
namespace Bookvar.AddIns.AddInViews
{
  using System.AddIn.Pipeline;

  using Bookvar.ObjectModel;

  [AddInBase]
  public abstract class EditableBookvarAddinView
  {
    public abstract AddinInfo Info { get; }

    public abstract Topic Execute(Topic topic);
  }
}
