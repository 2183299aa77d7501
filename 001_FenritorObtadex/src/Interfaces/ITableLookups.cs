/*
 * The table lookup variables of a document, a keyed collection.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface ITableLookups : IObjectCollection<TableLookup>
    {
    }
}
