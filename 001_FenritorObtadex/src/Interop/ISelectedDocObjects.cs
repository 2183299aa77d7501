/*
 * Declares a COM dispatch interface over a collection of IDocObject entries. Add and Remove change
 * the set, Item and _Item look members up, and Count gives its size. Every member is bound by
 * DISPID through IDispatch, so names and order here can change freely. The DispId values and the
 * GUID must stay as the server defines them.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Fenritor.Obtadex.Interfaces;
namespace Fenritor.Obtadex.Interop {
	[ComImport, GuidAttribute("3624B9FE-9E5D-11D3-A896-00C04F324E22"), InterfaceTypeAttribute((short) 2), TypeLibTypeAttribute((short) 0x1000), DefaultMemberAttribute("_Item")]
	internal interface ISelectedDocObjects
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(5)]
		void Add([MarshalAs(UnmanagedType.Interface), InAttribute] IDocObject pObject);

		[DispIdAttribute(-4)]
		object _NewEnum {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(-4)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(-4)]
			set;
		}

		[DispIdAttribute(1)]
		short Count {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(1)]
			set;
		}

		/// <summary>
		/// Remove and both lookups take the key as a VARIANT, so whatever value the caller boxes
		/// reaches the server with its own type. Which kinds of key work is decided there.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(6)]
		void Remove([MarshalAs(UnmanagedType.Struct), InAttribute] object Key);
		[DispIdAttribute(3)]
		ILabelApplication Application {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(3)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(3)]
			set;
		}

		/// <summary>
		/// _Item sits at DISPID 0, the default member named on the interface. It takes the same
		/// VARIANT key as Item at DISPID 4 but is a separate dispatch member.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(0)]
		IDocObject _Item([MarshalAs(UnmanagedType.Struct), InAttribute] object Key);
		[DispIdAttribute(2)]
		object Parent {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(2)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(2)]
			set;
		}

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(4)]
		IDocObject Item([MarshalAs(UnmanagedType.Struct), InAttribute] object Key);
	}
}
