/*
 * Declares the dispatch interface for a label's barcode collection in the label application. Every
 * call is resolved at run time through IDispatch by its DispId, so those numbers must match the
 * application's type library. The member names and their order do not affect this. Items are
 * fetched, added and removed by a Key passed as a VARIANT, and lookups return an IBarcode.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex.Interop
{
	[ComImport()]
	[Guid("3624B9D9-9E5D-11D3-A896-00C04F324E22")]
	[DefaultMember("_Item")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	internal interface IBarcodes
	{
		[DispId(1)]
		short Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		[DispId(3)]
		ILabelApplication Application
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			set;
		}

		/// <summary>
		/// DispId -4 is the standard COM id for a collection's enumerator object.
		/// </summary>
		[DispId(-4)]
		object _NewEnum
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-4)]
			set;
		}

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IBarcode Item([In][MarshalAs(UnmanagedType.Struct)] object Key);

		/// <summary>
		/// DispId 0 makes _Item the COM default member, as DefaultMember above also states, so
		/// late-bound callers that index the collection directly reach the same lookup as Item.
		/// </summary>
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IBarcode _Item([In][MarshalAs(UnmanagedType.Struct)] object Key);

		/// <summary>
		/// Key is optional; when a caller omits it, interop sends the VARIANT as a missing argument
		/// rather than an empty value.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IBarcode Add([In][Optional][MarshalAs(UnmanagedType.Struct)] object Key);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Remove([In][MarshalAs(UnmanagedType.Struct)] object Key);
	}
}
