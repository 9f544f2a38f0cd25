/*
 * Adapts an add-in contract to the host view: the host's Execute and GetInfo calls go to the
 * contract, and the ContractHandle taken in the constructor keeps the contract's lifetime token
 * until Dispose releases it.
 */
using System;
using System.AddIn.Pipeline;
using Bookvar.AddIns.Contracts;
using Bookvar.ObjectModel;

namespace Bookvar.AddIn.HostAdapters
{
    /// <summary>
    ///     This class handle contract to view conversion for <see cref="IBookvarContract" /> contract.
    /// </summary>
    [HostAdapter]
    public partial class BookvarContractToViewHostAdapter : BookvarHostView, IDisposable
    {
        public BookvarContractToViewHostAdapter(IBookvarContract contract)
        {
            this.contract = contract;
            // ContractHandle acquires a lifetime token on the contract, which keeps the add-in
            // alive while this adapter is in use.
            handle = new ContractHandle(contract);
        }

        #region BookvarHostView Members

        public override void Execute(Topic topic)
        {
            // The add-in receives the result of topic.Clone() rather than the host's own Topic
            // instance.
            contract.Execute(topic.Clone());
        }

        public override AddinInfo GetInfo()
        {
            return contract.Info;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                handle.Dispose();
            }
        }

        #endregion
    }
}
