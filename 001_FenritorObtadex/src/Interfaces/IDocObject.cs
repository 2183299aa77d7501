/*
 * A label object of a document: a draw plugin that the document's object collections hold.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IDocObject : IDrawPlugin
    {
    }
}
