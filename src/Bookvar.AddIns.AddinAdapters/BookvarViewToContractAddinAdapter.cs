/*
 * Adapts a BookvarAddinView to the contract side of the System.AddIn pipeline, forwarding both
 * Execute and Info directly to the view given at construction.
 */
using System.AddIn.Pipeline;
using System.AddIn.Contract;
using Bookvar.AddIns.AddInViews;
using Bookvar.ObjectModel;

namespace Bookvar.AddIns.AddinAdapters
{
    [AddInAdapter]
    public partial class BookvarViewToContractAddinAdapter : ContractBase, IContract
    {
        public BookvarViewToContractAddinAdapter(BookvarAddinView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Hands the topic straight to the view; nothing is returned to the caller.
        /// </summary>
        public virtual void Execute(Topic topic)
        {
            view.Execute(topic);
        }

        public virtual AddinInfo Info
        {
            get { return view.Info; }
        }
    }
}
