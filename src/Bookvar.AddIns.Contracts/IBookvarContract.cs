using System.AddIn.Contract;
using System.AddIn.Pipeline;
using Bookvar.ObjectModel;

namespace Bookvar.AddIns.Contracts
{
    /// <summary>
    /// The contract of an add-in that acts on a topic, such as reading it aloud.
    /// </summary>
    [AddInContract]
    public interface IBookvarContract : IContract
    {
        AddinInfo Info { get; }

        void Execute(Topic topic);
    }

    /// <summary>
    /// The contract of an add-in that returns a topic for the host to use, such as an import.
    /// </summary>
    [AddInContract]
    public interface IEditableBookvarContract : IContract
    {
        AddinInfo Info { get; }

        Topic Execute(Topic topic);
    }
}
