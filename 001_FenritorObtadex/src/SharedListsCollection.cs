using System;
using System.Collections;
using System.Collections.Generic;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Represents a collection of <see cref="SharedLists"/>.
    /// </summary>
    public class SharedListsCollection : ISharedListsCollection, IEnumerable<SharedLists>, IEnumerable, IDisposableDispatcher, IDispatcher, IDispatchCollection<SharedLists>
    { 
        private IDispatch _iSharedListsCollection;
        protected internal int _dispCount = 257;
        protected internal int _dispItem = 258;
        protected internal int _dispAdd = 259;
        protected internal int _dispRemove = 260;
        protected internal int _dispRefresh = 261;
        protected internal int _dispWrite = 262;
        protected internal int _dispShowDialog = 263;

        private List<SharedLists> _sharedLists = new List<SharedLists>();

        internal SharedListsCollection(IDispatch obj)
        {
            _iSharedListsCollection = obj;
        }

        #region COM Visible Methods
        /// <summary>
        /// Displays the collection of shared list variables, enabling attribute editing and value for list variables.
        /// </summary>
        /// <param name="hParent">A valid window handle specifying the parent window of the dialog box.</param>
        /// <returns>Returns True if data has been updated, otherwise False.</returns>
        public bool ShowDialog(IntPtr hParent)
        {
            return DispatchUtility.InvokeMember<bool>(_iSharedListsCollection, _dispShowDialog, new object[] { hParent.ToInt32() });
        }

        /// <summary>
        /// Refreshes the collection of shared variables from its template file.
        /// </summary>
        public void Refresh()
        {
            DispatchUtility.InvokeMember(_iSharedListsCollection, _dispRefresh, new object[] { });
        }

        /// <summary>
        /// Writes the collection of shared variables to its template file.
        /// </summary>
        /// <returns>Returns True if successful, otherwise False.</returns>
        public bool Write()
        {
            return DispatchUtility.InvokeMember<bool>(_iSharedListsCollection, _dispWrite, new object[] { });
        }

        #endregion

        #region COM Visible Properties

        /// <summary>
        /// Gets the number of shared list variables in the collection.
        /// </summary>
        public int Count => DispatchUtility.GetProperty<int>(_iSharedListsCollection, _dispCount);

        /// <summary>
        /// Gets the IDispatch associated with the collection.
        /// </summary>
        public IDispatch Dispatcher => _iSharedListsCollection;

        #endregion

        /// <summary>
        /// Indicates whether or not the object has been disposed. 
        /// </summary>
        public bool IsDisposed { get; protected set; }

        #region Get Methods

        /// <summary>
        /// Gets lists item by specified name.
        /// </summary>
        /// <returns></returns>
        public SharedLists this[string name]
        {
            get
            {
                var disp = DispatchUtility.InvokeMember<IDispatch>
                (_iSharedListsCollection, _dispItem, new object[] { name });

                if (disp == null)
                {
                    return null;
                }

                return this.ResolveByDispatch(disp);
            }
        }

        /// <summary>
        /// Gets lists item by specified index.
        /// </summary>
        /// <returns></returns>
        public SharedLists this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    return null;
                }

                var disp = DispatchUtility.InvokeMember<IDispatch>(_iSharedListsCollection, _dispItem, new object[] { (index + 1) });

                if (disp == null) {
                    return null;
                }

                return ResolveByDispatch(disp);
            }
        }

        #endregion

        /// <summary>
        /// Adds a list to the collection.
        /// </summary>
        /// <param name="name">Name of the list.</param>
        /// <returns>added list.</returns>
        /// <remarks>Lists are always added to the end of the collection.</remarks>
        public virtual SharedLists Add(string name = "")
        {
            var disp = DispatchUtility.InvokeMember<IDispatch>(_iSharedListsCollection, _dispAdd, new object[] { name });
            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Removes a specific list from the collection.
        /// </summary>
        /// <param name="name"> The specified name of list.</param>
        public virtual void Remove(string name)
        {
            if (!String.IsNullOrEmpty(name))
            {
                var disp = DispatchUtility.InvokeMember<IDispatch>(_iSharedListsCollection, _dispItem, new object[] { name });

                if (disp != null)
                {
                    DispatchUtility.InvokeMember(_iSharedListsCollection, _dispRemove, new object[] { name });
                    RemoveByDispatch(disp);
                }
            }
        }

        /// <summary>
        /// Removes a specific list from the collection.
        /// </summary>
        /// <param name="index">The specified index of list.</param>
        public virtual void Remove(int index)
        {
            if (index >= 0 && index < Count)
            {
                var disp = DispatchUtility.InvokeMember<IDispatch>(_iSharedListsCollection, _dispItem, new object[] { (index + 1) });

                if (disp != null)
                {
                    DispatchUtility.InvokeMember(_iSharedListsCollection, _dispRemove, new object[] { (index + 1) });
                    RemoveByDispatch(disp);
                }
            }
        }

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        internal virtual void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            foreach (SharedLists item in _sharedLists)
            {
                (item as IDisposableDispatcher)?.Dispose();
            }

            _sharedLists.Clear();

            if (null != _iSharedListsCollection)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(_iSharedListsCollection)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_iSharedListsCollection);
                _iSharedListsCollection = null;
            }

            IsDisposed = true;
        }

        public IEnumerator<SharedLists> GetEnumerator()
        {
            int count = Count;

            for (int i = 0; i < count; ++i)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            int count = Count;

            for (int i = 0; i < count; ++i)
            {
                yield return this[i];
            }
        }

        SharedLists IDispatchCollection<SharedLists>.ResolveByDispatch(IDispatch disp)
        {
            return ResolveByDispatch(disp);
        }

        internal SharedLists ResolveByDispatch(IDispatch disp)
        {
            return DispatchCollectionHelper.ResolveByDispatch(
                this, _sharedLists, disp, () => new SharedLists(disp));
        }

        void IDispatchCollection<SharedLists>.RemoveByDispatch(IDispatch disp, bool bDispose)
        {
            RemoveByDispatch(disp, bDispose);
        }

        internal void RemoveByDispatch(IDispatch disp, bool bDispose = true)
        {
            DispatchCollectionHelper.RemoveByDispatch(this, _sharedLists, disp, bDispose);
        }
    }
}
