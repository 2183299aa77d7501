/*
 * Exposes a COM dispatch collection through late-bound calls made with DispatchUtility, and hands
 * its items out as Dialog wrappers kept in _dialogsList. Both indexers and both enumerators route
 * each fetched dispatch object through ResolveByDispatch, which hands the lookup to
 * DispatchCollectionHelper along with a factory for new wrappers. Disposal disposes every cached
 * wrapper, empties the cache, then releases the collection object.
 */
using System;
using System.Collections.Generic;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex {
    public class Dialogs : IDialogs, IEnumerable<Dialog>, IDispatchCollection<Dialog>, IDisposableDispatcher {
        internal Dialogs(IDispatch obj) {
            this._iDialogs = obj;
        }

        public bool IsDisposed { get; private set; }

        public IDispatch Dispatcher {
            get {
                return this._iDialogs;
            }
        }

        public short Count {
            get {
                return DispatchUtility.GetProperty<short>(this._iDialogs, _dispCount);
            }
        }

        public Dialog this[DialogType key] {
            get {
                // The enum value is cast to short and passed as the item argument; a null result
                // from the call yields null instead of a wrapper.
                var disp = DispatchUtility.InvokeMember<IDispatch>(this._iDialogs, _dispItem, (short)key);
                if (disp != null) {
                    return ResolveByDispatch(disp);
                }

                return null;
            }
        }

        public Dialog this[Int32 index] {
            get {
                // Count is a fresh COM call on every access, and out-of-range positions give null
                // rather than an exception.
                if (index < 0 || index >= Count) {
                    return null;
                }

                // Converts the zero-based index to the one-based position the collection expects,
                // so index 0 asks for item 1.
                var disp = DispatchUtility.InvokeMember<IDispatch>(this._iDialogs, _dispItem, (short)(index + 1));
                if (disp != null) {
                    return ResolveByDispatch(disp);
                }

                return null;
            }
        }

        Dialog IDispatchCollection<Dialog>.ResolveByDispatch(IDispatch disp) {
            return ResolveByDispatch(disp);
        }

        internal Dialog ResolveByDispatch(IDispatch disp) {
            // The factory wraps the same dispatch object that was passed in.
            return DispatchCollectionHelper.ResolveByDispatch<Dialog>(this, this._dialogsList, disp, () => { return new Dialog(disp); });
        }

        internal void RemoveByDispatch(IDispatch disp, bool bDispose = true) {
            DispatchCollectionHelper.RemoveByDispatch<Dialog>(this, this._dialogsList, disp, bDispose);
        }

        void IDispatchCollection<Dialog>.RemoveByDispatch(IDispatch disp, bool bDispose) {
            RemoveByDispatch(disp, bDispose);
        }

        public IEnumerator<Dialog> GetEnumerator() {
            // Count is read once, so the loop bound is fixed for the whole enumeration.
            var count = Count;
            for (var n = 0; n < count; n++) {
                yield return this[n];
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            var count = Count;
            for (var n = 0; n < count; n++) {
                yield return this[n];
            }
        }

        void IDisposableDispatcher.Dispose() {
            Dispose();
        }

        internal void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(Boolean bDisposing) {
            // Wrappers are disposed before the collection is released; Dispatcher returns null
            // afterwards.
            foreach (var dialog in this._dialogsList) {
                dialog.Dispose();
            }
            _dialogsList.Clear();

            if (_iDialogs != null) {
                if (System.Runtime.InteropServices.Marshal.IsComObject(_iDialogs)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_iDialogs);
                _iDialogs = null;
            }
            IsDisposed = true;
        }

        private IDispatch _iDialogs;
        /// <summary>
        /// Dispatch ids used for the Count property and for item lookup.
        /// </summary>
        private static Int32 _dispCount = 1;
        private static Int32 _dispItem = 4;

        private List<Dialog> _dialogsList = new List<Dialog>();
    }
}
