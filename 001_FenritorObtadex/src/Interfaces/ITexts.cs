/*
 * The texts of a document, a keyed collection whose Parent is the document's objects.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface ITexts : IObjectCollection<Text>
    {
        DocObjects Parent { get; }
    }
}
