/*
 * A generic keyed collection, covariant in T through out, indexed by string key or integer
 * position, with Add by key and Remove by either.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IObjectCollection<out T>
    {
        int Count { get; }
        T Add(string key);
        T this[string key] { get; }
        T this[int index] { get; }
        void Remove(string key);
        void Remove(int index);
    }
}
