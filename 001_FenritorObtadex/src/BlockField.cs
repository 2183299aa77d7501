/*
 * Wraps one data field of an RFID tag block behind a COM IDispatch pointer. Each property forwards
 * to DispatchUtility with the stored pointer and a fixed dispatch id, so every read goes back to
 * the engine, and enum values travel as int. The indexer asks the engine for the field's value in
 * a chosen data type through a method call rather than a property read. Dispose, or the finalizer
 * if Dispose was not called, releases the COM object once and clears the pointer.
 */
using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Enums;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
	public class BlockField : IBlockField, IDisposableDispatcher
	{
		/// <summary>
		/// Dispatch ids for the wrapped field. They are static and writable, so changing one
		/// affects every instance. Id 9 is used by the indexer.
		/// </summary>
		private static int _dispName = 1;
		private static int _dispIndex = 2;
		private static int _dispSize = 3;
		private static int _dispDataType = 4;
		private static int _dispLinkedObjectName = 5;
		private static int _dispValue = 6;
		private static int _dispSupportedDataTypes = 7;
		private static int _dispFlags = 8;
		private static int _dispRules = 10;
		private static int _dispMaxDataLength = 11;
		private static int _dispValueEx = 9;

		private IDispatch _iBlockField;
		/// <summary>
		/// Release is tracked apart from the pointer, so a second Dispose returns at once even when
		/// the pointer started out null.
		/// </summary>
		private bool _disposed = false;

		public BlockField(IDispatch obj)
		{
			_iBlockField = obj;
		}

		~BlockField()
		{
			Dispose(false);
		}

		public string Name
		{
			get { return DispatchUtility.GetProperty<string>(_iBlockField, _dispName); }
			set { DispatchUtility.SetProperty(_iBlockField, _dispName, value); }
		}

		public int Index
		{
			get { return DispatchUtility.GetProperty<int>(_iBlockField, _dispIndex); }
			set { DispatchUtility.SetProperty(_iBlockField, _dispIndex, value); }
		}

		public int Size
		{
			get { return DispatchUtility.GetProperty<int>(_iBlockField, _dispSize); }
			set { DispatchUtility.SetProperty(_iBlockField, _dispSize, value); }
		}

		public RfTagBlockDataType DataType
		{
			get { return (RfTagBlockDataType) DispatchUtility.GetProperty<int>(_iBlockField, _dispDataType); }
			set { DispatchUtility.SetProperty(_iBlockField, _dispDataType, (int) value); }
		}

		public string LinkedObjectName
		{
			get { return DispatchUtility.GetProperty<string>(_iBlockField, _dispLinkedObjectName); }
			set { DispatchUtility.SetProperty(_iBlockField, _dispLinkedObjectName, value); }
		}

		public string Value
		{
			get { return DispatchUtility.GetProperty<string>(_iBlockField, _dispValue); }
			set { DispatchUtility.SetProperty(_iBlockField, _dispValue, value); }
		}

		public RfTagBlockDataType SupportedDataTypes
		{
			get { return (RfTagBlockDataType) DispatchUtility.GetProperty<int>(_iBlockField, _dispSupportedDataTypes); }
			set { DispatchUtility.SetProperty(_iBlockField, _dispSupportedDataTypes, (int) value); }
		}

		public RfTagFieldFlags Flags
		{
			get { return (RfTagFieldFlags) DispatchUtility.GetProperty<int>(_iBlockField, _dispFlags); }
			set { DispatchUtility.SetProperty(_iBlockField, _dispFlags, (int) value); }
		}

		public string Rules
		{
			get { return DispatchUtility.GetProperty<string>(_iBlockField, _dispRules); }
			set { DispatchUtility.SetProperty(_iBlockField, _dispRules, value); }
		}

		/// <summary>
		/// There is no setter, so the engine's limit can be read but not changed through this
		/// wrapper.
		/// </summary>
		public int MaxDataLength
		{
			get { return DispatchUtility.GetProperty<int>(_iBlockField, _dispMaxDataLength); }
		}

		public string this[RfTagBlockDataType dataType]
		{
			// The data type is passed as an int to a method call, so each read is a fresh call to
			// the engine. The indexer has no setter.
			get { return DispatchUtility.InvokeMember<string>(_iBlockField, _dispValueEx, (int)dataType); }
		}

		public bool IsDisposed
		{
			get { return _disposed; }
		}

		public IDispatch Dispatcher
		{
			get { return _iBlockField; }
		}

		void IDisposableDispatcher.Dispose()
		{
			Dispose();
		}

		internal void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unlike DrawObject's version, this one is private and non-virtual, so derived classes
		/// cannot extend the release. The disposing flag does not change the steps.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (_disposed)
				return;

			if (_iBlockField != null)
			{
				if (Marshal.IsComObject(_iBlockField)) Marshal.ReleaseComObject(_iBlockField);
				_iBlockField = null;
			}
			// This is set even when the pointer was null, so IsDisposed turns true after the first
			// call.
			_disposed = true;
		}
	}
}
