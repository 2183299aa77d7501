using Fenritor.Obtadex.Collections;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Represents a collection of <see cref="Free"/> within a <see cref="Document"/>.
    /// </summary>
    public class FreeVariables : DataSourceCollection<Free>, IFreeVariables
    {
        internal FreeVariables(IDispatch obj) : base(obj)
        {
        }

        protected override Free CreateNewDataSource(IDispatch disp)
        {
            return new Free(disp);
        }
    }
}
