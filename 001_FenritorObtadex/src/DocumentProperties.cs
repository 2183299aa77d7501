/*
 * Wraps the collection of a document's built-in properties and hands its items out as
 * DocumentProperty wrappers, one per automation object, cached through DispatchCollectionHelper.
 * Items are looked up by name or by zero-based index (sent 1-based). Dispose disposes every cached
 * wrapper, then releases the collection.
 */
using System.Collections.Generic;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// The collection keeps one wrapper per property object it hands out, in _propertiesList, and
    /// owns those wrappers: they live until this collection is disposed or the helper removes them.
    /// </summary>
    public class DocumentProperties : IDocumentProperties, IDispatchCollection<DocumentProperty>, IDisposableDispatcher
    {
        /// <summary>
        /// Fixed dispatch IDs on the properties collection: 1 reads the count, 2 fetches one item
        /// by name or by 1-based position.
        /// </summary>
        private static int _dispCount = 1;
        private static int _dispItem = 2;
        private IDispatch _iProperties;
        private List<DocumentProperty> _propertiesList = new List<DocumentProperty>();

        internal DocumentProperties(IDispatch obj)
        {
            _iProperties = obj;
        }

        /// <summary>
        /// Count is not cached; each read asks the application again, so the bounds check in the
        /// int indexer costs its own call.
        /// </summary>
        public short Count => DispatchUtility.GetProperty<short>(_iProperties, _dispCount);

        public DocumentProperty this[string key]
        {
            get
            {
                // The string key goes to the application unchanged; a null dispatch back gives
                // null instead of a wrapper.
                var disp = DispatchUtility.InvokeMember<IDispatch>(_iProperties, _dispItem, key);
                return disp != null ? ResolveByDispatch(disp) : null;
            }
        }

        public DocumentProperty this[int key]
        {
            get
            {
                // Out-of-range keys return null without calling the application; with a Count of
                // 3, keys 0 to 2 pass and 3 or -1 return null.
                if (key < 0 || key >= Count)
                    return null;

                // The application counts items from 1, so key 0 is sent as 1 and key 2 as 3.
                var disp = DispatchUtility.InvokeMember<IDispatch>(_iProperties, _dispItem, key + 1);
                return disp != null ? ResolveByDispatch(disp) : null;
            }
        }

        public IDispatch Dispatcher => _iProperties;

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// The explicit interface members forward to the internal ones, so the helper and this
        /// class share one path.
        /// </summary>
        DocumentProperty IDispatchCollection<DocumentProperty>.ResolveByDispatch(IDispatch disp)
        {
            return ResolveByDispatch(disp);
        }

        internal DocumentProperty ResolveByDispatch(IDispatch disp)
        {
            // The factory captures disp, so any wrapper the helper builds wraps the same dispatch
            // it was asked to resolve.
            return DispatchCollectionHelper.ResolveByDispatch(this, _propertiesList, disp, () => new DocumentProperty(disp));
        }

        void IDispatchCollection<DocumentProperty>.RemoveByDispatch(IDispatch disp, bool bDispose)
        {
            DispatchCollectionHelper.RemoveByDispatch(this, _propertiesList, disp, bDispose);
        }

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        internal void Dispose()
        {
            // A second Dispose returns here; IsDisposed is set only after the wrappers and the
            // collection are released.
            if (IsDisposed)
                return;

            // Each cached wrapper releases its own property object before the collection that
            // produced them is released.
            foreach (var property in _propertiesList)
            {
                property.Dispose();
            }
            _propertiesList.Clear();

            if (_iProperties != null)
            {
                // ReleaseComObject applies only to runtime callable wrappers; the field is nulled
                // either way, so Dispatcher returns null afterwards.
                if (System.Runtime.InteropServices.Marshal.IsComObject(_iProperties)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_iProperties);
                _iProperties = null;
            }

            IsDisposed = true;
        }
    }
}
