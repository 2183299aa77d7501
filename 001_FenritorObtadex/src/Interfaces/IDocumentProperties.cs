/*
 * Read-only lookup of a document's properties by name or by integer position, with a short Count.
 */
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IDocumentProperties
    {
        short Count { get; }
        DocumentProperty this[string key] { get; }
        DocumentProperty this[int key] { get; }
    }
}
