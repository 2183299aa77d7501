/*
 * Wraps one barcode-information automation object and answers questions about a symbology through
 * dispid-based property reads and member calls. Integer results are either cast to the matching
 * enums or compared with zero to give booleans, and the subtype list is converted to a string
 * array. Instances are built only inside the assembly, from a dispatch pointer the wrapper then
 * owns. Dispose, or the finalizer if Dispose is never called, releases that COM reference exactly
 * once.
 */
namespace Fenritor.Obtadex
{
    using Helpers;
    using Helpers.Dispatch;
    using System;
    using System.Runtime.InteropServices;
    using Interfaces;

    public class BarcodeInfos : IBarcodeInfos, IDisposableDispatcher, IDispatcher
    {
        /// <summary>
        /// Properties use low dispids and methods use ids from 257 upward. The values go straight
        /// to the dispatch helpers, so each one has to match the automation interface.
        /// </summary>
        private static int _dispSymbologyID = 1;
        private static int _dispSymbologyName = 2;
        private static int _dispSymbologyCategory = 3;
        private static int _dispChecksAvailable = 4;
        private static int _dispHumansAvailable = 5;
        private static int _dispUseRatio = 6;
        private static int _dispSymbologySubTypes = 7;
        private static int _dispHasCompositeData = 8;
        private static int _dispIsValidData = 257;
        private static int _dispGetDataCheck = 258;
        private static int _dispGetRatiosAvailable = 259;
        private static int _dispSetProperty = 260;
        private static int _dispCanBeCircular = 9;

        /// <summary>
        /// Owned dispatch pointer; it is nulled after release so it is never released twice.
        /// </summary>
        private IDispatch _iBarcodeInfo;
        private bool _disposed;

        /// <summary>
        /// Internal, so only code in this assembly creates these wrappers. The object passed in is
        /// released when this wrapper is disposed.
        /// </summary>
        internal BarcodeInfos(IDispatch obj)
        {
            _iBarcodeInfo = obj;
        }

        ~BarcodeInfos()
        {
            // Unlike Application's finalizer, this one makes no call into the server; it only
            // releases the reference.
            Dispose(false);
        }

        /// <summary>
        /// Returns what check are available for the selected barcode.
        /// Read only property
        /// </summary>
        public BarcodeChecksAvailable ChecksAvailable
        {
            get
            {
                // The integer is cast to the enum without validation, so an unknown value comes
                // through as an undefined enum value.
                return (BarcodeChecksAvailable)_iBarcodeInfo.GetProperty<int>(_dispChecksAvailable);
            }
        }

        /// <summary>
        /// Returns whether the selected barcode has components with separators between them.
        /// Read only property
        /// </summary>
        public bool HasCompositeData
        {
            get
            {
                // Any non-zero integer reads as true, for example 1 or -1.
                return _iBarcodeInfo.GetProperty<int>(_dispHasCompositeData) != 0;
            }
        }

        /// <summary>
        /// Returns all the human readable supported by the selected barcode.
        /// Read only property
        /// </summary>
        public BarcodeHumansAvailable HumansAvailable
        {
            get
            {
                return (BarcodeHumansAvailable)_iBarcodeInfo.GetProperty<int>(_dispHumansAvailable);
            }
        }

        /// <summary>
        /// Returns the "category" of the selected barcode.
        /// Read only property
        /// </summary>
        public BarcodeCategory SymbologyCategory
        {
            get
            {
                return (BarcodeCategory)_iBarcodeInfo.GetProperty<int>(_dispSymbologyCategory);
            }
        }

        /// <summary>
        /// Returns the ID of the barcode.
        /// Read only property
        /// </summary>
        public int SymbologyID
        {
            get
            {
                return _iBarcodeInfo.GetProperty<int>(_dispSymbologyID);
            }
        }

        /// <summary>
        /// Returns the name of the barcode.
        /// Read only property
        /// </summary>
        public string SymbologyName
        {
            get
            {
                return _iBarcodeInfo.GetProperty<string>(_dispSymbologyName);
            }
        }

        /// <summary>
        /// Returns an array with the names of all the barcode type supported by the current barcode. 
        /// i.e. for EAN-13, the array contains "EAN-13", "EAN-13 + extra 2 digits" and "EAN-13 + extra 5 digits".
        /// Read only property
        /// </summary>
        public string[] SymbologySubTypes
        {
            get
            {
                // StringsToArray turns the returned dispatch collection into an array. For the
                // EAN-13 example above, that gives a three-element array.
                return _iBarcodeInfo.GetProperty<IDispatch>(_dispSymbologySubTypes).StringsToArray();
            }
        }

        /// <summary>
        /// Returns whether the selected barcode uses a ratio of its width (true) or simply 
        /// a width (false). In the first case, you have to specifiy the width and the ratio, 
        /// in the second, you just have to specify the width of the barcode. 
        /// Read only property
        /// </summary>
        public bool UseRatio
        {
            get
            {
                return _iBarcodeInfo.GetProperty<int>(_dispUseRatio) != 0;
            }
        }

        /// <summary>
        /// Notes if the wrapper has been disposed or not
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                // Becomes true on the first Dispose call and stays true.
                return _disposed;
            }
        }

        /// <summary>
        /// Accessor to the dispatch object
        /// </summary>
        public IDispatch Dispatcher
        {
            get { return _iBarcodeInfo; }
        }

        /// <summary>
        /// Gets the check needed (if any) for the given data. 
        /// If you use a barcode that doesn't support check digit all the wrong, 
        /// the function will return an empty string. 
        /// Depending on the value of the CheckUsed property, the value returned might 
        /// have a check digit or not (if the value of CheckUsed is different from 
        /// lpCheckModeAdd). If the data is not valid for the selected barcode, 
        /// an error code is thrown.
        /// </summary>
        public string GetDataCheck(string data, BarcodeCheckMode checkUsed)
        {
            // The check mode enum is sent as its integer value, and the server's string is
            // returned unchanged.
            return _iBarcodeInfo.InvokeMember<string>(_dispGetDataCheck, data, (int)checkUsed);
        }

        /// <summary>
        /// Returns all the possible widths/ratio (depending on UseRatio).
        /// </summary>
        public int GetRatiosAvailable(int width)
        {
            // The width is passed as an int, and the server's integer result is returned as is.
            return _iBarcodeInfo.InvokeMember<int>(_dispGetRatiosAvailable, width);
        }

        /// <summary>
        /// Returns the barcode error number in case the 
        /// data provided as parameter is not valid for the selected barcode. 
        /// This method is very useful for printer features to check the data 
        /// before sending it to the printer.
        /// </summary>
        public BarcodeError IsValidData(string data)
        {
            // The server's integer is cast into BarcodeError without checking that the value is
            // defined.
            return (BarcodeError)_iBarcodeInfo.InvokeMember<int>(_dispIsValidData, data);
        }

        /// <summary>
        /// Sets the value of a property used of a barcode. Very useful for DB logo barcode.
        /// </summary>
        public void SetProperty(string name, object value)
        {
            // Name and value are forwarded as given. Because value is typed as object, any type
            // reaches the dispatch call.
            _iBarcodeInfo.InvokeMember(_dispSetProperty, name, value);
        }

        #region protected methods
        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        internal void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Repeat calls return early, so the release below happens at most once.
            if (_disposed)
            {
                return;
            }

            if (_iBarcodeInfo != null)
            {
                // Releases this wrapper's reference on the COM object. The disposing flag is not
                // consulted, so the finalizer path releases it as well.
                if (Marshal.IsComObject(_iBarcodeInfo)) Marshal.ReleaseComObject(_iBarcodeInfo);
                _iBarcodeInfo = null;
            }

            _disposed = true;
        }
        #endregion
    }
}
