/*
 * Wraps four kinds of shared automation objects: counters, forms, free variables and lists. Each
 * wrapper holds one IDispatch and forwards property reads and writes as late-bound calls by fixed
 * dispatch id. Counters, forms and free variables expose Name and Value, while lists expose only
 * Value. Every class uses the same disposal pattern: the internal Dispose, the
 * IDisposableDispatcher entry point and the finalizer all end in Dispose(bool), which releases the
 * object at most once and clears the field, so Dispatcher returns null afterwards.
 */
using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Wraps a shared counter whose name and value are both exchanged as strings.
    /// </summary>
    public class SharedCounter : ISharedCounter, IDisposableDispatcher
    {
        #region Dispach Id

        /// <summary>
        /// Name and Value use the same ids, 257 and 258, as in SharedForm and SharedFree.
        /// </summary>
        static int _dispName = 257;
        static int _dispValue = 258;
        static int _dispRefresh = 260;
        static int _dispFileName = 261;

        #endregion Dispach Id

        #region Private Fields

        private IDispatch _iSharedCounter;
        /// <summary>
        /// Records whether the object has been released, so the body of Dispose(bool) runs only
        /// once.
        /// </summary>
        private bool _disposed;

        #endregion Private Fields

        #region Internal Constructor

        internal SharedCounter(IDispatch obj)
        {
            this._iSharedCounter = obj;
        }

        #endregion Internal Constructor

        #region Destructor

        /// <summary>
        /// Runs only when Dispose was not called explicitly. It still releases the automation
        /// object.
        /// </summary>
        ~SharedCounter()
        {
            this.Dispose(false);
        }

        #endregion Destructor

        #region Public Properties

        public string Name
        {
            get
            {
                return this._iSharedCounter.GetProperty<string>(_dispName);
            }
            set
            {
                this._iSharedCounter.SetProperty(_dispName, value);
            }
        }

        public string Value
        {
            get
            {
                // Each read is a fresh automation call with nothing cached, so two reads can
                // differ if the shared value changes between them.
                return this._iSharedCounter.GetProperty<string>(_dispValue);
            }
            set
            {
                this._iSharedCounter.SetProperty(_dispValue, value);
            }
        }

        #endregion Public Properties

        #region IDisposable Members

        public IDispatch Dispatcher
        {
            get
            {
                return this._iSharedCounter;
            }
        }

        public bool IsDisposed
        {
            get
            {
                return this._disposed;
            }
        }

        void IDisposableDispatcher.Dispose()
        {
            this.Dispose();
        }

        internal void Dispose()
        {
            this.Dispose(true);
            // Stops the finalizer from running after explicit disposal. Dispose(bool) would return
            // early in any case, because _disposed is already set.
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing /* Part of standard implementation */)
        {
            if (this._disposed)
                return;

            if (this._iSharedCounter != null)
            {
                // Releases the runtime callable wrapper's reference. Clearing the field means
                // Dispatcher returns null afterwards.
                if (Marshal.IsComObject(this._iSharedCounter)) Marshal.ReleaseComObject(this._iSharedCounter);
                this._iSharedCounter = null;
            }

            this._disposed = true;
        }

        #endregion IDisposable Members
    }

    /// <summary>
    /// Wraps a shared form object, with the same structure and dispatch ids as SharedCounter.
    /// </summary>
    public class SharedForm : ISharedForm, IDisposableDispatcher
    {
        #region Dispach Id

        static int _dispName = 257;
        static int _dispValue = 258;
        static int _dispRefresh = 260;
        static int _dispFileName = 261;

        #endregion Dispach Id

        #region Private Fields

        /// <summary>
        /// The owned automation object, released once by Dispose(bool).
        /// </summary>
        private IDispatch _iSharedForm;
        private bool _disposed;

        #endregion Private Fields

        #region Internal Constructor

        internal SharedForm(IDispatch obj)
        {
            this._iSharedForm = obj;
        }

        #endregion Internal Constructor

        #region Destructor

        ~SharedForm()
        {
            this.Dispose(false);
        }

        #endregion Destructor

        #region Public Properties

        public string Name
        {
            get
            {
                return this._iSharedForm.GetProperty<string>(_dispName);
            }
            set
            {
                this._iSharedForm.SetProperty(_dispName, value);
            }
        }

        public string Value
        {
            get
            {
                // Value is exchanged as a string in both directions, with no conversion in this
                // wrapper.
                return this._iSharedForm.GetProperty<string>(_dispValue);
            }
            set
            {
                this._iSharedForm.SetProperty(_dispValue, value);
            }
        }

        #endregion Public Properties

        #region IDisposable Members

        public IDispatch Dispatcher
        {
            get
            {
                return this._iSharedForm;
            }
        }

        public bool IsDisposed
        {
            get
            {
                return this._disposed;
            }
        }

        void IDisposableDispatcher.Dispose()
        {
            this.Dispose();
        }

        internal void Dispose()
        {
            this.Dispose(true);
            // Without this call, the finalizer would still run later and return early on
            // _disposed.
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing /* Part of standard implementation */)
        {
            if (this._disposed)
                return;

            if (this._iSharedForm != null)
            {
                // Decrements the wrapper's reference count and then drops the field, so a second
                // Dispose finds nothing to release.
                if (Marshal.IsComObject(this._iSharedForm)) Marshal.ReleaseComObject(this._iSharedForm);
                this._iSharedForm = null;
            }

            this._disposed = true;
        }

        #endregion IDisposable Members
    }

    /// <summary>
    /// Wraps a shared free variable. Unlike the counter and form, it keeps its disposed state in an
    /// auto-property with an internal setter.
    /// </summary>
    public class SharedFree : ISharedFree, IDisposableDispatcher
    {
        #region Private Fields

        /// <summary>
        /// The owned automation object that Name and Value forward to.
        /// </summary>
        private IDispatch _iSharedFree;

        #endregion Private Fields

        #region Dispach Id

        static int _dispName = 257;
        static int _dispValue = 258;
        static int _dispIndice = 259;
        static int _dispRefresh = 260;
        static int _dispFileName = 261;

        #endregion Dispach Id

        #region Internal Constructor

        internal SharedFree(IDispatch obj)
        {
            this._iSharedFree = obj;
        }

        #endregion Internal Constructor

        #region Destructor

        ~SharedFree()
        {
            this.Dispose(false);
        }

        #endregion Destructor

        #region Public Properties

        public string Name
        {
            get
            {
                return this._iSharedFree.GetProperty<string>(_dispName);
            }
            set
            {
                this._iSharedFree.SetProperty(_dispName, value);
            }
        }

        public string Value
        {
            get
            {
                // Read straight from the automation object on every access.
                return this._iSharedFree.GetProperty<string>(_dispValue);
            }
            set
            {
                this._iSharedFree.SetProperty(_dispValue, value);
            }
        }


        #endregion Public Properties

        #region IDisposable Members

        public IDispatch Dispatcher
        {
            get
            {
                return this._iSharedFree;
            }
        }

        /// <summary>
        /// Dispose(bool) checks this flag first. Once any code in the assembly sets it to true, no
        /// release happens through this class.
        /// </summary>
        public bool IsDisposed { get; internal set; }

        void IDisposableDispatcher.Dispose()
        {
            this.Dispose();
        }

        internal void Dispose()
        {
            this.Dispose(true);
            // Suppresses finalization so that the release happens only on this explicit path.
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing /* Part of standard implementation */)
        {
            if (this.IsDisposed)
                return;

            if (this._iSharedFree != null)
            {
                if (Marshal.IsComObject(this._iSharedFree)) Marshal.ReleaseComObject(this._iSharedFree);
                this._iSharedFree = null;
            }

            this.IsDisposed = true;
        }

        #endregion IDisposable Members
    }

    /// <summary>
    /// Wraps a shared list and exposes only its Value. Its constructor sits after the disposal
    /// members but works like the others.
    /// </summary>
    public class SharedList : ISharedList, IDisposableDispatcher
    {
        #region Private Fields

        /// <summary>
        /// Disposed state backing IsDisposed, set once the release in Dispose(bool) has finished.
        /// </summary>
        private bool _disposed;

        private IDispatch _iSharedList;

        #endregion Private Fields

        #region Dispach Id

        /// <summary>
        /// Uses the same value id, 258, as the other shared types in this file.
        /// </summary>
        private static int _dispValue = 258;

        #endregion Dispach Id

        #region Properties

        public string Value
        {
            get
            {
                // Each read issues one automation call and returns the string as the object
                // provides it.
                return this._iSharedList.GetProperty<string>(_dispValue);
            }
            set
            {
                this._iSharedList.SetProperty(_dispValue, value);
            }
        }

        #endregion Properties

        #region IDisposable Members

        public bool IsDisposed
        {
            get
            {
                return this._disposed;
            }
        }

        public IDispatch Dispatcher
        {
            get
            {
                return this._iSharedList;
            }
        }

        void IDisposableDispatcher.Dispose()
        {
            this.Dispose();
        }

        internal void Dispose()
        {
            this.Dispose(true);
            // Suppresses the finalizer once the object is released on this path.
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing /* Part of standard implementation */)
        {
            if (this._disposed)
                return;

            if (this._iSharedList != null)
            {
                // Releases the automation reference and clears the field, which makes repeat calls
                // harmless.
                if (Marshal.IsComObject(this._iSharedList)) Marshal.ReleaseComObject(this._iSharedList);
                this._iSharedList = null;
            }

            this._disposed = true;
        }

        #endregion IDisposable Members

        /// <summary>
        /// Takes ownership of the automation object, which Dispose(bool) releases later.
        /// </summary>
        internal SharedList(IDispatch obj)
        {
            this._iSharedList = obj;
        }
    }
}
