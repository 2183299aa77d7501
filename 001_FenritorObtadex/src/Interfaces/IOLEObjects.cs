/*
 * The OLE objects of a document, a keyed collection.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IOLEObjects : IObjectCollection<OLEObject>
    {
    }
}
