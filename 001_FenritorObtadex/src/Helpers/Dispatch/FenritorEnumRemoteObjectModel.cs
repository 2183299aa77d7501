/*
 * Internal contracts for finding and removing items by their IDispatch, and for dispatchers that
 * report and perform their own disposal.
 */
namespace Fenritor.Obtadex.Helpers.Dispatch
{
    internal interface IDispatchCollection<T>
    {
        T ResolveByDispatch(Interfaces.IDispatch disp);
        void RemoveByDispatch(Interfaces.IDispatch disp, bool bDispose = true);
    }

    internal interface IDisposableDispatcher : Interfaces.IDispatcher
    {
        bool IsDisposed { get; }
        void Dispose();
    }
}
