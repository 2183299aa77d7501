/*
 * Exposes a free variable's settings as typed properties that read and write through
 * DispatchUtility on the inherited Dispatcher by dispatch ID. A counter group matches Formula's,
 * and a second group covers form, input, file, printing, pick-list and port-watch settings. Apart
 * from IsDisposed, only the pick list is held locally: it is fetched once by invoking a member on
 * first access, then cached. Disposal runs from the IDisposableDispatcher interface into the
 * internal Dispose. That method releases the cached pick list before disposing the base and then
 * marks the object disposed, and repeated calls return early.
 */
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Implements IDisposableDispatcher explicitly and also has an internal Dispose, so code in
    /// this assembly can dispose it directly while other callers go through the interface.
    /// </summary>
    public class Free : Variable, IFree, IDisposableDispatcher
    {
        /// <summary>
        /// Cached pick list wrapper, null until PickList is first read and again after Dispose;
        /// this class owns it and disposes it.
        /// </summary>
        private PickList _pickList;

        /// <summary>
        /// Counter dispatch IDs 257 to 283, numbered the same as Formula's counter members of the
        /// same names.
        /// </summary>
        private static readonly int _dispIncrement = 257;
        private static readonly int _dispISO = 258;
        private static readonly int _dispBaseType = 259;
        private static readonly int _dispTriggerMode = 260;
        private static readonly int _dispTriggerParameter = 261;
        private static readonly int _dispCustomSet = 262;
        private static readonly int _dispMaxValue = 263;
        private static readonly int _dispResetToValue = 264;
        private static readonly int _dispPrefix = 265;
        private static readonly int _dispSuffix = 266;
        private static readonly int _dispPadCharacter = 267;
        private static readonly int _dispDecimalUse = 268;
        private static readonly int _dispNumberOfDecimals = 269;
        private static readonly int _dispDecimalSeparator = 270;
        private static readonly int _dispThousandSeparator = 271;
        private static readonly int _dispLabelCopies = 272;
        private static readonly int _dispOutputMask = 273;
        private static readonly int _dispAccumulatorFile = 274;
        private static readonly int _dispIncludeInLogFile = 275;
        private static readonly int _dispSharedCounter = 276;
        private static readonly int _dispValuesInDecimalBase = 277;
        private static readonly int _dispPadLength = 278;
        private static readonly int _dispResetAfterVarValueChange = 279;
        private static readonly int _dispCounterVariableName = 280;
        private static readonly int _dispIncrementVariableName = 281;
        private static readonly int _dispMinValueVariableName = 282;
        private static readonly int _dispMaxValueVariableName = 283;

        /// <summary>
        /// IDs from 513 on are particular to this variable kind. Here 514 is FormOrder, while
        /// Formula uses it for Expression, so a number only means something for the object it is
        /// sent to.
        /// </summary>
        private static readonly int _dispCounterUse = 513;
        private static readonly int _dispFormOrder = 514;
        private static readonly int _dispFormPrompt = 515;
        private static readonly int _dispDisplayInForm = 516;
        private static readonly int _dispInputMask = 517;
        private static readonly int _dispShared = 518;
        private static readonly int _dispFromAFile = 521;
        private static readonly int _dispFileName = 522;
        private static readonly int _dispClearAfterPrint = 523;
        private static readonly int _dispRestoreAfterPrinting = 524;
        private static readonly int _dispUpdateAfterPrinting = 525;
        private static readonly int _dispInputMiniLength = 526;
        private static readonly int _dispRequired = 527;
        private static readonly int _dispPickListUse = 528;
        private static readonly int _dispValueFromPickList = 529;
        private static readonly int _dispSkipSpaces = 530;
        private static readonly int _dispRestoreValue = 531;
        private static readonly int _dispPortWatch = 532;
        private static readonly int _dispPortWatchDevicesPath = 533;
        private static readonly int _dispPickListUseShared = 534;
        private static readonly int _dispReadPortWatch = 535;
        /// <summary>
        /// Invoked as a member rather than read as a property, to obtain the pick list's dispatch
        /// object.
        /// </summary>
        private static readonly int _dispGetPickList = 560;
        private static readonly int _dispTestPortWatch = 561;

        /// <summary>
        /// Internal constructor; the dispatch object goes to Variable, which supplies the
        /// Dispatcher used by every member below.
        /// </summary>
        internal Free(IDispatch obj) : base(obj)
        {
        }

        #region Counter

        /// <summary>
        /// Fetched as object and converted with ToString, so a numeric value such as 10 comes back
        /// as "10"; the setter sends the string unchanged. ResetToValue and RestoreValue follow the
        /// same path.
        /// </summary>
        public string Increment
        {
            get => DispatchUtility.GetProperty<object>(Dispatcher, _dispIncrement).ToString();
            set => DispatchUtility.SetProperty(Dispatcher, _dispIncrement, value);
        }


        public bool ISO
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispISO);
            set => DispatchUtility.SetProperty(Dispatcher, _dispISO, value);
        }

        /// <summary>
        /// Read as short and cast to CounterType; the setter casts back to short, so only the
        /// enum's numeric value is sent.
        /// </summary>
        public CounterType BaseType
        {
            get => (CounterType) DispatchUtility.GetProperty<short>(Dispatcher, _dispBaseType);
            set => DispatchUtility.SetProperty(Dispatcher, _dispBaseType, (short) value);
        }

        /// <summary>
        /// Carried as int in both directions, unlike BaseType's short.
        /// </summary>
        public TriggerMode TriggerMode
        {
            get => (TriggerMode) DispatchUtility.GetProperty<int>(Dispatcher, _dispTriggerMode);
            set => DispatchUtility.SetProperty(Dispatcher, _dispTriggerMode, (int) value);
        }

        /// <summary>
        /// Returned as object with no conversion; the caller gets whatever type the dispatch object
        /// supplies.
        /// </summary>
        public object TriggerParameter
        {
            get => DispatchUtility.GetProperty<object>(Dispatcher, _dispTriggerParameter);
            set => DispatchUtility.SetProperty(Dispatcher, _dispTriggerParameter, value);
        }

        public string CustomSet
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispCustomSet);
            set => DispatchUtility.SetProperty(Dispatcher, _dispCustomSet, value);
        }

        /// <summary>
        /// Text conversion as in Increment; a value set here is sent as a string, whatever type the
        /// dispatch object later reports back.
        /// </summary>
        public string MaxValue
        {
            get => DispatchUtility.GetProperty<object>(Dispatcher, _dispMaxValue).ToString();
            set => DispatchUtility.SetProperty(Dispatcher, _dispMaxValue, value);
        }

        public string ResetToValue
        {
            get => DispatchUtility.GetProperty<object>(Dispatcher, _dispResetToValue).ToString();
            set => DispatchUtility.SetProperty(Dispatcher, _dispResetToValue, value);
        }

        public string Prefix
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispPrefix);
            set => DispatchUtility.SetProperty(Dispatcher, _dispPrefix, value);
        }

        public string Suffix
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispSuffix);
            set => DispatchUtility.SetProperty(Dispatcher, _dispSuffix, value);
        }

        public string PadCharacter
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispPadCharacter);
            set => DispatchUtility.SetProperty(Dispatcher, _dispPadCharacter, value);
        }

        public bool DecimalUse
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispDecimalUse);
            set => DispatchUtility.SetProperty(Dispatcher, _dispDecimalUse, value);
        }

        public short NumberOfDecimals
        {
            get => DispatchUtility.GetProperty<short>(Dispatcher, _dispNumberOfDecimals);
            set => DispatchUtility.SetProperty(Dispatcher, _dispNumberOfDecimals, value);
        }

        public string DecimalSeparator
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispDecimalSeparator);
            set => DispatchUtility.SetProperty(Dispatcher, _dispDecimalSeparator, value);
        }

        public string ThousandSeparator
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispThousandSeparator);
            set => DispatchUtility.SetProperty(Dispatcher, _dispThousandSeparator, value);
        }

        public int LabelCopies
        {
            get => DispatchUtility.GetProperty<int>(Dispatcher, _dispLabelCopies);
            set => DispatchUtility.SetProperty(Dispatcher, _dispLabelCopies, value);
        }

        public string OutputMask
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispOutputMask);
            set => DispatchUtility.SetProperty(Dispatcher, _dispOutputMask, value);
        }

        public string AccumulatorFile
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispAccumulatorFile);
            set => DispatchUtility.SetProperty(Dispatcher, _dispAccumulatorFile, value);
        }

        /// <summary>
        /// Overrides Variable's member so the flag goes through dispatch ID 275 on this object.
        /// </summary>
        public override bool IncludeInLogFile
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispIncludeInLogFile);
            set => DispatchUtility.SetProperty(Dispatcher, _dispIncludeInLogFile, value);
        }

        public bool SharedCounter
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispSharedCounter);
            set => DispatchUtility.SetProperty(Dispatcher, _dispSharedCounter, value);
        }

        public int PadLength
        {
            get => DispatchUtility.GetProperty<int>(Dispatcher, _dispPadLength);
            set => DispatchUtility.SetProperty(Dispatcher, _dispPadLength, value);
        }

        public bool CounterUse
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispCounterUse);
            set => DispatchUtility.SetProperty(Dispatcher, _dispCounterUse, value);
        }

        #endregion

        public short FormOrder
        {
            get => DispatchUtility.GetProperty<short>(Dispatcher, _dispFormOrder);
            set => DispatchUtility.SetProperty(Dispatcher, _dispFormOrder, value);
        }

        public string FormPrompt
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispFormPrompt);
            set => DispatchUtility.SetProperty(Dispatcher, _dispFormPrompt, value);
        }

        public bool DisplayInForm
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispDisplayInForm);
            set => DispatchUtility.SetProperty(Dispatcher, _dispDisplayInForm, value);
        }

        public string InputMask
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispInputMask);
            set => DispatchUtility.SetProperty(Dispatcher, _dispInputMask, value);
        }

        public bool Shared
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispShared);
            set => DispatchUtility.SetProperty(Dispatcher, _dispShared, value);
        }

        /// <summary>
        /// A flag held apart from FileName; setting one does not change the other in this class,
        /// since each goes to its own dispatch ID.
        /// </summary>
        public bool FromAFile
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispFromAFile);
            set => DispatchUtility.SetProperty(Dispatcher, _dispFromAFile, value);
        }

        public string FileName
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispFileName);
            set => DispatchUtility.SetProperty(Dispatcher, _dispFileName, value);
        }

        public bool ClearAfterPrint
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispClearAfterPrint);
            set => DispatchUtility.SetProperty(Dispatcher, _dispClearAfterPrint, value);
        }

        public bool RestoreAfterPrinting
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispRestoreAfterPrinting);
            set => DispatchUtility.SetProperty(Dispatcher, _dispRestoreAfterPrinting, value);
        }

        public bool UpdateAfterPrinting
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispUpdateAfterPrinting);
            set => DispatchUtility.SetProperty(Dispatcher, _dispUpdateAfterPrinting, value);
        }

        public short InputMiniLength
        {
            get => DispatchUtility.GetProperty<short>(Dispatcher, _dispInputMiniLength);
            set => DispatchUtility.SetProperty(Dispatcher, _dispInputMiniLength, value);
        }

        public bool Required
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispRequired);
            set => DispatchUtility.SetProperty(Dispatcher, _dispRequired, value);
        }

        /// <summary>
        /// Only a flag on the dispatch object; reading or setting it does not touch the cached
        /// PickList below.
        /// </summary>
        public bool PickListUse
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispPickListUse);
            set => DispatchUtility.SetProperty(Dispatcher, _dispPickListUse, value);
        }

        public bool ValueFromPickList
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispValueFromPickList);
            set => DispatchUtility.SetProperty(Dispatcher, _dispValueFromPickList, value);
        }

        public bool SkipSpaces
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispSkipSpaces);
            set => DispatchUtility.SetProperty(Dispatcher, _dispSkipSpaces, value);
        }

        public string RestoreValue
        {
            get => DispatchUtility.GetProperty<object>(Dispatcher, _dispRestoreValue).ToString();
            set => DispatchUtility.SetProperty(Dispatcher, _dispRestoreValue, value);
        }

        /// <summary>
        /// Lazily built: the first read invokes member 560, wraps the returned dispatch object in a
        /// new PickList and stores it in _pickList. Later reads return that same instance without
        /// another call, until Dispose clears the field.
        /// </summary>
        public PickList PickList
        {
            get { return _pickList ?? (_pickList = new PickList(DispatchUtility.InvokeMember<IDispatch>(Dispatcher, _dispGetPickList))); }
        }

        public bool ValuesInDecimalBase
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispValuesInDecimalBase);
            set => DispatchUtility.SetProperty(Dispatcher, _dispValuesInDecimalBase, value);
        }


        public string PortWatch
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispPortWatch);
            set => DispatchUtility.SetProperty(Dispatcher, _dispPortWatch, value);
        }

        /// <summary>
        /// Read-only here: there is no setter, and the value is fetched from the dispatch object on
        /// each access.
        /// </summary>
        public string PortWatchDevicesPath => DispatchUtility.GetProperty<string>(Dispatcher, _dispPortWatchDevicesPath);

        /// <summary>
        /// Set only by Dispose, after the base has been disposed; it guards against running
        /// disposal twice.
        /// </summary>
        public bool IsDisposed { get; private set; }

        #region Implementation of IDisposableDispatcher

        /// <summary>
        /// Explicit interface member, reachable only through an IDisposableDispatcher reference; it
        /// forwards to the internal Dispose so both paths share one guard.
        /// </summary>
        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Releases what this object owns in a fixed order: the cached pick list first, then the
        /// base with true, then the flag.
        /// </summary>
        internal void Dispose()
        {
            // A second call returns here, so the pick list and base are not disposed twice through
            // this method.
            if (IsDisposed)
                return;
            // Skipped when PickList was never read, since nothing was fetched; clearing the field
            // afterwards drops the reference to the disposed wrapper.
            if (_pickList != null)
            {
                _pickList.Dispose();
                _pickList = null;
            }
            base.Dispose(true);
            // The flag is set only after base disposal returns, so if that throws, IsDisposed
            // stays false and a later call runs the steps again, with the pick list already
            // cleared.
            IsDisposed = true;
        }

        #endregion
    }
}
