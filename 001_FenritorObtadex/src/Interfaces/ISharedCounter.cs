/*
 * A shared counter: a named shared object with a value.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface ISharedCounter : ISharedObject
    {
    }
}
