using System.Collections;
using System.Collections.Generic;
using System.IO;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Represents the recent files.
    /// </summary>
    public class RecentFiles : IRecentFiles, IEnumerable<RecentFile>, IEnumerable, IDispatchCollection<RecentFile>, IDisposableDispatcher, IDispatcher
    {
        private IDispatch _iRecentFiles;

        private readonly Application _app;

        private static int _dispMaximum = 3;
        private static int _dispCount = 4;
        private static int _dispAdd = 5;
        private static int _dispItem = 6;
        private static int _dispClear = 7;
        private static int _dispRemove = 8;

        private List<RecentFile> _recentFilesList = new List<RecentFile>();

        internal RecentFiles(Application app, IDispatch obj)
        {
            _app = app;
            _iRecentFiles = obj;
        }

        /// <summary>
        /// Gets the parent application.
        /// </summary>
        public Application Application => _app;

        /// <summary>
        /// Gets or sets the maximum number of recently opened files in the list.
        /// </summary>
        public int Maximum
        {
            get { return DispatchUtility.GetProperty<int>(_iRecentFiles, _dispMaximum); }
            set { DispatchUtility.SetProperty(_iRecentFiles, _dispMaximum, new object[] { value }); }
        }

        /// <summary>
        /// Gets the number of recently opened files in the list.
        /// </summary>
        public int Count => DispatchUtility.GetProperty<int>(_iRecentFiles, _dispCount);

        /// <summary>
        /// Gets the specified recent file within the collection.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>The <see cref="RecentFile"/> object at the specified index.</returns>
        public RecentFile this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    return null;
                }

                var disp = DispatchUtility.InvokeMember<IDispatch>(_iRecentFiles, _dispItem, new object[] { (index + 1) });

                if (disp != null)
                {
                    return ResolveByDispatch(disp);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the IDispatch associated with the collection.
        /// </summary>
        public IDispatch Dispatcher => _iRecentFiles;

        /// <summary>
        /// Adds a file to the top of the list of recently opened files.
        /// </summary>
        /// <param name="key">Path and name of the file to be added to the list.</param>
        /// <param name="readOnly">Boolean value indiaging whether a file added to the list was opened as read-only.</param>
        /// <returns>recent file added.</returns>
        ///  To be used when programmatically opening a file; opening a file from the File menu adds the file automatically.
        public RecentFile Add(string key, bool readOnly = false)
        {
            var disp = DispatchUtility.InvokeMember<IDispatch>(_iRecentFiles, _dispAdd, new object[] { key, readOnly });

            return ResolveByDispatch(disp);
        }

        /// <summary>
        /// Remove specified recent file.
        /// </summary>
        /// <param name="fullPathName">
        /// Path and name of the file to be removed from the list.
        /// Default: Name of the active file with its path.
        /// </param>
        public void Remove(string fullPathName)
        {
            for (int i = 0; i < Count; i++)
            {
                var recentFile = this[i];

                if (string.Compare(fullPathName, Path.Combine(recentFile.Path, recentFile.Name), true) == 0)
                {
                    Remove(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Remove specified recent file by index.
        /// </summary>
        /// <param name="index">The specified recent file index.</param>
        public void Remove(int index)
        {
            var disp = DispatchUtility.InvokeMember<IDispatch>(_iRecentFiles, _dispItem, new object[] { (index + 1) });

            if (disp != null)
            {
                DispatchUtility.InvokeMember(_iRecentFiles, _dispRemove, new object[] { (index + 1) });
                RemoveByDispatch(disp);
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

        public IEnumerator<RecentFile> GetEnumerator()
        {
            int count = Count;
            for (int i = 0; i < count; ++i)
            {
                yield return this[i];
            }
        }

        RecentFile IDispatchCollection<RecentFile>.ResolveByDispatch(IDispatch disp)
        {
            return ResolveByDispatch(disp);
        }

        internal RecentFile ResolveByDispatch(IDispatch disp)
        {
            return DispatchCollectionHelper.ResolveByDispatch
                (this, _recentFilesList, disp, () => new RecentFile(this.Application, disp));
        }

        void IDispatchCollection<RecentFile>.RemoveByDispatch(IDispatch disp, bool bDispose)
        {
            RemoveByDispatch(disp, bDispose);
        }

        internal void RemoveByDispatch(IDispatch disp, bool bDispose = true)
        {
            DispatchCollectionHelper.RemoveByDispatch(this, _recentFilesList, disp, bDispose);
        }

        /// <summary>
        /// Indicates whether or not the object has been disposed. 
        /// </summary>
        public bool IsDisposed { get; internal set; }

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        internal void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            foreach (RecentFile item in _recentFilesList)
            {
                item.Dispose();
            }

            _recentFilesList.Clear();

            if (null != _iRecentFiles)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(_iRecentFiles)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_iRecentFiles);
                _iRecentFiles = null;
            }

            IsDisposed = true;
        }
    }
}
