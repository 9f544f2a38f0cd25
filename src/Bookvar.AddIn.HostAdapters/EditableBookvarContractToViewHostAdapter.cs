/*
 * Adapts an editable add-in contract to the host view: Execute hands the add-in a cloned Topic and
 * returns the Topic the contract gives back, and disposing the adapter releases the ContractHandle
 * taken in the constructor.
 */
using System;
using System.AddIn.Pipeline;
using Bookvar.AddIns.Contracts;
using Bookvar.ObjectModel;

namespace Bookvar.AddIn.HostAdapters
{
    /// <summary>
    ///     This class handle contract to view conversion for <see cref="IEditableBookvarContract" /> contract.
    /// </summary>
    [HostAdapter]
    public partial class EditableBookvarContractToViewHostAdapter : EditableBookvarHostView, IDisposable
    {
        public EditableBookvarContractToViewHostAdapter(IEditableBookvarContract contract)
        {
            this.contract = contract;
            // Creating the handle acquires the contract's lifetime token; Dispose revokes it so
            // the add-in side can be released.
            handle = new ContractHandle(contract);
        }

        #region EditableBookvarHostView Members

        public override Topic Execute(Topic topic)
        {
            // The contract gets topic.Clone() instead of topic, and the Topic it returns is passed
            // to the caller without change.
            Topic result = contract.Execute(topic.Clone());
            
            return result;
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
            // When disposing is false, nothing is released.
            if (disposing)
            {
                handle.Dispose();
            }
        }

        #endregion
    }
}
