/*
 * Wraps a layout-settings automation object received as IDispatch and exposes each setting as a
 * typed property. Every getter and setter goes straight to DispatchUtility with the stored object
 * and a fixed integer dispatch ID. Nothing is cached, so each access is a live call to the object.
 * The wrapper holds one COM reference, which is released once, either by Dispose or, if Dispose is
 * never called, by the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class LfmInfos : ILfmInfos
    {
        /// <summary>
        /// Dispatch IDs passed to DispatchUtility. Each property uses exactly one, and its getter
        /// and setter share it, so changing a value here redirects both reads and writes.
        /// </summary>
        private static int _dispName = 1;
        private static int _dispType = 2;
        private static int _dispPageHeight = 3;
        private static int _dispPageWidth = 4;
        private static int _dispLabelHeight = 5;
        private static int _dispLabelWidth = 6;
        private static int _dispMarginLeft = 7;
        private static int _dispMarginTop = 8;
        private static int _dispHorizontalGap = 9;
        private static int _dispVerticalGap = 10;
        private static int _dispRowCount = 11;
        private static int _dispColumnCount = 12;
        private static int _dispPortrait = 13;
        private static int _dispAutoSize = 14;
        private static int _dispSupportType = 15;
        private static int _dispPaperType = 16;
        private static int _dispAutomaticMargins = 17;
        private static int _dispBackground = 18;
        private static int _dispComment = 19;
        private static int _dispCorner = 20;

        /// <summary>
        /// The only state: the object every property calls through. The constructor sets it once,
        /// and Dispose clears it to null after releasing it.
        /// </summary>
        private IDispatch _iLfmInfos;

        /// <summary>
        /// Takes ownership of obj, since Dispose later calls Marshal.ReleaseComObject on it.
        /// </summary>
        public LfmInfos(IDispatch obj)
        {
            _iLfmInfos = obj;
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// Dispose(false) still releases the COM object, since the release does not depend on the
        /// flag.
        /// </summary>
        ~LfmInfos()
        {
            Dispose(false);
        }

        public string Name
        {
            // Each read makes its own call into the object. Reading twice makes two calls and can
            // return different values if the object changed in between.
            get => DispatchUtility.GetProperty<string>(_iLfmInfos, _dispName);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispName, value);
        }

        public string Type
        {
            get => DispatchUtility.GetProperty<string>(_iLfmInfos, _dispType);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispType, value);
        }

        public int PageHeight
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispPageHeight);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispPageHeight, value);
        }

        public int PageWidth
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispPageWidth);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispPageWidth, value);
        }

        public int LabelHeight
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispLabelHeight);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispLabelHeight, value);
        }

        public int LabelWidth
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispLabelWidth);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispLabelWidth, value);
        }

        public int MarginLeft
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispMarginLeft);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispMarginLeft, value);
        }

        public int MarginTop
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispMarginTop);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispMarginTop, value);
        }

        public int HorizontalGap
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispHorizontalGap);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispHorizontalGap, value);
        }

        public int VerticalGap
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispVerticalGap);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispVerticalGap, value);
        }

        public int RowCount
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispRowCount);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispRowCount, value);
        }

        public int ColumnCount
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispColumnCount);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispColumnCount, value);
        }

        public bool Portrait
        {
            // Converting the object's returned value to bool is left to
            // DispatchUtility.GetProperty.
            get => DispatchUtility.GetProperty<bool>(_iLfmInfos, _dispPortrait);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispPortrait, value);
        }

        public bool AutoSize
        {
            get => DispatchUtility.GetProperty<bool>(_iLfmInfos, _dispAutoSize);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispAutoSize, value);
        }

        public FormatSupportType SupportType
        {
            // The int from the object is cast to the enum unchecked. A number outside the defined
            // members still becomes a FormatSupportType holding that number, and the setter sends
            // the underlying int back unchanged.
            get => (FormatSupportType)DispatchUtility.GetProperty<int>(_iLfmInfos, _dispSupportType);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispSupportType, (int)value);
        }

        public int PaperType
        {
            get => DispatchUtility.GetProperty<int>(_iLfmInfos, _dispPaperType);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispPaperType, value);
        }

        public bool AutomaticMargins
        {
            get => DispatchUtility.GetProperty<bool>(_iLfmInfos, _dispAutomaticMargins);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispAutomaticMargins, value);
        }

        public string Background
        {
            get => DispatchUtility.GetProperty<string>(_iLfmInfos, _dispBackground);
            set => DispatchUtility.SetProperty(_iLfmInfos, _dispBackground, value);
        }

        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running a second release pass after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shared by Dispose and the finalizer. The disposing flag is never read, so both paths do
        /// the same release.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // A repeat call returns here, so ReleaseComObject runs at most once per instance.
            if (_disposed) return;

            // Release sub objects
            if (_iLfmInfos != null)
            {
                // Decrements the runtime callable wrapper's reference count. The underlying COM
                // object is freed only when that count reaches zero.
                if (Marshal.IsComObject(_iLfmInfos)) Marshal.ReleaseComObject(_iLfmInfos);
                _iLfmInfos = null;
            }

            _disposed = true;
        }
    }
}
