/*
 * Wraps one item on a label behind a COM IDispatch pointer and exposes its layout, appearance,
 * printing and layer order as .NET properties and methods. Every getter, setter and method
 * forwards to DispatchUtility with the stored pointer and a fixed dispatch id from the static
 * table, so nothing is cached here and every read goes back to the engine. Enum values cross the
 * boundary as int (the object type as short), and colours are converted by ColorHelper. The
 * wrapper owns the pointer it was given: Dispose, or the finalizer if Dispose was never called,
 * releases the COM object once and clears the pointer, after which IsDisposed is true.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Enums;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
	/// <summary>
	/// Abstract: instances exist only through derived classes, which hand their dispatch pointer to
	/// the protected constructor.
	/// </summary>
	public abstract class DrawObject : IDrawObject, IDisposableDispatcher
	{
		/// <summary>
		/// Dispatch ids that address each member on the wrapped object. They are static and not
		/// readonly, so changing one affects every instance of every derived class. Ids 7 and 8 do
		/// not appear in this table.
		/// </summary>
		private static int _dispLeft = 1;
		private static int _dispTop = 2;
		private static int _dispWidth = 3;
		private static int _dispHeight = 4;
		private static int _dispName = 5;
		private static int _dispType = 6;
		private static int _dispLocked = 9;
		private static int _dispPrintable = 10;
		private static int _dispAnchorPoint = 11;
		private static int _dispRotation = 12;
		private static int _dispBackColor = 13;
		private static int _dispForeColor = 14;
		private static int _dispMove = 15;
		private static int _dispBound = 16;
		private static int _dispShowDialog = 17;
		private static int _dispMarginLeft = 18;
		private static int _dispMarginRight = 19;
		private static int _dispMarginTop = 20;
		private static int _dispMarginBottom = 21;
		private static int _dispGetPreview = 22;
		private static int _dispVisible = 23;
		private static int _dispMoveToTop = 24;
		private static int _dispMoveToBottom = 25;
		private static int _dispMoveForward = 26;
		private static int _dispMoveBackward = 27;
		private static int _dispGetPreviewEx = 28;
		private static int _dispIsSpecificOptionsSupported = 29;
		private static int _dispSelectObjectForSpecificOptions = 30;
		private static int _dispGetObjectState = 31;
		private static int _dispSetObjectState = 32;
		private static int _dispSetAsDefault = 33;
		private static int _dispDialogResult = 34;
		private static int _dispShowDialogEx = 35;
		private static int _dispPrintableEx = 36;
		private static int _dispPrintableExVarName = 37;

		/// <summary>
		/// Set once by the constructor and changed again only by Dispose(bool), which clears it to
		/// null.
		/// </summary>
		private IDispatch _iDocObject;

		public int Left
		{
			get { return DispatchUtility.GetProperty<int>(_iDocObject, _dispLeft); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispLeft, value); }
		}

		public int Top
		{
			get { return DispatchUtility.GetProperty<int>(_iDocObject, _dispTop); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispTop, value); }
		}

		public int Width
		{
			get { return DispatchUtility.GetProperty<int>(_iDocObject, _dispWidth); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispWidth, value); }
		}

		public int Height
		{
			get { return DispatchUtility.GetProperty<int>(_iDocObject, _dispHeight); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispHeight, value); }
		}

		public string Name
		{
			get { return DispatchUtility.GetProperty<string>(_iDocObject, _dispName); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispName, value); }
		}

		public DocObjectType Type
		{
			// The engine's value is read as a 16-bit short before the enum cast, and the property
			// has no setter.
			get { return (DocObjectType)DispatchUtility.GetProperty<short>(_iDocObject, _dispType); }
		}

		public bool Locked
		{
			get { return DispatchUtility.GetProperty<bool>(_iDocObject, _dispLocked); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispLocked, value); }
		}

		public bool Printable
		{
			get { return DispatchUtility.GetProperty<bool>(_iDocObject, _dispPrintable); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispPrintable, value); }
		}

		public string PrintableExVarName
		{
			get { return DispatchUtility.GetProperty<string>(_iDocObject, _dispPrintableExVarName); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispPrintableExVarName, value); }
		}

		public enumPrintableEx PrintableEx
		{
			// Enum casts are unchecked, so an int from the engine that matches no enumPrintableEx
			// member comes back as that raw value.
			get { return (enumPrintableEx)DispatchUtility.GetProperty<int>(_iDocObject, _dispPrintableEx); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispPrintableEx, (int)value); }
		}

		public AnchorPointPosition AnchorPoint
		{
			get { return (AnchorPointPosition)DispatchUtility.GetProperty<int>(_iDocObject, _dispAnchorPoint); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispAnchorPoint, (int)value); }
		}

		public RotationAngle Rotation
		{
			get { return (RotationAngle)DispatchUtility.GetProperty<int>(_iDocObject, _dispRotation); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispRotation, (int)value); }
		}

		public Color BackColor
		{
			// The getter turns the engine's int into a Color with ParseColorFromInt, and the
			// setter sends back whatever ColorHelper.ParseColor produces.
			get { return ColorHelper.ParseColorFromInt(DispatchUtility.GetProperty<int>(_iDocObject, _dispBackColor)); }

			set { DispatchUtility.SetProperty(_iDocObject, _dispBackColor, ColorHelper.ParseColor(value)); }
		}

		public Color ForeColor
		{
			get { return ColorHelper.ParseColorFromInt(DispatchUtility.GetProperty<int>(_iDocObject, _dispForeColor)); }

			set { DispatchUtility.SetProperty(_iDocObject, _dispForeColor, ColorHelper.ParseColor(value)); }
		}

		public bool Visible
		{
			get { return DispatchUtility.GetProperty<bool>(_iDocObject, _dispVisible); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispVisible, value); }
		}

		public int MarginLeft
		{
			get { return DispatchUtility.GetProperty<int>(_iDocObject, _dispMarginLeft); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispMarginLeft, value); }
		}

		public int MarginRight
		{
			get { return DispatchUtility.GetProperty<int>(_iDocObject, _dispMarginRight); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispMarginRight, value); }
		}

		public int MarginTop
		{
			get { return DispatchUtility.GetProperty<int>(_iDocObject, _dispMarginTop); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispMarginTop, value); }
		}

		public int MarginBottom
		{
			get { return DispatchUtility.GetProperty<int>(_iDocObject, _dispMarginBottom); }
			set { DispatchUtility.SetProperty(_iDocObject, _dispMarginBottom, value); }
		}

		protected DrawObject(IDispatch obj)
		{
			// There is no null check, so a null pointer is stored as given and Dispose(bool) then
			// skips the release step.
			_iDocObject = obj;
		}

		~DrawObject()
		{
			// This runs only when Dispose was not called, because Dispose suppresses finalization.
			// It reaches the same release step as explicit disposal.
			Dispose(false);
		}

		public void Move(int x, int y)
		{
			// x and y are forwarded unchanged, with no range check here.
			DispatchUtility.InvokeMember(_iDocObject, _dispMove, x, y);
		}

		public void MoveToTop()
		{
			DispatchUtility.InvokeMember(_iDocObject, _dispMoveToTop);
		}

		public void MoveToBottom()
		{
			DispatchUtility.InvokeMember(_iDocObject, _dispMoveToBottom);
		}

		public void Bound(int left, int top, int right, int bottom)
		{
			// The edges are sent in left, top, right, bottom order exactly as given. Nothing here
			// checks that right exceeds left or that bottom exceeds top.
			DispatchUtility.InvokeMember(_iDocObject, _dispBound, left, top, right, bottom);
		}

		public byte[] GetPreview(bool bColor, int nPercent)
		{
			// The engine's result comes back as object, and 'as' yields null when it is not a byte
			// array, so callers must handle a null preview. nPercent is forwarded unchecked.
			return DispatchUtility.InvokeMember<object>(_iDocObject, _dispGetPreview, bColor, nPercent) as byte[];
		}

		public bool ShowDialog(System.IntPtr hParent)
		{
			// The window handle is narrowed to 32 bits. In a 64-bit process, IntPtr.ToInt32 throws
			// OverflowException when the handle value does not fit.
			return DispatchUtility.InvokeMember<bool>(_iDocObject, _dispShowDialog, hParent.ToInt32());
		}

		#region IDispatcher IDisposableDispatcher

		public IDispatch Dispatcher
		{
			// Returns the raw pointer, which is null once the wrapper has been disposed.
			get { return _iDocObject; }
		}

		public bool IsDisposed { get; protected set; }

		/// <summary>
		/// This is an explicit interface member, so outside the assembly Dispose can be called only
		/// through IDisposableDispatcher.
		/// </summary>
		void IDisposableDispatcher.Dispose()
		{
			Dispose();
		}

		internal void Dispose()
		{
			Dispose(true);
			// Suppressing finalization after release keeps the finalizer from running
			// Dispose(false) again later.
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Both Dispose() and the finalizer reach the same release step, and the disposing flag
		/// does not change what happens.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// This guard makes repeat calls do nothing, so the COM reference is released at most
			// once per wrapper.
			if (IsDisposed)
				return;

			if (Dispatcher != null)
			{
				// Marshal.ReleaseComObject decrements the runtime callable wrapper's count. Any
				// other .NET reference to the same COM object shares that wrapper and is affected
				// as well.
				if (Marshal.IsComObject(Dispatcher)) Marshal.ReleaseComObject(Dispatcher);
				_iDocObject = null;
			}

			// This is set even when the pointer was already null, so IsDisposed becomes true after
			// the first call.
			IsDisposed = true;
		}

		#endregion
	}
}
