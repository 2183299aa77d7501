/*
 * Presents shared free variables behind a COM dispatch object, using the shared data source
 * collection with its own dispatch ids and SharedFree as the item type.
 */
using Fenritor.Obtadex.Collections;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Represents a collection of <see cref="SharedFree"/> within a <see cref="Document"/>.
    /// </summary>
    public class SharedFrees : SharedDataSourceCollection<SharedFree>, ISharedFrees
    {
        internal SharedFrees(IDispatch obj) : base(obj)
        {
            _dispCount = 257;
            _dispItem = 258;
            _dispAdd = 259;
            _dispRemove = 260;
            _dispShowDialog = 262;
            _dispRefresh = 263;
            _dispWrite = 264;
        }

        protected override SharedFree CreateNewDataSource(IDispatch disp)
        {
            // Each item dispatch is wrapped in a new SharedFree.
            return new SharedFree(disp);
        }
    }
}
