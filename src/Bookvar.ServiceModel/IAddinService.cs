using System.Collections.Generic;
using Bookvar.ObjectModel;

namespace Bookvar.ServiceModel
{
    /// <summary>
    /// Finds and loads the program's add-ins.
    /// </summary>
    public interface IAddinService
    {
        IEnumerable<T> LoadAddins<T>() where T : IBookvarAddin;

        void RebuildAddinStore();
    }
}
