using System;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
	public class Counter : Variable, ICounter
	{
		#region CTORs_DTOR

		internal Counter(IDispatch obj)
			: base(obj)
		{
		}

		#endregion


		#region ICounter members


		/// <summary>
		/// The amount by which to increment the counter each time.
		/// </summary>
		public string Increment
		{
			get
			{
				return DispatchUtility.GetProperty<object>(this.Dispatcher, _dispIncrement).ToString();
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispIncrement, value);
			}
		}

		/// <summary>
		/// ISO/UPC validation code generation ad validation of the produced barcode.
		/// 
		/// Automatic adding of check digit capable in EAN13, EAN128 and UPC-E
		/// </summary>
		public bool ISO
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(this.Dispatcher, _dispISO);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispISO, value);
			}
		}

		/// <summary>
		/// <see cref="CounterType">CounterType</see>
		/// Specifies the format of the value to increment/decrement the counter.
		/// </summary>
		public CounterType BaseType
		{
			get
			{
				return (CounterType)DispatchUtility.GetProperty<short>(this.Dispatcher, _dispBaseType);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispBaseType, (short)value);
			}
		}

		/// <summary>
		/// <see cref="Fenritor.Obtadex.TriggerMode">TriggerMode</see>
		/// </summary>
		public TriggerMode TriggerMode
		{
			get
			{
				return (TriggerMode)DispatchUtility.GetProperty<int>(this.Dispatcher, _dispTriggerMode);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispTriggerMode, (int)value);
			}
		}

		/// <summary>
		/// Additional Trigger parameter.
		/// If TriggerMode is eTriggerTimer, the value specifies the milliseconds between timer triggering.
		/// If TriggerMode is eTriggerString, the value contains the trigger string for serial trigger.
		/// If TriggerMode is eTriggerMacroEvent, value contains the identifier for the 
		/// macro (ID="eventname") which the counter is triggered by any exception that occurs in the macro script.
		/// </summary>
		public object TriggerParameter
		{
			get
			{
				return DispatchUtility.GetProperty<object>(this.Dispatcher, _dispTriggerParameter);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispTriggerParameter, value);
			}
		}

		/// <summary>
		/// Specifies a custom character set in which the counter is incremented.
		/// </summary>
		public string CustomSet
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.Dispatcher, _dispCustomSet);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispCustomSet, value);
			}
		}

		/// <summary>
		/// Maximum value allowed for the counter to count to.
		/// It is used for alpha based counters, number counter has eNumber as BaseType.		
		/// </summary>
		public string MaxValue
		{
			get
			{
				return DispatchUtility.GetProperty<object>(this.Dispatcher, _dispMaxValue).ToString();
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispMaxValue, value);
			}
		}

		/// <summary>
		/// Start/reset value for the counter.
		/// </summary>
		public string ResetToValue
		{
			get
			{
				return DispatchUtility.GetProperty<object>(this.Dispatcher, _dispResetToValue).ToString();
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispResetToValue, value);
			}
		}

		/// <summary>
		/// Prefix to use when incrementing the number counter.
		/// </summary>
		public string Prefix
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.Dispatcher, _dispPrefix);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispPrefix, value);
			}
		}

		/// <summary>
		/// Suffix to use when incrementing the number counter.
		/// </summary>
		public string Suffix
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.Dispatcher, _dispSuffix);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispSuffix, value);
			}
		}

		/// <summary>
		/// Character to use when padding the output for a number.
		/// </summary>
		public string PadCharacter
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.Dispatcher, _dispPadCharacter);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispPadCharacter, value);
			}
		}

		/// <summary>
		/// Determines whether the output of a counter set as an integer should display a decimal point and subsequent digits.
		/// </summary>
		public bool DecimalUse
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(this.Dispatcher, _dispDecimalUse);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispDecimalUse, value);
			}
		}

		/// <summary>
		/// Number of decimals to display when DecimalUse is set to True.
		/// Number of positions after the decimal point.
		/// </summary>
		public short NumberOfDecimals
		{
			get
			{
				return DispatchUtility.GetProperty<short>(this.Dispatcher, _dispNumberOfDecimals);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispNumberOfDecimals, value);
			}
		}

		/// <summary>
		/// Specifies the Decimal Point separator to use.
		/// </summary>
		public string DecimalSeparator
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.Dispatcher, _dispDecimalSeparator);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispDecimalSeparator, value);
			}
		}

		/// <summary>
		/// Specifies the thousand separator to use.
		/// </summary>
		public string ThousandSeparator
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.Dispatcher, _dispThousandSeparator);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispThousandSeparator, value);
			}
		}

		/// <summary>
		/// The number of labels to print when the counter reaches the MaxValue.
		/// Default value is 1.
		/// </summary>
		public int LabelCopies
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.Dispatcher, _dispLabelCopies);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispLabelCopies, value);
			}
		}

		/// <summary>
		/// Specifies an output mask to be used to present or store the counter value.
		/// Specifies the format used for outputting the counter value.
		/// </summary>
		public string OutputMask
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.Dispatcher, _dispOutputMask);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispOutputMask, value);
			}
		}


		/// <summary>
		/// External variable file for the counter.
		/// Specifies the external storage file for the counter object, when IncludeInLogFile is true.
		/// </summary>
		public string AccumulatorFile
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.Dispatcher, _dispAccumulatorFile);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispAccumulatorFile, value);
			}
		}

		/// <summary>
		/// Determines whether actions and/or printed labels should be included
		/// in the log file for the Run.
		/// </summary>
		public override bool IncludeInLogFile
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(this.Dispatcher, _dispIncludeInLogFile);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispIncludeInLogFile, value);
			}
		}

		/// <summary>
		/// Specifies if the counter should be a shared counter.
		/// </summary>
		public bool SharedCounter
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(this.Dispatcher, _dispSharedCounter);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispSharedCounter, value);
			}
		}

		public bool ValuesInDecimalBase
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(this.Dispatcher, _dispValuesInDecimalBase);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispValuesInDecimalBase, value);
			}
		}

		public int PadLength
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.Dispatcher, _dispPadLength);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispPadLength, value);
			}
		}

		#endregion



		#region member variables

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
		private static int _dispCounterValueVariableName = 280;
		private static int _dispIncrementVariableName = 281;
		private static int _dispMinValueVariableName = 282;
		private static int _dispMaxValueVariableName = 283;

		#endregion
	}
}
