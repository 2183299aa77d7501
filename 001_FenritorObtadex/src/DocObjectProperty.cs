/*
 * Wraps a COM dispatch object that holds one property of a document object. Each C# property
 * becomes a late-bound get or set by fixed dispatch ID through DispatchUtility. Values cross as
 * the type each accessor names: Value and Tag pass an untyped object through, while DataType stays
 * a raw short, and ID can only be read. The wrapper owns the COM reference. Explicit dispose
 * releases it and suppresses finalization, so the finalizer runs only if the wrapper was never
 * disposed.
 */
using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class DocObjectProperty : IDocObjectProperty, IDisposableDispatcher, IDispatcher
    {
        /// <summary>
        /// Dispatch IDs run 1 to 8 in member order, and each getter and setter shares one ID, so
        /// changing a value moves both directions of that member.
        /// </summary>
        private static int _dispName = 1;
        private static int _dispDataType = 2;
        private static int _dispValue = 3;
        private static int _dispID = 4;
        private static int _dispEntries = 5;
        private static int _dispLocked = 6;
        private static int _dispTag = 7;
        private static int _dispHidden = 8;
        private IDispatch _iDocObjectProperty;

        internal DocObjectProperty(IDispatch obj)
        {
            _iDocObjectProperty = obj;
        }

        ~DocObjectProperty()
        {
            Dispose(false);
        }

        public string Name
        {
            get => DispatchUtility.GetProperty<string>(_iDocObjectProperty, _dispName);
            set => DispatchUtility.SetProperty(_iDocObjectProperty, _dispName, value);
        }

        public short DataType
        {
            get => DispatchUtility.GetProperty<short>(_iDocObjectProperty, _dispDataType);
            set => DispatchUtility.SetProperty(_iDocObjectProperty, _dispDataType, value);
        }

        public object Value
        {
            get => DispatchUtility.GetProperty<object>(_iDocObjectProperty, _dispValue);
            set => DispatchUtility.SetProperty(_iDocObjectProperty, _dispValue, value);
        }

        public int ID => DispatchUtility.GetProperty<int>(_iDocObjectProperty, _dispID);

        public string Entries
        {
            get => DispatchUtility.GetProperty<string>(_iDocObjectProperty, _dispEntries);
            set => DispatchUtility.SetProperty(_iDocObjectProperty, _dispEntries, value);
        }

        public bool Locked
        {
            get => DispatchUtility.GetProperty<bool>(_iDocObjectProperty, _dispLocked);
            set => DispatchUtility.SetProperty(_iDocObjectProperty, _dispLocked, value);
        }

        public object Tag
        {
            get => DispatchUtility.GetProperty<object>(_iDocObjectProperty, _dispTag);
            set => DispatchUtility.SetProperty(_iDocObjectProperty, _dispTag, value);
        }

        public bool Hidden
        {
            get => DispatchUtility.GetProperty<bool>(_iDocObjectProperty, _dispHidden);
            set => DispatchUtility.SetProperty(_iDocObjectProperty, _dispHidden, value);
        }

        #region IDispatcher Members

        public bool IsDisposed { get; private set; }

        public IDispatch Dispatcher => _iDocObjectProperty;

        #endregion

        #region IDisposableDispatcher Members

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        internal void Dispose()
        {
            Dispose(true);
            // Once disposal has run, suppressing finalization stops the finalizer from visiting a
            // wrapper whose reference is already released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag does not change behaviour here. Both paths release only the COM
        /// reference, and the IsDisposed guard makes a second call return at once.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            if (_iDocObjectProperty != null)
            {
                if (Marshal.IsComObject(_iDocObjectProperty)) Marshal.ReleaseComObject(_iDocObjectProperty);
                _iDocObjectProperty = null;
            }

            IsDisposed = true;
        }

        #endregion
    }
}
