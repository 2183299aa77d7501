using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Semi DrawPlugin object
    /// </summary>
    public abstract class DocObject : DrawPlugin, IDocObject
    {
        internal DocObject(IDispatch obj) : base(obj) { }
    }
}
