/*
 * The images of a document, a keyed collection whose Parent is the document's objects.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IImages : IObjectCollection<ImageObject>
    {
        DocObjects Parent { get; }
    }
}
