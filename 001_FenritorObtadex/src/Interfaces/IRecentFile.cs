/*
 * One recent-file entry with a path and a name; Open returns the Document.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IRecentFile
    {
        string Path { get; }
        string Name { get; }
        Document Open();
    }
}
