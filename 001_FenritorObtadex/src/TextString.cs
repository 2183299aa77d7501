/*
 * Wraps a COM dispatch object for one text element, reading and writing its font, colours, text
 * and variable name live through DispatchUtility by numeric dispatch id. The wrapper owns the
 * object it is given, and disposal, explicit or by the finalizer, releases it once. Equality
 * compares colours and font only.
 */
using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class TextString : ITextString, IEquatable<TextString>, IDisposableDispatcher, IDispatcher
    {
        /// <summary>
        /// Dispatch ids that name each member of the COM object in the property calls below.
        /// </summary>
        private static int
                _dispFont = 1, _dispBackColor = 2, _dispForeColor = 3,
                _dispData = 4, _dispVariableName = 5, _dispBoundingRect = 6,
                _dispIncHeight = 7, _dispDecHeight = 8, _dispIncWidth = 9, _dispDecWidth = 10;


        #region Fields

        private IDispatch _iTextString;
        private FontDisp _fontDisp;

        #endregion

        #region Constructors

        internal TextString(IDispatch obj)
        {
            _iTextString = obj;
        }
        #endregion
        #region Destructors

        ~TextString()
        {
            Dispose();
        }

        #endregion

        #region Implementation of IDispatcher

        /// <summary>
        /// Get active-X dispatcher.
        /// </summary>
        public IDispatch Dispatcher
        {
            get { return _iTextString; }
        }

        #endregion

        #region Property and Method wrapper

public FontDisp Font
{
    get
    {
        var fontDispatch = DispatchUtility.GetProperty<IDispatch>(_iTextString, _dispFont);
        // The property is read on every call; the wrapper is kept while it returns the same font
        // object, and a different font gets a new wrapper.
        return _fontDisp != null && _fontDisp.Dispatcher == fontDispatch ? _fontDisp : (_fontDisp = new FontDisp(fontDispatch));
    }
    set { DispatchUtility.SetProperty(_iTextString, _dispFont, value.Dispatcher); }
}


public System.Drawing.Color BackColor
{
    get { return ColorHelper.ParseColorFromInt(DispatchUtility.GetProperty<int>(_iTextString, _dispBackColor)); }
    // Colours pass through ColorHelper to convert between System.Drawing.Color and the integer the
    // COM property holds.
    set { DispatchUtility.SetProperty(_iTextString, _dispBackColor, ColorHelper.ParseColor(value)); }
}

public System.Drawing.Color ForeColor
{
    get { return ColorHelper.ParseColorFromInt(DispatchUtility.GetProperty<int>(_iTextString, _dispForeColor)); }
    set { DispatchUtility.SetProperty(_iTextString, _dispForeColor, ColorHelper.ParseColor(value)); }
}

public string Data
{
    get { return DispatchUtility.GetProperty<string>(_iTextString, _dispData); }
    set { DispatchUtility.SetProperty(_iTextString, _dispData, value); }
}

public string VariableName
{
    get { return DispatchUtility.GetProperty<string>(_iTextString, _dispVariableName); }
    set { DispatchUtility.SetProperty(_iTextString, _dispVariableName, value); }
}
        #endregion

        #region Implementation of IDisposable

        public bool IsDisposed { get; internal set; }

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
            // Finalization is suppressed only on this explicit path, so a wrapper disposed here is
            // not released again by the finalizer.
            GC.SuppressFinalize(this);
        }

        internal void Dispose()
        {
            // Both the finalizer and the interface call end here, so this check keeps the object
            // from being released twice.
            if (IsDisposed)
                return;

            if (_iTextString != null)
            {
                if (Marshal.IsComObject(_iTextString)) Marshal.ReleaseComObject(_iTextString);
                _iTextString = null;
            }

            IsDisposed = true;
        }

        #endregion

        #region Implementation of IEquatable

        public bool Equals(TextString other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Data and VariableName are not compared, so elements that differ only in text count
            // as equal, and each comparison makes fresh COM reads on both sides.
            return BackColor == other.BackColor &&
                   ForeColor == other.ForeColor && Font.Equals(other.Font);
        }

        #endregion

    }
}
