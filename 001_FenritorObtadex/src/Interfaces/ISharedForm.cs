/*
 * A shared form variable: a named shared object with a value.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface ISharedForm : ISharedObject
    {
    }
}
