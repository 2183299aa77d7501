using Fenritor.Obtadex.Collections;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Represents a collection of <see cref="DateTime"/> within a <see cref="Document"/>.
    /// </summary>
    public class Dates : DataSourceCollection<DateTime>, IDates
    {

        internal Dates(IDispatch obj) : base(obj)
        {
        }

        protected override DateTime CreateNewDataSource(IDispatch disp)
        {
            return new DateTime(disp);
        }
    }
}
