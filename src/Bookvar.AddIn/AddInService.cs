namespace Bookvar.AddIn
{
    using System.AddIn.Hosting;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Reflection;

    using Bookvar.ObjectModel;
    using Bookvar.ServiceModel;

    using IBookvarAddin = Bookvar.ObjectModel.IBookvarAddin;

    /// <summary>
    /// An service that uses MAF to collate Bookvar add-ins.
    /// </summary>
    public class AddInService : IAddinService
    {
        /// <summary>
        /// The location of the add-in store root folder.
        /// </summary>
        private readonly string addInRoot =
            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Loads any Bookvar add-ins into memory.
        /// </summary>
        /// <typeparam name="T">
        /// The type of add-in to be loaded.
        /// </typeparam>
        /// <returns>
        /// An enumerable of loaded Bookvar add-ins.
        /// </returns>
        public IEnumerable<T> LoadAddins<T>() where T : IBookvarAddin
        {
            // This runs on first enumeration, not at the call. It reads the cached store, so
            // add-ins copied in later stay unseen until the store is rebuilt.
            Collection<AddInToken> tokens =
                AddInStore.FindAddIns(typeof(T), this.addInRoot);
            // Each token is activated only when the caller reaches it, with full trust, so
            // enumerating twice starts a second instance of every add-in.
            foreach (AddInToken token in tokens)
                yield return token.Activate<T>(AddInSecurityLevel.FullTrust);
        }

        /// <summary>
        /// Triggers the rebuilding of the add-in store.
        /// </summary>
        public void RebuildAddinStore()
        {
            // Rewrites the pipeline and add-in caches under the assembly's own folder.
            AddInStore.Rebuild(this.addInRoot);
        }
    }
}
