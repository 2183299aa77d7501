/*
 * The date and time variables of a document, a keyed collection.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IDates : IObjectCollection<DateTime>
    {
    }
}
