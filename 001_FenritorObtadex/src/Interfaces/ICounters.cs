/*
 * The counter variables of a document, a keyed collection.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface ICounters : IObjectCollection<Counter>
    {
    }
}
