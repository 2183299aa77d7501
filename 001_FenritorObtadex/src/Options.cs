/*
 * Exposes the settings of a COM automation object as typed .NET properties, sending every get and
 * set through late-bound IDispatch calls. Each property pairs a DispatchUtility.GetProperty or
 * SetProperty call with one of the static dispatch IDs listed at the end of the class. Nothing is
 * cached on the .NET side, so every access reaches the COM object. Enum-typed settings cross the
 * boundary as short values and are cast on each side, while the font setting is exchanged as a
 * nested IDispatch wrapped in a Font object. Dispose releases the wrapped object, after which
 * Dispatcher returns null and IsDisposed is true.
 */
using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Dispose is reachable from outside the assembly only through the explicit
    /// IDisposableDispatcher implementation, because the class's own Dispose method is internal.
    /// </summary>
    public class Options : IOptions, IDisposableDispatcher, IDispatcher
    {
        /// <summary>
        /// The single COM reference that every property reads and writes. It is set once by the
        /// constructor and cleared only by Dispose, which is why it cannot be readonly.
        /// </summary>
        private IDispatch _iOptions;

        /// <summary>
        /// Internal, so instances are created only by code in this assembly that already holds the
        /// options IDispatch. The object is stored without a null check, and Dispose later releases
        /// it.
        /// </summary>
        internal Options(IDispatch obj)
        {
            _iOptions = obj;
        }

        /// <summary>
        /// Every property follows this pattern: the getter asks DispatchUtility for the value with
        /// the expected .NET type argument, and the setter passes the value through unchanged.
        /// Because nothing is stored locally, two reads can differ if the COM side changed in
        /// between.
        /// </summary>
        public bool TrayNotification
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispTrayNotification);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispTrayNotification, value);
            }
        }

        /// <summary>
        /// The setting travels as a 16-bit short. The getter casts the short to Language and the
        /// setter casts it back. The cast does not check membership, so a short returned by the COM
        /// side that has no named Language member still arrives as that raw number.
        /// </summary>
        public Language Language
        {
            get
            {
                return (Language)(DispatchUtility.GetProperty<short>(_iOptions, _dispLanguage));
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispLanguage, (short)value);
            }
        }

        /// <summary>
        /// Read and written as a 32-bit float, so a rate such as 1.95583 is kept only to float
        /// precision on the .NET side.
        /// </summary>
        public float EuroConversionRate
        {
            get
            {
                return DispatchUtility.GetProperty<float>(_iOptions, _dispEuroConversionRate);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispEuroConversionRate, value);
            }
        }

        public bool LoadPrinter
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispLoadPrinter);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispLoadPrinter, value);
            }
        }

        public bool LoadPrinterSetup
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispLoadPrinterSetup);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispLoadPrinterSetup, value);
            }
        }

        public bool OpenMergeDatabase
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispOpenMergeDatabase);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispOpenMergeDatabase, value);
            }
        }

        public bool CreateBackup
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispCreateBackup);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispCreateBackup, value);
            }
        }

        public bool OpenReadOnly
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispOpenReadOnly);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispOpenReadOnly, value);
            }
        }

        /// <summary>
        /// Uses dispatch ID 24 from _dispAutoSaveDelay. The int passes over unchanged, with no
        /// range or sign check made here.
        /// </summary>
        public int AutoSaveTimeout
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iOptions, _dispAutoSaveDelay);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispAutoSaveDelay, value);
            }
        }

        /// <summary>
        /// Path settings are plain strings handed through as given. No validation, trimming or
        /// normalisation happens in this class.
        /// </summary>
        public string DefaultDocumentPath
        {
            get
            {
                return DispatchUtility.GetProperty<String>(_iOptions, _dispDefaultDocumentPath);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDefaultDocumentPath, value);
            }
        }

        public string DefaultImagePath
        {
            get
            {
                return DispatchUtility.GetProperty<String>(_iOptions, _dispDefaultImagePath);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDefaultImagePath, value);
            }
        }

        public string DefaultQueryPath
        {
            get
            {
                return DispatchUtility.GetProperty<String>(_iOptions, _dispDefaultQueryPath);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDefaultQueryPath, value);
            }
        }

        public string DefaultDescriberPath
        {
            get
            {
                return DispatchUtility.GetProperty<String>(_iOptions, _dispDefaultDescriberPath);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDefaultDescriberPath, value);
            }
        }

        public string DefaultUserSettingsPath
        {
            get
            {
                return DispatchUtility.GetProperty<String>(_iOptions, _dispDefaultUserSettingsPath);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDefaultUserSettingsPath, value);
            }
        }

        public int SharedFileAccessTimeout
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iOptions, _dispSharedFileAccessTimeout);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispSharedFileAccessTimeout, value);
            }
        }

        /// <summary>
        /// Same short round trip as Language, here cast to and from SettingsMode.
        /// </summary>
        public SettingsMode SettingsMode
        {
            get
            {
                return (SettingsMode)(DispatchUtility.GetProperty<short>(_iOptions, _dispSettingsMode));
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispSettingsMode, (short)value);
            }
        }

        public string DefaultDataPath
        {
            get
            {
                return DispatchUtility.GetProperty<String>(_iOptions, _dispDefaultDataPath);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDefaultDataPath, value);
            }
        }

        public bool DoNotDisplayWarning
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispDoNotDisplayWarning);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDoNotDisplayWarning, value);
            }
        }

        /// <summary>
        /// Each read builds a new Font around the IDispatch that is returned, so repeated reads
        /// give distinct wrappers over the COM font. This class never disposes those wrappers.
        /// </summary>
        public Font Font
        {
            get
            {
                return new Font(DispatchUtility.GetProperty<IDispatch>(_iOptions, _dispFont));
            }
            set
            {
                // The setter sends the Font's underlying IDispatch rather than the wrapper. A null
                // value throws NullReferenceException on value.Dispatcher before any COM call is
                // made.
                DispatchUtility.SetProperty(_iOptions, _dispFont, value.Dispatcher);
            }
        }

        public string DefaultSharedVarPath
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iOptions, _dispDefaultSharedVarPath);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDefaultSharedVarPath, value);
            }
        }

        public bool EnableTestPrinting
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispEnableTestPrinting);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispEnableTestPrinting, value);
            }
        }

        public bool UpdateDateDuringPrinting
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispUpdateDateDuringPrinting);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispUpdateDateDuringPrinting, value);
            }
        }

        public bool PrintEvalMode
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispPrintEvalMode);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispPrintEvalMode, value);
            }
        }

        public bool UseGS1Norm
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispUseGS1Norm);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispUseGS1Norm, value);
            }
        }

        public String DefaultTemplatesPath
        {
            get
            {
                return DispatchUtility.GetProperty<String>(_iOptions, _dispDefaultTemplatesPath);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDefaultTemplatesPath, value);
            }
        }

        public string DefaultLFMsPath
        {
            get
            {
                return DispatchUtility.GetProperty<String>(_iOptions, _dispDefaultLFMsPath);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDefaultLFMsPath, value);
            }
        }

        public bool AnimateUI
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispAnimateUI);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispAnimateUI, value);
            }
        }

        public bool KeepPrintDialogBoxOpen
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iOptions, _dispKeepPrintDialogBoxOpen);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispKeepPrintDialogBoxOpen, value);
            }
        }

        public String DefaultPrintOutPath
        {
            get
            {
                return DispatchUtility.GetProperty<String>(_iOptions, _dispDefaultPrintOutPath);
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispDefaultPrintOutPath, value);
            }
        }

        /// <summary>
        /// Another short round trip like Language, here cast to and from enumMeasureSystem.
        /// </summary>
        public enumMeasureSystem MeasureSystem
        {
            get
            {
                return (enumMeasureSystem)(DispatchUtility.GetProperty<short>(_iOptions, _dispMeasureSystem));
            }
            set
            {
                DispatchUtility.SetProperty(_iOptions, _dispMeasureSystem, (short)value);
            }
        }

        /// <summary>
        /// Starts false and is set to true only by Dispose. The private setter leaves outside code
        /// able to read it but not change it.
        /// </summary>
        public bool IsDisposed
        {
            get;
            private set;
        }

        /// <summary>
        /// Hands out the raw COM reference so it can be passed into another dispatch call, in the
        /// same way the Font setter passes a Font's Dispatcher. After Dispose it returns null.
        /// </summary>
        public IDispatch Dispatcher { get { return _iOptions; } }

        /// <summary>
        /// Forwards to the internal Dispose, so both routes run the same release logic.
        /// </summary>
        void IDisposableDispatcher.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// A repeated call finds _iOptions already null, skips the release and only sets IsDisposed
        /// again.
        /// </summary>
        internal void Dispose()
        {
            if (_iOptions != null)
            {
                // ReleaseComObject is called only when the reference is a runtime-callable
                // wrapper. It lowers that wrapper's reference count, and once the count reaches
                // zero, any other .NET reference to the same wrapper, such as one taken earlier
                // from Dispatcher, can no longer be used.
                if (Marshal.IsComObject(_iOptions)) Marshal.ReleaseComObject(_iOptions);
                // Clearing the field makes a second Dispose skip the release and makes Dispatcher
                // return null from this point on.
                _iOptions = null;
            }
            // Set outside the null check, so IsDisposed becomes true after any call, even when no
            // COM object was held.
            IsDisposed = true;
        }

        /* dispIDs to the properties and methods of the Options object */
        private static int _dispLoadPrinterSetup = 1;
        /// <summary>
        /// Each value is the DISPID the matching property passes to DispatchUtility, so it has to
        /// match the member numbering the COM object reports through IDispatch. Changing one number
        /// sends that property's reads and writes to a different COM member. The numbering is not
        /// contiguous: 12, 13, 22 and 45 do not appear.
        /// </summary>
        private static int _dispLoadPrinter = 2;
        private static int _dispOpenMergeDatabase = 3;
        private static int _dispCreateBackup = 4;
        private static int _dispOpenReadOnly = 5;
        private static int _dispMeasureSystem = 6;
        private static int _dispDefaultImagePath = 7;
        private static int _dispDefaultQueryPath = 8;
        private static int _dispDefaultDescriberPath = 9;
        private static int _dispDefaultPrintOutPath = 10;
        private static int _dispDefaultSharedVarPath = 11;
        private static int _dispTrayNotification = 14;
        private static int _dispLanguage = 15;
        private static int _dispEuroConversionRate = 16;
        private static int _dispDefaultUserSettingsPath = 17;
        private static int _dispSharedFileAccessTimeout = 18;
        private static int _dispSettingsMode = 19;
        private static int _dispDefaultDataPath = 20;
        private static int _dispDoNotDisplayWarning = 21;
        /// <summary>
        /// The Font property exchanges an IDispatch under this ID, not a scalar value.
        /// </summary>
        private static int _dispFont = 23;
        /// <summary>
        /// Read and written by the AutoSaveTimeout property.
        /// </summary>
        private static int _dispAutoSaveDelay = 24;
        private static int _dispDefaultDocumentPath = 25;
        private static int _dispDefaultSpecificFormulasPath = 26;
        private static int _dispEnableTestPrinting = 27;
        private static int _dispUpdateDateDuringPrinting = 28;
        private static int _dispPrintEvalMode = 29;
        private static int _dispUseGS1Norm = 30;
        private static int _dispDefaultGalleriesPath = 31;
        private static int _dispDefaultTemplatesPath = 32;
        private static int _dispDefaultLFMsPath = 33;
        private static int _dispAnimateUI = 34;
        private static int _dispDefaultDataLinkPath = 35;
        private static int _dispKeepPrintDialogBoxOpen = 36;
        private static int _dispPrinterFileFilter = 37;
        private static int _dispDocumentFileFilter = 38;
        private static int _dispDoNotLogTestPrinting = 39;
        private static int _dispFinishPageOnCancel = 40;
        private static int _dispSaveTheLastValuesOfDataSources = 41;
        private static int _dispPrintDialogStartTab = 42;
        private static int _dispDefaultViewMode = 43;
        private static int _dispEncryptSharedVars = 44;
        private static int _dispDefaultUserVBSLibraryPath = 46;
        private static int _dispDefaultApplicationVBSPath = 47;
    }
}
