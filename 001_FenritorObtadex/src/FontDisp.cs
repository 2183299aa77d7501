/*
 * Wraps the font object of a text or of a barcode's human readable text. Every member forwards to
 * the held dispatch by a fixed dispatch ID through DispatchUtility.
 */
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// FontDisp implements only IDispatcher, so its internal Dispose is not reachable through
    /// IDisposableDispatcher the way the property wrappers' is.
    /// </summary>
    public class FontDisp : IDispatcher
    {
        /// <summary>
        /// These IDs belong to this font object and do not match Font's: Bold is 5 here but 3
        /// there, so the two wrappers cannot share numbers.
        /// </summary>
        private static int _dispName = 1;
        private static int _dispSize = 2;
        private static int _dispWidthRatio = 3;
        private static int _dispIsDevice = 4;
        private static int _dispBold = 5;
        private static int _dispItalic = 6;
        private static int _dispUnderline = 7;
        private static int _dispIsScalable = 8;
        private IDispatch _iFont;

        internal FontDisp(IDispatch obj)
        {
            _iFont = obj;
        }

        public IDispatch Dispatcher => _iFont;

        public string Name
        {
            get => DispatchUtility.GetProperty<string>(_iFont, _dispName);
            set => DispatchUtility.SetProperty(_iFont, _dispName, value);
        }

        /// <summary>
        /// Size is read and written as a decimal through DispatchUtility, not as a float or double.
        /// </summary>
        public decimal Size
        {
            get => DispatchUtility.GetProperty<decimal>(_iFont, _dispSize);
            set => DispatchUtility.SetProperty(_iFont, _dispSize, value);
        }

        /// <summary>
        /// WidthRatio and IsDevice exist only on this font wrapper; Font has no counterpart for
        /// either.
        /// </summary>
        public int WidthRatio
        {
            get => DispatchUtility.GetProperty<int>(_iFont, _dispWidthRatio);
            set => DispatchUtility.SetProperty(_iFont, _dispWidthRatio, value);
        }

        public bool IsDevice
        {
            get => DispatchUtility.GetProperty<bool>(_iFont, _dispIsDevice);
            set => DispatchUtility.SetProperty(_iFont, _dispIsDevice, value);
        }

        public bool Bold
        {
            get => DispatchUtility.GetProperty<bool>(_iFont, _dispBold);
            set => DispatchUtility.SetProperty(_iFont, _dispBold, value);
        }

        public bool Italic
        {
            get => DispatchUtility.GetProperty<bool>(_iFont, _dispItalic);
            set => DispatchUtility.SetProperty(_iFont, _dispItalic, value);
        }

        public bool Underline
        {
            get => DispatchUtility.GetProperty<bool>(_iFont, _dispUnderline);
            set => DispatchUtility.SetProperty(_iFont, _dispUnderline, value);
        }

        /// <summary>
        /// IsScalable has no setter, so it can be read but not changed through this wrapper.
        /// </summary>
        public bool IsScalable => DispatchUtility.GetProperty<bool>(_iFont, _dispIsScalable);

        /// <summary>
        /// No IsDisposed flag is kept: a second call finds _iFont null and does nothing, and
        /// Dispatcher returns null from then on.
        /// </summary>
        internal void Dispose()
        {
            if (_iFont != null)
            {
                if (Marshal.IsComObject(_iFont)) Marshal.ReleaseComObject(_iFont);
                _iFont = null;
            }
        }
    }
}
