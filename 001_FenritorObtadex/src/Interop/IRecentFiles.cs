/*
 * Declares a managed view of a COM dispatch interface for a collection of IRecentFile entries. The
 * runtime supplies every member and routes each call through IDispatch to the DISPID in its
 * attribute. Callers get the object from the COM side. Add, Item, Remove and Clear change or read
 * entries, while Count, Maximum, Application and Parent expose collection state. Binding is by
 * DISPID, so member order here can change freely, but each DispId value and the GUID must match
 * the server.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Fenritor.Obtadex.Interfaces;
namespace Fenritor.Obtadex.Interop {
	/// <summary>
	/// InterfaceType 2 makes this an IDispatch-only interface. DefaultMember names _Item, so
	/// late-bound default access reaches the method at DISPID 0.
	/// </summary>
	[ComImport, GuidAttribute("3624B9ED-9E5D-11D3-A896-00C04F324E22"), DefaultMemberAttribute("_Item"), InterfaceTypeAttribute((short) 2), TypeLibTypeAttribute((short) 0x1000)]
	internal interface IRecentFiles {
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(5)]
		IRecentFile Add([MarshalAs(UnmanagedType.Struct), InAttribute] object Key, [InAttribute] bool ReadOnly = false);
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(7)]
		void Clear();
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(6)]
		IRecentFile Item([InAttribute] int Key);
		/// <summary>
		/// DISPID -4 is the standard COM enumerator slot, and the object it returns is the
		/// enumerator the server supplies.
		/// </summary>
		[DispIdAttribute(-4)]
		object _NewEnum {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(-4)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(-4)]
			set;
		}

		[DispIdAttribute(4)]
		int Count {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(4)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(4)]
			set;
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(8)]
		void Remove([InAttribute] short Key);
		[DispIdAttribute(3)]
		int Maximum {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(3)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(3)]
			set;
		}

		[DispIdAttribute(1)]
		ILabelApplication Application {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(1)]
			set;
		}

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(0)]
		IRecentFile _Item([InAttribute] int Key);
		[DispIdAttribute(2)]
		object Parent {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(2)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(2)]
			set;
		}
	}
}
