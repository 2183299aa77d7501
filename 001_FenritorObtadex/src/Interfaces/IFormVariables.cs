/*
 * The form variables of a document, a keyed collection of free variables.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IFormVariables : IObjectCollection<Free>
    {
    }
}
