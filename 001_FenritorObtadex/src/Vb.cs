/*
 * Defines the delegate types through which the engine's RFID tag events are answered, the edition
 * and media-support enumerations, and a sink object that implements the engine's tag-event
 * interface. The sink holds one optional delegate per event plus an integer Cookie, which it only
 * stores. When the engine calls a sink method, the sink forwards the call to the matching delegate
 * if one was assigned, or returns a default otherwise. A delegate must therefore be assigned
 * before the events arrive, or the caller's answers never reach the engine.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Fenritor.Obtadex.Interop;


namespace Fenritor.Obtadex {
	#region Delegates

	/// <summary>
	/// ComVisible(false) keeps these delegate types out of the COM type library, and the MarshalAs
	/// attributes carry item and value as VARIANTs and format as a BSTR.
	/// </summary>
	[ ComVisible( false ) ]
	public delegate string GetDataSourceDescDelegate(
		[ MarshalAs( UnmanagedType.Struct ) ] object item,
		[ MarshalAs( UnmanagedType.BStr ) ] string format
		);


	[ ComVisible( false ) ]
	public delegate bool GetDataSourceValueDelegate(
		[ MarshalAs( UnmanagedType.Struct ) ] object item,
		[ MarshalAs( UnmanagedType.Struct ) ] ref object value
		);


	[ ComVisible( false ) ]
	public delegate string GetSystemInfoDelegate(
		int group,
		[ MarshalAs( UnmanagedType.BStr ) ] string format
		);


	[ ComVisible( false ) ]
	public delegate bool SetDataSourceValueDelegate(
		[ MarshalAs( UnmanagedType.Struct ) ] object item,
		[ MarshalAs( UnmanagedType.Struct ) ] object value
		);


	[ ComVisible( false ) ]
	public delegate bool SetErrorDelegate(
		int code,
		[ MarshalAs( UnmanagedType.Struct ) ] object item,
		[ MarshalAs( UnmanagedType.Struct ) ] ref object value
		);

	#endregion Delegates


	#region Enumerators & Interfaces

	/// <summary>
	/// The values start at 1, so no member maps to 0 and a cast from 0 yields an unnamed value.
	/// </summary>
	public enum ProgramCode : int {
		Enterprise = 1,
		RunTime = 2,
		Pro = 3
	}


	/// <summary>
	/// Lets callers enumerate Free items while still reaching the owning Application and Variables.
	/// </summary>
	public interface IFreeEnumerable : System.Collections.Generic.IEnumerable<Free> {
		Fenritor.Obtadex.Application Application { get; }
		Fenritor.Obtadex.Variables Parent { get; }
	}


	/// <summary>
	/// Only NoSupport has an explicit value; each later member counts up by one, so LabelGap is 1
	/// and AdvancedNotch is 16, and reordering the members would change their numbers.
	/// </summary>
	public enum SupportType : int {
		NoSupport = 0,
		LabelGap,
		Continuous,
		LabelMark,
		LabelHole,
		VarLength,
		LabelMarkAbove,
		LabelMarkBelow,
		LabelNotch,
		FanfoldInto,
		FanfoldOver,
		LowerDown,
		LowerUp,
		UpperDown,
		UpperUp,
		AdvancedGap,
		AdvancedNotch,
	}

	#endregion Enumerators & Interfaces


	#region Sink Helper Classes

	/// <summary>
	/// ClassInterfaceType.None exposes only the implemented interface's members to COM, and FHidden
	/// hides the type in type libraries.
	/// </summary>
	[ ClassInterface( ClassInterfaceType.None ) ]
	[ TypeLibType( TypeLibTypeFlags.FHidden ) ]
	internal sealed class RfTagEventSinkHelper : IIRfTagEvents {

		/// <summary>
		/// Starts at 0; the class never reads it itself.
		/// </summary>
		int sinkCookie = 0;

		GetDataSourceDescDelegate getDataSourceDescDelegate;
		GetDataSourceValueDelegate getDataSourceValueDelegate;
		GetSystemInfoDelegate getSystemInfoDelegate;
		SetDataSourceValueDelegate setDataSourceValueDelegate;
		SetErrorDelegate setErrorDelegate;


		internal RfTagEventSinkHelper() {
		}
		// constructor


		public int Cookie {
			get {
				return sinkCookie;
			}
			set {
				sinkCookie = value;
			}
		}


		public GetDataSourceDescDelegate GetDataSourceDescDelegate {
			get {
				return getDataSourceDescDelegate;
			}

			set {
				getDataSourceDescDelegate = value;
			}
		}


		public GetDataSourceValueDelegate GetDataSourceValueDelegate {
			get {
				return getDataSourceValueDelegate;
			}

			set {
				getDataSourceValueDelegate = value;
			}
		}


		public GetSystemInfoDelegate GetSystemInfoDelegate {
			get {
				return getSystemInfoDelegate;
			}

			set {
				getSystemInfoDelegate = value;
			}
		}


		public SetDataSourceValueDelegate SetDataSourceValueDelegate {
			get {
				return setDataSourceValueDelegate;
			}

			set {
				setDataSourceValueDelegate = value;
			}
		}


		public SetErrorDelegate SetErrorDelegate {
			get {
				return setErrorDelegate;
			}

			set {
				setErrorDelegate = value;
			}
		}


		/// <summary>
		/// With no delegate assigned the engine receives null, just as the value and error handlers
		/// fall back to false.
		/// </summary>
		public string GetDataSourceDesc( object item, string format ) {
			return ( getDataSourceDescDelegate != null ) ? getDataSourceDescDelegate( item, format ) : null;
		}


		/// <summary>
		/// The value is passed by reference so the delegate can fill it in; with no delegate
		/// assigned, value is left untouched and false is returned.
		/// </summary>
		public bool GetDataSourceValue( object item, ref object value ) {
			return ( getDataSourceValueDelegate != null ) ? getDataSourceValueDelegate( item, ref value ) : false;
		}


		public string GetSystemInfo( int group, string format ) {
			return ( getSystemInfoDelegate != null ) ? getSystemInfoDelegate( group, format ) : null;
		}


		public bool SetDataSourceValue( object item, object value ) {
			return ( setDataSourceValueDelegate != null ) ? setDataSourceValueDelegate( item, value ) : false;
		}


		/// <summary>
		/// The code and item describe the failure, the delegate may set value by reference, and its
		/// bool result goes back to the engine as is.
		/// </summary>
		public bool SetError( int code, object item, ref object value ) {
			return ( setErrorDelegate != null ) ? setErrorDelegate( code, item, ref value ) : false;
		}
	}
	// RfTagEventSinkHelper

	#endregion Sink Helper Classes

}
