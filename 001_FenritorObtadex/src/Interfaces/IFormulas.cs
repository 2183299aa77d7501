/*
 * The formula variables of a document, a keyed collection.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IFormulas : IObjectCollection<Formula>
    {
    }
}
