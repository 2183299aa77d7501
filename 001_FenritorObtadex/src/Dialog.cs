/*
 * Wraps a COM dispatch object that shows one of the engine's dialogs. Every member is reached by a
 * late-bound call through DispatchUtility using a fixed dispatch ID. Type and Attributes travel as
 * raw integers and are cast to the enums, and Show folds the short the engine returns into OK or
 * Cancel. The wrapper owns the COM reference from construction and releases it once, through an
 * explicit dispose or from the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class Dialog : IDialog, IDisposableDispatcher, IDispatcher
    {
        /// <summary>
        /// Dispatch IDs are passed straight to DispatchUtility, so each must match the ID the COM
        /// object assigns to that member.
        /// </summary>
        private static int _dispType = 3;
        private static int _dispShow = 4;
        private static int _dispAttributes = 5;
        private static int _dispDialogResult = 6;
        private IDispatch _iDialog;

        internal Dialog(IDispatch obj)
        {
            _iDialog = obj;
        }

        ~Dialog()
        {
            Dispose();
        }

        public DialogType Type => (DialogType)DispatchUtility.GetProperty<short>(_iDialog, _dispType);

        public DialogAttributes Attributes
        {
            get => (DialogAttributes)DispatchUtility.GetProperty<int>(_iDialog, _dispAttributes);
            set => DispatchUtility.SetProperty(_iDialog, _dispAttributes, (int)value);
        }

        public IDispatch Dispatcher => _iDialog;

        public DialogResult Show(IntPtr hParent)
        {
            // brings up a dialog. A return value of 1 means OK, anything else means Cancel.
            short result = DispatchUtility.InvokeMember<short>(_iDialog, _dispShow, hParent.ToInt32());
            return result == 1 ? DialogResult.OK : DialogResult.Cancel;
        }

        public DialogResult Show(int parent = 0)
        {
            return Show(new IntPtr(parent));
        }


        public bool IsDisposed { get; protected set; }

        #region IDisposable Member

        internal void Dispose()
        {
            // This guard makes repeated calls do nothing, so the finalizer and an explicit dispose
            // never release the reference twice.
            if (IsDisposed)
                return;

            if (_iDialog != null)
            {
                if (Marshal.IsComObject(_iDialog)) Marshal.ReleaseComObject(_iDialog);
                _iDialog = null;
            }

            IsDisposed = true;
        }

        #endregion

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }
    }
}
