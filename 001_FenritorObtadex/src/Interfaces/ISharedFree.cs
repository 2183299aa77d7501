/*
 * A shared free variable: a named shared object with a value.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface ISharedFree : ISharedObject
    {
    }
}
