using Fenritor.Obtadex.Collections;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Represents a collection of <see cref="TableLookup"/> within a <see cref="Document"/>.
    /// </summary>
    public class TableLookups : DataSourceCollection<TableLookup>, ITableLookups
    {
        internal TableLookups(IDispatch obj) : base(obj)
        {
        }

        protected override TableLookup CreateNewDataSource(IDispatch disp)
        {
            return new TableLookup(disp);
        }
    }
}
