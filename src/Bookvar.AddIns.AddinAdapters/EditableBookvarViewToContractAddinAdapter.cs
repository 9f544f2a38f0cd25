/*
 * Adapts an EditableBookvarAddinView to the System.AddIn pipeline's contract side, passing Execute
 * and Info through to the view it holds.
 */
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using Bookvar.AddIns.AddInViews;
using Bookvar.ObjectModel;

namespace Bookvar.AddIns.AddinAdapters
{
    [AddInAdapter]
    public partial class EditableBookvarViewToContractAddinAdapter : ContractBase, IContract
    {
        public EditableBookvarViewToContractAddinAdapter(EditableBookvarAddinView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Unlike the plain adapter, returns whatever topic the view's Execute produces, unchanged,
        /// to the caller.
        /// </summary>
        public virtual Topic Execute(Topic topic)
        {
            return view.Execute(topic);
        }

        public virtual AddinInfo Info
        {
            get { return view.Info; }
        }
    }
}
