/*
 * Exposes an object's COM IDispatch so it can be invoked late-bound.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IDispatcher
    {
        IDispatch Dispatcher { get; }
    }
}
