/*
 * The free variables of a document, a keyed collection.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IFreeVariables : IObjectCollection<Free>
    {
    }
}
