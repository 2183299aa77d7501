/*
 * Wraps a COM automation object for a single label variable and exposes its properties as typed
 * .NET members. Every property and method passes the stored IDispatch and a fixed numeric member
 * id to DispatchUtility, which carries out the get, set or invoke. No value is cached on the .NET
 * side, so each read goes back to the COM object. The wrapper owns that COM reference: Dispose,
 * reached internally or through IDisposableDispatcher, or the finalizer releases it once and
 * clears it, after which Dispatcher is null.
 */
using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// A LWL variable.
    /// </summary>
    /// <seealso cref="IVariable" />
    public abstract class Variable : IVariable, IDisposableDispatcher, IDispatcher
    {
        /// <summary>
        /// Numeric member ids are passed to DispatchUtility in place of names; each property uses
        /// exactly one, and a getter and setter of the same property share their id.
        /// </summary>
        private static int _dispName = 1;
        private static int _dispValue = 2;
        private static int _dispDataSource = 3;
        private static int _dispShowDialog = 6;
        private static int _dispDisplayValue = 7;
        private static int _dispIncludeInLogFile = 8;
        private static int _dispLength = 9;
        private static int _dispAutoLength = 10;
        private static int _dispVBSEvents = 11;
        private static int _dispIsInUse = 12;
        private static int _dispDependencies = 13;
        private static int _dispDrawParents = 14;
        private static int _dispRemoveFromDrawParents = 15;
        private static int _dispGetDisplayValueByMode = 16;
        private static int _dispEvaluate = 17;

        /// <summary>
        /// The COM object this wrapper owns; the constructor sets it once and Dispose clears it to
        /// null, so every later call sees a null Dispatcher.
        /// </summary>
        private IDispatch _iVariable;

        /// <summary>
        /// Internal, so instances come only from code in this assembly that already holds the
        /// IDispatch; the object is stored without a null check.
        /// </summary>
        internal Variable(IDispatch obj)
        {
            _iVariable = obj;
        }

        /// <summary>
        /// Runs Dispose(false) when the object is collected without having been disposed; since
        /// Dispose ignores the flag, this path also releases the COM object.
        /// </summary>
        ~Variable()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        /// <exception cref="UserInputException"></exception>
        /// <exception cref="VariableNotFoundException"></exception>
        /// <exception cref="VariableBadValueException"></exception>
        public string Name
        {
            get
            {
                // Each read is a fresh call into the COM object, so two reads may differ if the
                // label program changed the variable in between.
                return DispatchUtility.GetProperty<string>(Dispatcher, _dispName);
            }
            set
            {
                DispatchUtility.SetProperty(Dispatcher, _dispName, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the variable.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        /// <exception cref="UserInputException"></exception>
        /// <exception cref="VariableBadValueException"></exception>
        public string Value
        {
            get
            {
                return DispatchUtility.GetProperty<string>(Dispatcher, _dispValue);
            }
            set
            {
                DispatchUtility.SetProperty(Dispatcher, _dispValue, value);
            }
        }

        /// <summary>
        /// Gets the data source of the variable.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        /// <exception cref="VariableNotFoundException">Variable is not in table.</exception>
        public DataSourceType DataSource
        {
            get
            {
                // The COM property comes back as a short and is cast directly; a number with no
                // named DataSourceType member still casts without error and yields an unnamed enum
                // value.
                return (DataSourceType)DispatchUtility.GetProperty<short>(Dispatcher, _dispDataSource);
            }
        }

        /// <summary>
        /// Gets the display value.
        /// </summary>
        /// <value>
        /// The display value.
        /// </value>
        public string DisplayValue
        {
            get
            {
                return DispatchUtility.GetProperty<string>(Dispatcher, _dispDisplayValue);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include in the LOG file.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [include in log file]; otherwise, <c>false</c>.
        /// </value>
        /// <exception cref="VariableNotFoundException">Variable is deleted</exception>
        /// <exception cref="VariableBadValueException">Variable is deleted</exception>
        public virtual bool IncludeInLogFile
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(Dispatcher, _dispIncludeInLogFile);
            }
            set
            {
                DispatchUtility.SetProperty(Dispatcher, _dispIncludeInLogFile, value);
            }
        }

        /// <summary>
        /// Gets or sets the length of the variable
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        /// <exception cref="VariableNotFoundException">Variable is deleted</exception>
        /// <exception cref="VariableBadValueException">Variable is deleted</exception>
        public int Length
        {
            get
            {
                return DispatchUtility.GetProperty<int>(Dispatcher, _dispLength);
            }
            set
            {
                DispatchUtility.SetProperty(Dispatcher, _dispLength, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the length of the variable is determined automatically or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automatic length]; otherwise, <c>false</c>.
        /// </value>
        /// <exception cref="VariableNotFoundException">Variable is deleted</exception>
        /// <exception cref="VariableBadValueException">Variable is deleted</exception>
        public bool AutoLength
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(Dispatcher, _dispAutoLength);
            }
            set
            {
                DispatchUtility.SetProperty(Dispatcher, _dispAutoLength, value);
            }
        }

        /// <summary>
        /// Gets the dispatcher.
        /// </summary>
        /// <value>
        /// The dispatcher.
        /// </value>
        public IDispatch Dispatcher
        {
            get
            {
                // Returns the raw reference without checking for disposal; after Dispose this is
                // null.
                return _iVariable;
            }
        }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Shows the Dialog
        /// </summary>
        /// <returns><c>true</c> if the user has clicked OK; <c>false</c> if the user has clicked Cancel</returns>
        /// <exception cref="VariableNotFoundException">Variable is deleted</exception>
        /// <exception cref="VariableBadValueException">Variable is deleted</exception>
        public bool ShowDialog(IntPtr hParent)
        {
            // The window handle is narrowed to 32 bits; in a 64-bit process ToInt32 throws
            // OverflowException when the handle value does not fit in an int.
            return DispatchUtility.InvokeMember<bool>(Dispatcher, _dispShowDialog, hParent.ToInt32());
        }

        /// <summary>
        /// Explicit implementation, so code outside the assembly can dispose only through the
        /// IDisposableDispatcher interface; it forwards to the internal Dispose.
        /// </summary>
        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        internal void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The disposing flag is not consulted: the Dispose call and the finalizer path do the same
        /// work.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // This guard makes a second call a no-op, so ReleaseComObject is never called twice
            // for the same wrapper.
            if (IsDisposed)
                return;

            if (Dispatcher != null)
            {
                // ReleaseComObject decrements the runtime callable wrapper's reference count;
                // setting the field to null afterwards keeps this wrapper from touching the
                // released object.
                if (Marshal.IsComObject(_iVariable)) Marshal.ReleaseComObject(_iVariable);
                _iVariable = null;
            }

            // Set even when the dispatcher was already null, so a wrapper created around null
            // still reports itself disposed.
            IsDisposed = true;
        }
    }
}
