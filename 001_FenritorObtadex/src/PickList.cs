/*
 * Wraps one automation pick-list object behind IPickList and turns each property read, property
 * write and method into a late-bound call chosen by a fixed dispatch id. Callers use zero-based
 * indexes. GetValue and SetValue add one before each call, and DefaultId shifts the stored default
 * the same way but passes negative values through unchanged. Enumeration reads Count once and then
 * fetches each entry through the indexer. Dispose, whether reached directly, through
 * IDisposableDispatcher or from the finalizer, releases the object once and clears the field,
 * after which Dispatcher returns null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class PickList : IPickList, IEnumerable<string>, IDisposableDispatcher
    {

        #region Dispach Id

        /// <summary>
        /// Dispatch ids sent to the automation object. Each member below must use the id of the
        /// member it reaches, or the call lands on a different property or method.
        /// </summary>
        static int _dispName = 257;
        static int _dispShared = 258;
        static int _dispDefaultId = 259;
        static int _dispGetValue = 337;
        static int _dispSetValue = 338;
        static int _dispAddValue = 339;
        static int _dispDeleteValue = 340;
        static int _dispGetSize = 341;
        static int _dispShowDialog = 342;
        static int _dispVariableName = 260;
        static int _dispVariableSeparator = 261;
        static int _dispVariableDefaultTagItem = 262;
        static int _dispLoadSharedList = 343;

        #endregion Dispach Id

        #region Private Fields

        /// <summary>
        /// The automation object that every member calls into. This wrapper owns it and sets it to
        /// null once it is released.
        /// </summary>
        private IDispatch _iPickList;

        #endregion Private Fields

        #region Internal Constructor

        internal PickList(IDispatch obj)
        {
            this._iPickList = obj;
        }

        #endregion Internal Constructor

        #region Destructor

        /// <summary>
        /// Runs only if Dispose was not called, since Dispose suppresses finalization. It still
        /// releases the automation object.
        /// </summary>
        ~PickList()
        {
            this.Dispose(false);
        }

        #endregion Destructor

        #region Public Properties

        public int Count
        {
            get
            {
                // The size comes back as a 16-bit value and is widened to int.
                return Convert.ToInt32(_iPickList.InvokeMember<Int16>(_dispGetSize));
            }
        }

        /// <summary>
        /// Takes a zero-based index. GetValue and SetValue convert it, so this[0] reaches entry 1
        /// of the automation object.
        /// </summary>
        public string this[int id]
        {
            get
            {
                return this.GetValue(id);
            }
            set
            {
                this.SetValue(id, value);
            }
        }

        public string Name
        {
            get
            {
                return this._iPickList.GetProperty<string>(_dispName);
            }
            set
            {
                this._iPickList.SetProperty(_dispName, value);
            }
        }

        public bool Shared
        {
            get
            {
                return this._iPickList.GetProperty<bool>(_dispShared);
            }
            set
            {
                this._iPickList.SetProperty(_dispShared, value);
            }
        }

        public int DefaultId
        {
            get
            {
                int value = Convert.ToInt32(this._iPickList.GetProperty<Int16>(_dispDefaultId));

                // Non-negative values are one-based and are shifted down, so 3 becomes 2 and 0
                // becomes -1. Negative values are returned unchanged.
                return value < 0 ? value : value - 1;
            }
            set
            {
                // Mirrors the getter: 2 is stored as 3, and negative values are stored as given.
                // Convert.ToInt16 throws OverflowException if the result leaves the 16-bit range,
                // for example when 32767 is shifted to 32768.
                this._iPickList.SetProperty(_dispDefaultId, Convert.ToInt16(value < 0 ? value : value + 1));
            }
        }

        #endregion Public Properties

        #region Public Methods

        public bool Add(string sValue)
        {
            return this._iPickList.InvokeMember<bool>(_dispAddValue, sValue);
        }

        /// <summary>
        /// Both Remove overloads use the same dispatch id. The argument type, short or string,
        /// decides how the entry is identified.
        /// </summary>
        public bool Remove(short id)
        {
            return this._iPickList.InvokeMember<bool>(_dispDeleteValue, Convert.ToInt16(id + 1));
        }

        public bool Remove(string value)
        {
            return this._iPickList.InvokeMember<bool>(_dispDeleteValue, value);
        }

        /// <summary>
        /// The window handle is narrowed with IntPtr.ToInt32, which throws OverflowException when
        /// the handle does not fit in 32 bits. The int result is returned unchanged.
        /// </summary>
        public int ShowDialog(IntPtr hParent)
        {
            return this._iPickList.InvokeMember<int>(_dispShowDialog, hParent.ToInt32());
        }

        #endregion Public Methods

        #region Private Methods

        private string GetValue(int id)
        {
            // Convert.ToInt16 throws OverflowException when id + 1 leaves the 16-bit range, and it
            // does so before any automation call is made.
            return this._iPickList.InvokeMember<string>(_dispGetValue, Convert.ToInt16(id + 1));
        }

        private void SetValue(int id, string sValue)
        {
            this._iPickList.InvokeMember(_dispSetValue, Convert.ToInt16(id + 1), sValue);
        }

        #endregion Private Methods

        #region IEnumerable members

        /// <summary>
        /// As an iterator, this reads Count only when iteration starts, and only once. Entries
        /// added or removed during the loop do not change the bound, and each item costs one
        /// automation call.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            int count = this.Count;

            for (int i = 0; i < count; i++) yield return this[i];
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            int count = this.Count;

            for (int i = 0; i < count; i++) yield return this[i];
        }

        #endregion IEnumerable members

        #region IDisposable Members

        /// <summary>
        /// Set only by Dispose(bool). Once it is true, further Dispose calls return at once.
        /// </summary>
        public bool IsDisposed { get; private set; }

        public IDispatch Dispatcher
        {
            get
            {
                return this._iPickList;
            }
        }

        void IDisposableDispatcher.Dispose()
        {
            this.Dispose();
        }

        internal void Dispose()
        {
            this.Dispose(true);
            // Keeps the finalizer from running a second release after an explicit dispose.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing /* Part of standard implementation */)
        {
            if (this.IsDisposed)
                return;

            if (this._iPickList != null)
            {
                // ReleaseComObject decrements the runtime callable wrapper's reference count.
                // Clearing the field afterwards makes Dispatcher return null.
                if (System.Runtime.InteropServices.Marshal.IsComObject(this._iPickList)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this._iPickList);
                this._iPickList = null;
            }

            this.IsDisposed = true;
        }

        #endregion IDisposable Members
    }
}
