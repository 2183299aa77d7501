/*
 * Wraps a font object of the application (the options' default font, a label object's fonts).
 * Every member forwards to the held dispatch by a fixed dispatch ID through DispatchUtility. It
 * lives in this namespace so that it, not System.Drawing.Font, is the Font that IDrawPlugin names.
 */
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;

namespace Fenritor.Obtadex.Interfaces
{
    /// <summary>
    /// Font covers a different member set from FontDisp: Strikethrough, Weight and Charset in place
    /// of WidthRatio, IsDevice and IsScalable.
    /// </summary>
    public class Font : IFont
    {
        /// <summary>
        /// Fixed dispatch IDs 1 to 8 of this font object, in the order of the properties below;
        /// they are not interchangeable with FontDisp's IDs.
        /// </summary>
        private static int _dispName = 1;
        private static int _dispSize = 2;
        private static int _dispBold = 3;
        private static int _dispItalic = 4;
        private static int _dispUnderline = 5;
        private static int _dispStrikethrough = 6;
        private static int _dispWeight = 7;
        private static int _dispCharset = 8;
        private IDispatch _iFont;

        internal Font(IDispatch obj)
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
        /// As in FontDisp, Size travels as a decimal through DispatchUtility.
        /// </summary>
        public decimal Size
        {
            get => DispatchUtility.GetProperty<decimal>(_iFont, _dispSize);
            set => DispatchUtility.SetProperty(_iFont, _dispSize, value);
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

        public bool Strikethrough
        {
            get => DispatchUtility.GetProperty<bool>(_iFont, _dispStrikethrough);
            set => DispatchUtility.SetProperty(_iFont, _dispStrikethrough, value);
        }

        /// <summary>
        /// Weight and Charset are both read and written as short; a value outside the short range
        /// cannot be passed.
        /// </summary>
        public short Weight
        {
            get => DispatchUtility.GetProperty<short>(_iFont, _dispWeight);
            set => DispatchUtility.SetProperty(_iFont, _dispWeight, value);
        }

        public short Charset
        {
            get => DispatchUtility.GetProperty<short>(_iFont, _dispCharset);
            set => DispatchUtility.SetProperty(_iFont, _dispCharset, value);
        }

        /// <summary>
        /// No IsDisposed flag: once _iFont is null, a repeat call does nothing and Dispatcher
        /// returns null.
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
