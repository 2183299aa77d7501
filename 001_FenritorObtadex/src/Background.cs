/*
 * Wraps a late-bound dispatch object for a background image setting. Each property and the stream
 * load is a DispatchUtility call on the held object, keyed by a fixed numeric ID. _iBackground is
 * the only state the members share: every accessor reads it, and Dispose releases and clears it.
 * Any accessor called after Dispose therefore passes null to DispatchUtility.
 */
using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class Background : IBackground, IDisposableDispatcher, IDispatcher
    {
        /// <summary>
        /// Dispatch IDs handed to DispatchUtility. A property's getter and setter share one ID, so
        /// each number must match the member ID the wrapped object expects for that name.
        /// </summary>
        private static int _dispFileName = 1;
        private static int _dispEnabled = 2;
        private static int _dispStretched = 3;
        private static int _dispPrinted = 4;
        private static int _dispLinked = 5;
        private static int _dispRotation = 6;
        private static int _dispAlignment = 7;
        private static int _dispLoadFromStream = 8;
        private static int _dispGetBackgroundImage = 9;
        /// <summary>
        /// Assigned by the constructor and set to null by Dispose. It is never reassigned in
        /// between.
        /// </summary>
        private Fenritor.Obtadex.Interfaces.IDispatch _iBackground;

        /// <summary>
        /// Internal, so only this assembly creates wrappers. The wrapper takes ownership of obj,
        /// because Dispose releases it.
        /// </summary>
        internal Background(Fenritor.Obtadex.Interfaces.IDispatch obj)
        {
            _iBackground = obj;
        }

        #region Properties
        public string FileName
        {
            get
            {
                return DispatchUtility.GetProperty<string>
                    (_iBackground, Background._dispFileName);
            }
            set
            {
                DispatchUtility.SetProperty
                    (_iBackground, Background._dispFileName, value);
            }
        }

        public bool Enabled
        {
            get
            {
                return DispatchUtility.GetProperty<bool>
                    (_iBackground, Background._dispEnabled);
            }
            set
            {
                
                DispatchUtility.SetProperty
                    (_iBackground, Background._dispEnabled, value);
            }
        }
    
        public bool Stretched
        {
            get
            {
                return DispatchUtility.GetProperty<bool>
                    (_iBackground, Background._dispStretched);
            }
            set
            {
                DispatchUtility.SetProperty
                    (_iBackground, Background._dispStretched, value);
            }
        }

        public bool Printed
        {
            get
            {
                return DispatchUtility.GetProperty<bool>
                    (_iBackground, Background._dispPrinted);
            }
            set
            {
                DispatchUtility.SetProperty
                    (_iBackground, Background._dispPrinted, value);
            }
        }

        public bool Linked
        {
            get
            {
                return DispatchUtility.GetProperty<bool>
                    (_iBackground, Background._dispLinked);
            }
            set
            {
                DispatchUtility.SetProperty
                    (_iBackground, Background._dispLinked, value);
            }
        }

        /// <summary>
        /// The value is passed through unchanged, with no range check on this side.
        /// </summary>
        public int Rotation
        {
            get
            {
                return DispatchUtility.GetProperty<int>
                    (_iBackground, Background._dispRotation);
            }
            set
            {
                DispatchUtility.SetProperty
                    (_iBackground, Background._dispRotation, value);
            }
        }

        public BackgroundAlignment Alignment
        {
            get
            {
                // Alignment travels as an int in both directions. The cast does no validation, so
                // an int with no named BackgroundAlignment member comes back as an unnamed enum
                // value.
                return (BackgroundAlignment)
                    DispatchUtility.GetProperty<int>
                    (_iBackground, Background._dispAlignment);
            }
            set
            {
                DispatchUtility.SetProperty
                    (_iBackground, Background._dispAlignment, (int)value);
            }
        }
        #endregion

        /// <summary>
        /// Forwards stream as the single argument of member 8, without checking it, and returns
        /// that member's Boolean result.
        /// </summary>
        public bool LoadFromStream(object stream)
        {
            return DispatchUtility.InvokeMember<Boolean>
                    (_iBackground, Background._dispLoadFromStream, stream);
        }


        #region IDisposableDispatcher Members
        /// <summary>
        /// Exposes the raw wrapped object to callers. It returns null once Dispose has run.
        /// </summary>
        public Fenritor.Obtadex.Interfaces.IDispatch Dispatcher
        {
            get
                { return _iBackground; }
        }

        /// <summary>
        /// The explicit interface member forwards to the internal Dispose, so both paths share the
        /// IsDisposed guard.
        /// </summary>
        void IDisposableDispatcher.Dispose()
            { Dispose(); }

        internal void Dispose()
        {
            // Makes repeated calls harmless, so ReleaseComObject runs at most once per wrapper.
            if (IsDisposed)
                return;

            // To ensure the COM server is released regardless of the order
            // we are disposed, remove the reference to the original object.
            if (_iBackground != null)
            {
                // Only a real COM object gets its runtime wrapper released. A managed IDispatch
                // implementation is simply dropped.
                if (Marshal.IsComObject(_iBackground)) Marshal.ReleaseComObject(_iBackground);
                _iBackground = null;
            }
            IsDisposed = true;
        }
        #endregion

        #region IDispatcher Members
        /// <summary>
        /// Only Dispose sets this, and it never resets to false.
        /// </summary>
        public bool IsDisposed
            { get; private set; }
        #endregion
    }
}
