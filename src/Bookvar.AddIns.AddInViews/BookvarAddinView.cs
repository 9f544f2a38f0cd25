/*
 * Abstract add-in base view for System.AddIn; Execute works on a topic and returns nothing.
 */
namespace Bookvar.AddIns.AddInViews
{
  using System.AddIn.Pipeline;

  using Bookvar.ObjectModel;

  [AddInBase]
  public abstract class BookvarAddinView
  {
    public abstract AddinInfo Info { get; }

    public abstract void Execute(Topic topic);
  }
}
