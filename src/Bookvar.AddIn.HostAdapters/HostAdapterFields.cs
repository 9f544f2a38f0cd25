using System.AddIn.Pipeline;
using Bookvar.AddIns.Contracts;

namespace Bookvar.AddIn.HostAdapters
{
    /// <summary>
    /// The contract a host adapter wraps and the handle that keeps it alive.
    /// </summary>
    public partial class BookvarContractToViewHostAdapter
    {
        private readonly IBookvarContract contract;
        private readonly ContractHandle handle;
    }

    public partial class EditableBookvarContractToViewHostAdapter
    {
        private readonly IEditableBookvarContract contract;
        private readonly ContractHandle handle;
    }
}
