using System;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
	public class DateTime : Variable, IDateTime
	{
		#region CTORs/DTOR

		internal DateTime(IDispatch obj)
			: base(obj)
		{
		}

		#endregion


		#region IDateTime members

		/// <summary>
		/// Determines whether the system date on the device is used to populate the value.
		/// Determines whether the generated date should reflect the system date on the device. 
		/// </summary>
		public bool Device
		{
			get
			{
				return DispatchUtility.GetProperty<bool>(this.Dispatcher, _dispDevice);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispDevice, value);
			}
		}

		/// <summary>
		/// Contains the date format of the IDateTime to be displayed or printed.
		/// </summary>
		public string Format
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.Dispatcher, _dispFormat);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispFormat, value);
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
		/// Used in conjunction with OffsetValue to determine the unit of the OffSetValue.
		/// Specifies the units used for the date offset.
		/// </summary>
		public OffsetUnit OffsetUnit
		{
			get
			{
				var val = DispatchUtility.GetProperty<short>(this.Dispatcher, _dispOffsetUnit);
				if (val < 0) // stupid MS and their TRUE is -1 thing
				{
					DispatchUtility.SetProperty(this.Dispatcher, _dispOffsetUnit, 
						(int)OffsetUnit.Day);
				}
				return val < 0 ? OffsetUnit.Day : (OffsetUnit)val;
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispOffsetUnit, (short)value);
			}
		}

		/// <summary>
		/// Specifies an offset in days from the source VariableName.
		/// </summary>
		public int OffsetValue
		{
			get
			{
				return DispatchUtility.GetProperty<int>(this.Dispatcher, _dispOffsetValue);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispOffsetValue, value);
			}
		}

		/// <summary>
		/// Determines the fixed date for the date / time variable.
		/// </summary>
		public string OffsetVariableName
		{
			get
			{
				return DispatchUtility.GetProperty<string>(this.Dispatcher, _dispOffsetVariableName);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispOffsetVariableName, value);
			}
		}

		/// <summary>
		/// Object for distinct calculations. Used with Internal.Run interface.
		/// </summary>
		public object OffsetVariableObject
		{
			get
			{
				return DispatchUtility.GetProperty<object>(this.Dispatcher, _dispOffsetVariableObject);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispOffsetVariableObject, value);
			}
		}

		public DateType Type
		{
			get
			{
				return (DateType)DispatchUtility.GetProperty<short>(this.Dispatcher, _dispType);
			}
			set
			{
				DispatchUtility.SetProperty(this.Dispatcher, _dispType, (short)value);
			}
		}

		#endregion

		#region member variables

		private static int _dispDevice = 257;
		private static int _dispFormat = 258;
		private static int _dispIncludeInLogFile = 259;
		private static int _dispOffsetValue = 260;
		private static int _dispOffsetUnit = 261;
		private static int _dispOffsetVariableName = 262;
		private static int _dispOffsetVariableObject = 263;
		private static int _dispType = 264;
		private static int _dispIsValidDate = 265;
		private static int _dispIsValidFormat = 266;
		private static int _dispGetDateString = 267;
		#endregion
	}
}
