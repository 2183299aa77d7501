/*
 * Wraps a dispatch object that lists stock types and names and returns LFM details. The list and
 * lookup members forward to the wrapped object through DispatchUtility, each using a fixed
 * dispatch ID. List results come back as dispatch objects and are converted to string arrays;
 * GetLFM wraps its result in LfmInfos. Dispose releases the reference once and then marks the
 * wrapper disposed.
 */
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class FormatSystem : IFormatSystem, IDisposableDispatcher, IDispatcher
    {
        #region Fields

        private IDispatch _iFormatSystem;

        //INT
        private static int _dispTypesList = 1;
        private static int _dispNamesList = 2;
        private static int _dispGetLFM = 3;
        #endregion

        internal FormatSystem(IDispatch obj)
        {
            _iFormatSystem = obj;
        }

        #region Properties
        /// <summary>
        /// The dispatch object returned by the call is converted into a string array before it is
        /// handed to the caller.
        /// </summary>
        public string[] TypesList { get { return DispatchUtility.StringsToArray(DispatchUtility.InvokeMember<IDispatch>(_iFormatSystem, _dispTypesList)); } }

        public bool IsDisposed { get; private set; }
        public IDispatch Dispatcher { get { return _iFormatSystem; } }

        #endregion

        #region Methods

        public string[] NamesList(string type = "")
        {
            return DispatchUtility.StringsToArray(DispatchUtility.InvokeMember<IDispatch>(_iFormatSystem, _dispNamesList, type));
        }

        /// <summary>
        /// Obtient l' LFM du stock indiqué en paramètre.
        /// </summary>
        /// <param name="type">Le type de stock à récupérer.</param>
        /// <param name="name">Le nom du stock à récupérer.</param>
        /// <returns>Les informations du LFM.</returns>
        public LfmInfos GetLFM(string type = "", string name = "")
        {
            IDispatch lfmInfos = DispatchUtility.InvokeMember<IDispatch>(_iFormatSystem, _dispGetLFM, type, name);
            // A null dispatch result yields null instead of an LfmInfos built around nothing.
            return lfmInfos != null ? new LfmInfos(lfmInfos) : null;
        }

        #endregion

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        internal void Dispose()
        {
            // The early return keeps a second call from releasing the COM object again.
            if (IsDisposed)
            {
                return;
            }
            if (_iFormatSystem != null)
            {
                // Only runtime COM objects are released; any other IDispatch implementation is
                // simply dropped.
                if (Marshal.IsComObject(_iFormatSystem)) Marshal.ReleaseComObject(_iFormatSystem);
                // Clearing the field makes Dispatcher return null once the wrapper is disposed.
                _iFormatSystem = null;
            }
            IsDisposed = true;
        }
    }
}
