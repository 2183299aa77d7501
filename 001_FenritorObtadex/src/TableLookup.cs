/*
 * Wraps a COM IDispatch object and exposes its members as typed .NET properties and methods:
 * connection, query and key members alongside counter-style formatting members. The object comes
 * from the Variable base class through base.Dispatcher. Every member passes a fixed dispatch id to
 * DispatchUtility to get, set or invoke it. Nothing is cached here, so each property read is a new
 * call on the underlying object and each write is sent at once. Enum and short members are
 * converted at the boundary, and several numeric-looking members are exchanged as strings.
 */
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class TableLookup : Variable, ITableLookup, ICounter, IVariable
	{
		/// <summary>
		/// Each field is the dispatch id that one member passes to DispatchUtility. The ids form
		/// two runs, 257 to 283 and 513 to 534, and they must match the ids the underlying object
		/// exposes, or the calls reach a different member.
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

		private static int _dispCounterValueVariableName = 280;

		private static int _dispIncrementVariableName = 281;

		private static int _dispMinValueVariableName = 282;

		private static int _dispMaxValueVariableName = 283;

		private static int _dispCounterUse = 513;

		private static int _dispDatabaseSource = 514;

		private static int _dispTableName = 515;

		private static int _dispResultField = 516;

		private static int _dispKeys = 517;

		private static int _dispAddKey = 520;

		private static int _dispDeleteKey = 521;

		private static int _dispDatabaseType = 522;

		private static int _dispConnect = 523;

		private static int _dispDisconnect = 524;

		private static int _dispFieldSeparator = 525;

		private static int _dispQuery = 526;

		private static int _dispRecordSeparator = 527;

		private static int _dispRelevantRecords = 528;

		private static int _dispIsRealValue = 529;

		private static int _dispShowSqlQueryBuilder = 530;

		private static int _dispPassword = 531;

		private static int _dispUserID = 532;

		private static int _dispConnectEx = 533;

		private static int _dispConnectionString = 534;

		/// <summary>
		/// Each property below reads its value from base.Dispatcher by dispatch id in the getter.
		/// The setter wraps the value in a one-element argument array for
		/// DispatchUtility.SetProperty, and the getter and setter of a pair must use the same id.
		/// </summary>
		public bool CounterUse
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(base.Dispatcher, _dispCounterUse);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispCounterUse, new object[1] { value });
			}
		}

		public string DatabaseSource
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispDatabaseSource);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispDatabaseSource, new object[1] { value });
			}
		}

		public string TableName
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispTableName);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispTableName, new object[1] { value });
			}
		}

		public string ResultField
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispResultField);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispResultField, new object[1] { value });
			}
		}

		/// <summary>
		/// Keys has no setter and is read fresh on each access; the key list is changed through
		/// AddKey and DeleteKey.
		/// </summary>
		public string Keys => DispatchUtility.GetProperty<string>(base.Dispatcher, _dispKeys);

		/// <summary>
		/// The value travels as an int and is cast to the enum, which C# does not range-check: if
		/// the object returns 7 and DatabaseType defines no member 7, the getter returns
		/// (DatabaseType)7 rather than failing.
		/// </summary>
		public DatabaseType DatabaseType
		{
			get
			{
				return (DatabaseType)DispatchUtility.GetProperty<int>(base.Dispatcher, _dispDatabaseType);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispDatabaseType, new object[1] { (int)value });
			}
		}

		public string FieldSeparator
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispFieldSeparator);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispFieldSeparator, new object[1] { value });
			}
		}

		public string Query
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispQuery);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispQuery, new object[1] { value });
			}
		}

		public string RecordSeparator
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispRecordSeparator);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispRecordSeparator, new object[1] { value });
			}
		}

		public int RelevantRecords
		{
			get
			{
				return DispatchUtility.GetProperty<int>(base.Dispatcher, _dispRelevantRecords);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispRelevantRecords, new object[1] { value });
			}
		}

		/// <summary>
		/// The getter reads an object and turns it into text with ToString, while the setter sends
		/// the string as given. The caller therefore always sees a string whatever type the object
		/// stores; for example, a stored number 5 comes back as "5".
		/// </summary>
		public string Increment
		{
			get
			{
				return DispatchUtility.GetProperty<object>(base.Dispatcher, _dispIncrement).ToString();
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispIncrement, new object[1] { value });
			}
		}

		public bool ISO
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(base.Dispatcher, _dispISO);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispISO, new object[1] { value });
			}
		}

		/// <summary>
		/// Carried as a 16-bit short in both directions, unlike DatabaseType and TriggerMode, which
		/// use int. The getter casts the short to CounterType without checking it against the
		/// defined members.
		/// </summary>
		public CounterType BaseType
		{
			get
			{
				return (CounterType)DispatchUtility.GetProperty<short>(base.Dispatcher, _dispBaseType);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispBaseType, new object[1] { (short)value });
			}
		}

		public TriggerMode TriggerMode
		{
			get
			{
				return (TriggerMode)DispatchUtility.GetProperty<int>(base.Dispatcher, _dispTriggerMode);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispTriggerMode, new object[1] { (int)value });
			}
		}

		/// <summary>
		/// Passed through as a plain object in both directions with no conversion.
		/// </summary>
		public object TriggerParameter
		{
			get
			{
				return DispatchUtility.GetProperty<object>(base.Dispatcher, _dispTriggerParameter);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispTriggerParameter, new object[1] { value });
			}
		}

		public string CustomSet
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispCustomSet);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispCustomSet, new object[1] { value });
			}
		}

		/// <summary>
		/// Same string handling as Increment: the getter calls ToString on whatever object is
		/// returned.
		/// </summary>
		public string MaxValue
		{
			get
			{
				return DispatchUtility.GetProperty<object>(base.Dispatcher, _dispMaxValue).ToString();
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispMaxValue, new object[1] { value });
			}
		}

		/// <summary>
		/// Also exchanged as text through ToString, like Increment and MaxValue.
		/// </summary>
		public string ResetToValue
		{
			get
			{
				return DispatchUtility.GetProperty<object>(base.Dispatcher, _dispResetToValue).ToString();
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispResetToValue, new object[1] { value });
			}
		}

		public string Prefix
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispPrefix);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispPrefix, new object[1] { value });
			}
		}

		public string Suffix
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispSuffix);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispSuffix, new object[1] { value });
			}
		}

		public string PadCharacter
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispPadCharacter);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispPadCharacter, new object[1] { value });
			}
		}

		public bool DecimalUse
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(base.Dispatcher, _dispDecimalUse);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispDecimalUse, new object[1] { value });
			}
		}

		/// <summary>
		/// Exchanged as a short, so the setter boxes a 16-bit value rather than an int.
		/// </summary>
		public short NumberOfDecimals
		{
			get
			{
				return DispatchUtility.GetProperty<short>(base.Dispatcher, _dispNumberOfDecimals);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispNumberOfDecimals, new object[1] { value });
			}
		}

		public string DecimalSeparator
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispDecimalSeparator);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispDecimalSeparator, new object[1] { value });
			}
		}

		public string ThousandSeparator
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispThousandSeparator);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispThousandSeparator, new object[1] { value });
			}
		}

		public int LabelCopies
		{
			get
			{
				return DispatchUtility.GetProperty<int>(base.Dispatcher, _dispLabelCopies);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispLabelCopies, new object[1] { value });
			}
		}

		public string OutputMask
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispOutputMask);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispOutputMask, new object[1] { value });
			}
		}

		public string AccumulatorFile
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispAccumulatorFile);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispAccumulatorFile, new object[1] { value });
			}
		}

		/// <summary>
		/// Overrides the Variable member, so a caller holding this object as a Variable also reads
		/// and writes dispatch id 275 here.
		/// </summary>
		public override bool IncludeInLogFile
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(base.Dispatcher, _dispIncludeInLogFile);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispIncludeInLogFile, new object[1] { value });
			}
		}

		public bool SharedCounter
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(base.Dispatcher, _dispSharedCounter);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispSharedCounter, new object[1] { value });
			}
		}

		/// <summary>
		/// PadLength is an int and is set independently of PadCharacter; the two are forwarded as
		/// separate calls.
		/// </summary>
		public int PadLength
		{
			get
			{
				return DispatchUtility.GetProperty<int>(base.Dispatcher, _dispPadLength);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispPadLength, new object[1] { value });
			}
		}

		public bool ValuesInDecimalBase
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(base.Dispatcher, _dispValuesInDecimalBase);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispValuesInDecimalBase, new object[1] { value });
			}
		}

		/// <summary>
		/// Like the other string members, the value is sent as given, with no checks on the .NET
		/// side.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return DispatchUtility.GetProperty<string>(base.Dispatcher, _dispConnectionString);
			}
			set
			{
				DispatchUtility.SetProperty(base.Dispatcher, _dispConnectionString, new object[1] { value });
			}
		}

		/// <summary>
		/// Hands the IDispatch to Variable, which keeps it as base.Dispatcher for every member
		/// above; because the constructor is internal, instances are only created inside this
		/// assembly.
		/// </summary>
		internal TableLookup(IDispatch obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Invokes the add-key member with two arguments in the order name, value; swapping them
		/// would send each to the other parameter.
		/// </summary>
		public void AddKey(string name, string value)
		{
			DispatchUtility.InvokeMember(base.Dispatcher, _dispAddKey, new object[2] { name, value });
		}

		/// <summary>
		/// Removes a key by name through a one-argument invoke.
		/// </summary>
		public void DeleteKey(string name)
		{
			DispatchUtility.InvokeMember(base.Dispatcher, _dispDeleteKey, new object[1] { name });
		}

		/// <summary>
		/// Returns the bool result of the invoke and keeps no connection state on the .NET side.
		/// </summary>
		public bool Connect()
		{
			return DispatchUtility.InvokeMember<bool>(base.Dispatcher, _dispConnect);
		}

		/// <summary>
		/// Disconnect likewise only reports the bool result of its invoke.
		/// </summary>
		public bool Disconnect()
		{
			return DispatchUtility.InvokeMember<bool>(base.Dispatcher, _dispDisconnect);
		}
	}
}
