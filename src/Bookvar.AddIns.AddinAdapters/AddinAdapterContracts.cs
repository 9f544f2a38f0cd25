using Bookvar.AddIns.AddInViews;
using Bookvar.AddIns.Contracts;

namespace Bookvar.AddIns.AddinAdapters
{
    /// <summary>
    /// The add-in side adapters implement the contracts over the add-in views they wrap.
    /// </summary>
    public partial class BookvarViewToContractAddinAdapter : IBookvarContract
    {
        private readonly BookvarAddinView view;
    }

    public partial class EditableBookvarViewToContractAddinAdapter : IEditableBookvarContract
    {
        private readonly EditableBookvarAddinView view;
    }
}
