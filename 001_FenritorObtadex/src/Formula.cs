/*
 * Exposes a formula variable's settings as typed .NET properties. Each getter and setter forwards
 * to DispatchUtility against the Dispatcher inherited from Variable, using a fixed dispatch ID
 * from the static fields. No value is cached in the class, so every read and write reaches the
 * dispatch object at the moment of the call, and two reads can differ if that object changed in
 * between. Enum-valued properties cross the boundary as short or int and are cast on each side.
 * Text-valued counter settings are fetched as object and converted with ToString. Test invokes a
 * member by ID and returns its boolean result.
 */
using System;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class Formula : Variable, IFormula
    {
        /// <summary>
        /// Dispatch IDs 257 to 283 address the counter settings; Free declares the same numbers for
        /// its counter members of the same names.
        /// </summary>
        private static int _dispIncrement = 257;
        private static int _dispISO = 258;
        private static int _dispBaseType = 259;
        private static int _dispTriggerMode = 260;
        private static int _dispTriggerParameter = 261;
        private static int _dispCustomSet = 262;
        private static int _dispMaxValue = 263;
        private static int _dispResetToValue = 264;
        private static int _dispPrefix = 265;
        private static int _dispSuffix = 266;
        private static int _dispPadCharacter = 267;
        private static int _dispDecimalUse = 268;
        private static int _dispNumberOfDecimals = 269;
        private static int _dispDecimalSeparator = 270;
        private static int _dispThousandSeparator = 271;
        private static int _dispLabelCopies = 272;
        private static int _dispOutputMask = 273;
        private static int _dispAccumulatorFile = 274;
        private static int _dispIncludeInLogFile = 275;
        private static int _dispSharedCounter = 276;
        private static int _dispValuesInDecimalBase = 277;
        private static int _dispPadLength = 278;
        private static int _dispResetAfterVarValueChange = 279;
        private static int _dispCounterVariableName = 280;
        private static int _dispIncrementVariableName = 281;
        private static int _dispMinValueVariableName = 282;
        private static int _dispMaxValueVariableName = 283;

        /// <summary>
        /// IDs from 513 on address members particular to a formula. Here 514 is Expression, while
        /// Free uses 514 for FormOrder, so a number only has meaning for the kind of object it is
        /// sent to.
        /// </summary>
        private static int _dispCounterUse = 513;
        private static int _dispExpression = 514;
        private static int _dispTest = 517;
        private static int _dispType = 518;
        private static int _dispErrorMessage = 519;
        private static int _dispIsFormulaSupported = 520;

        /// <summary>
        /// Internal, so instances are created only inside this assembly; the dispatch object is
        /// handed to Variable, which supplies the Dispatcher used by every member below.
        /// </summary>
        internal Formula(IDispatch obj) : base(obj)
        {
        }

        /// <summary>
        /// Read as object and turned into text with ToString, so whatever type the dispatch object
        /// returns (for example the number 5) comes back as its string form "5"; the setter passes
        /// the string on unchanged.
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
        /// Carried as a 16-bit value: the getter casts the short it reads to CounterType, and the
        /// setter casts the enum back to short before sending, so only the numeric value of the
        /// enum member crosses the boundary.
        /// </summary>
        public CounterType BaseType
        {
            get => (CounterType) DispatchUtility.GetProperty<short>(Dispatcher, _dispBaseType);
            set => DispatchUtility.SetProperty(Dispatcher, _dispBaseType, (short) value);
        }

        /// <summary>
        /// Unlike BaseType, this enum is carried as a 32-bit int in both directions.
        /// </summary>
        public TriggerMode TriggerMode
        {
            get => (TriggerMode) DispatchUtility.GetProperty<int>(Dispatcher, _dispTriggerMode);
            set => DispatchUtility.SetProperty(Dispatcher, _dispTriggerMode, (int) value);
        }

        /// <summary>
        /// Passed through as object with no conversion, so the caller receives whatever type the
        /// dispatch object returns.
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
        /// Same object-to-string path as Increment; ResetToValue below follows it too.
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
        /// Overrides Variable's member so the flag is read and written through dispatch ID 275 on
        /// this object.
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

        public string Expression
        {
            get => DispatchUtility.GetProperty<string>(Dispatcher, _dispExpression);
            set => DispatchUtility.SetProperty(Dispatcher, _dispExpression, value);
        }

        /// <summary>
        /// Read and written as short and cast to FormulaType, the same pattern as BaseType.
        /// </summary>
        public FormulaType Type
        {
            get => (FormulaType) DispatchUtility.GetProperty<short>(Dispatcher, _dispType);
            set => DispatchUtility.SetProperty(Dispatcher, _dispType, (short) value);
        }

        public bool ValuesInDecimalBase
        {
            get => DispatchUtility.GetProperty<bool>(Dispatcher, _dispValuesInDecimalBase);
            set => DispatchUtility.SetProperty(Dispatcher, _dispValuesInDecimalBase, value);
        }

        /// <summary>
        /// Invokes the member with ID 517 on the dispatch object and returns its boolean result as
        /// is; nothing is stored, so each call runs the invocation again.
        /// </summary>
        public bool Test()
        {
            return DispatchUtility.InvokeMember<bool>(Dispatcher, _dispTest);
        }
    }
}
