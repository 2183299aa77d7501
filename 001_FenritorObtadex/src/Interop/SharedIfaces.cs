/*
 * Declares COM dispatch interfaces for objects hosted by another program. Three element types
 * carry Name and Value strings, and a fourth carries only Value. Three collections hand out those
 * elements by a VARIANT key, and a shapes collection adds factory methods. Every interface is
 * ComImport with a fixed GUID, so managed code never implements it; a COM object is cast to it,
 * and the runtime forwards each call through IDispatch by DispId. All eight expose an Application
 * back-reference. The four collections follow the Automation pattern: Count, an enumerator at
 * DispId -4 and a default _Item at DispId 0.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Fenritor.Obtadex.Interop
{
	#region ISharedCounter
	/// <summary>
	/// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch and TypeLibType 0x1000 is the
	/// FDispatchable flag, so calls go through IDispatch::Invoke by DispId. Member order here does
	/// not matter, but each DispId must equal the server's or the call reaches another member or
	/// fails. The cast only succeeds if the object answers QueryInterface for this Guid.
	/// </summary>
	[ComImport, TypeLibType((short) 0x1000), Guid("3624B9FA-9E5D-11D3-A896-00C04F324E22"), InterfaceType((short) 2)]
	interface ISharedCounter
	{
		/// <summary>
		/// Back-reference to the owning application object; the setter passes it as a COM interface
		/// pointer.
		/// </summary>
		[DispId(1)]
		ILabelApplication Application
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		
		/// <summary>
		/// DispIds belong to one interface, so 0x101 and 0x102 here do not clash with the same
		/// numbers elsewhere; strings cross as BSTRs, the Automation string type.
		/// </summary>
		[DispId(0x101)]
		string Name
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)][param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(0x102)]
		string Value
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x102)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x102)][param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
	#endregion
	#region ISharedCounters
	/// <summary>
	/// DefaultMember names _Item, the DispId 0 member, which a late-bound client calls when it
	/// indexes the object without naming a member.
	/// </summary>
	[ComImport, Guid("3624B9F9-9E5D-11D3-A896-00C04F324E22"), TypeLibType((short) 0x1000), DefaultMember("_Item"), InterfaceType((short) 2)]
	interface ISharedCounters
	{
		[DispId(1)]
		ILabelApplication Application
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		
		/// <summary>
		/// Count is a 16-bit value, so it cannot report more than 32767.
		/// </summary>
		[DispId(0x101)]
		short Count
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)][param: In]
			set;
		}

		/// <summary>
		/// DispId -4 is DISPID_NEWENUM; the getter returns the enumerator object, as IUnknown, that
		/// late-bound For Each loops use.
		/// </summary>
		[DispId(-4)]
		object _NewEnum
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(-4)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(-4)][param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// Key travels as a VARIANT, so any VARIANT-compatible value can be passed; which keys
		/// resolve to an element is decided on the COM side.
		/// </summary>
		[DispId(0x102), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ISharedCounter Item([In, MarshalAs(UnmanagedType.Struct)] object Key);

		/// <summary>
		/// Sends the new element's name as a BSTR and receives the element's dispatch interface
		/// back.
		/// </summary>
		[DispId(0x103), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ISharedCounter Add([In, MarshalAs(UnmanagedType.BStr)] string strName);

		[DispId(0x104), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int Remove([In, MarshalAs(UnmanagedType.Struct)] object Key);

		[DispId(0x106), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int ShowDialog();

		[DispId(0x107), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Refresh();

		[DispId(0x108), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int Write();

		/// <summary>
		/// Same key marshalling as Item, but at DispId 0, the default member named above.
		/// </summary>
		[DispId(0), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ISharedCounter _Item([In, MarshalAs(UnmanagedType.Struct)] object Key);
	}
	#endregion
	#region ISharedForm
	/// <summary>
	/// Same members and DispIds as ISharedCounter under another interface ID; the two are not
	/// interchangeable, because a cast depends on the GUID the object supports.
	/// </summary>
	[ComImport, TypeLibType((short) 0x1000), Guid("3624BA04-9E5D-11D3-A896-00C04F324E22"), InterfaceType((short) 2)]
	interface ISharedForm
	{
		[DispId(1)]
		ILabelApplication Application
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(0x101)]
		string Name
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)][param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(0x102)]
		string Value
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x102)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x102)][param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
	#endregion

	#region ISharedForms
	/// <summary>
	/// Mirrors ISharedCounters member for member with identical DispIds, but returns ISharedForm
	/// elements.
	/// </summary>
	[ComImport, Guid("3624BA03-9E5D-11D3-A896-00C04F324E22"), DefaultMember("_Item"), TypeLibType((short) 0x1000), InterfaceType((short) 2)]
	interface ISharedForms
	{
		[DispId(1)]
		ILabelApplication Application
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(0x101)]
		short Count
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)][param: In]
			set;
		}

		[DispId(-4)]
		object _NewEnum
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(-4)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(-4)][param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(0x102), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ISharedForm Item([In, MarshalAs(UnmanagedType.Struct)] object Key);

		[DispId(0x103), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ISharedForm Add([In, MarshalAs(UnmanagedType.BStr)] string strName);

		[DispId(0x104), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int Remove([In, MarshalAs(UnmanagedType.Struct)] object Key);

		[DispId(0x106), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int ShowDialog();

		[DispId(0x107), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Refresh();

		[DispId(0x108), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int Write();

		[DispId(0), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ISharedForm _Item([In, MarshalAs(UnmanagedType.Struct)] object Key);
	}
	#endregion

	#region ISharedFree
	/// <summary>
	/// Same layout as ISharedCounter and ISharedForm, under its own interface ID.
	/// </summary>
	[ComImport, TypeLibType((short) 0x1000), Guid("3624B9F8-9E5D-11D3-A896-00C04F324E22"), InterfaceType((short) 2)]
	interface ISharedFree
	{
		[DispId(1)]
		ILabelApplication Application
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(0x101)]
		string Name
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)][param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(0x102)]
		string Value
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x102)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x102)][param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
	#endregion

	#region ISharedFrees
	/// <summary>
	/// Same layout as the other shared collections, returning ISharedFree elements.
	/// </summary>
	[ComImport, DefaultMember("_Item"), TypeLibType((short) 0x1000), Guid("3624B9F7-9E5D-11D3-A896-00C04F324E22"), InterfaceType((short) 2)]
	interface ISharedFrees
	{
		[DispId(1)]
		ILabelApplication Application
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(0x101)]
		short Count
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(0x101)][param: In]
			set;
		}

		[DispId(-4)]
		object _NewEnum
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(-4)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(-4)][param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(0x102), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ISharedFree Item([In, MarshalAs(UnmanagedType.Struct)] object Key);

		[DispId(0x103), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ISharedFree Add([In, MarshalAs(UnmanagedType.BStr)] string strName);

		[DispId(0x104), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int Remove([In, MarshalAs(UnmanagedType.Struct)] object Key);

		
		[DispId(0x106), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int ShowDialog();

		[DispId(0x107), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Refresh();

		[DispId(0x108), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int Write();

		[DispId(0), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ISharedFree _Item([In, MarshalAs(UnmanagedType.Struct)] object Key);
	}
	#endregion

	#region ISharedList
	/// <summary>
	/// Unlike the other element interfaces it has no Name member.
	/// </summary>
	[ComImport, Guid("3624B9F6-9E5D-11D3-A896-00C04F324E22"), InterfaceType((short) 2), TypeLibType((short) 0x1000)]
	interface ISharedList
	{
		[DispId(1)]
		ILabelApplication Application
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}
		
		/// <summary>
		/// DispId 258 is 0x102, the slot Value uses in the other element interfaces. The setter has
		/// no MarshalAs, and COM interop marshals string as BSTR by default, so it matches them.
		/// </summary>
		[DispId(258)]
		string Value {
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(258)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(258)]
			set;
		}
	}
	#endregion
	#region Shapes interface
	/// <summary>
	/// Uses its own DispId layout: Count is 1, Parent 2, Application 3, Item 4 and Remove 5.
	/// Numbers from the shared collections above therefore cannot be reused here.
	/// </summary>
	[ComImport, TypeLibType((short) 0x1000), DefaultMember("_Item"), Guid("3624B9DB-9E5D-11D3-A896-00C04F324E22"), InterfaceType((short) 2)]
	internal interface IShapes
	{
		[DispId(1)]
		short Count
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)]
			get ;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)][param: In]
			set ;
		}

		/// <summary>
		/// Typed as plain object, so a caller must cast it to an interface the parent object
		/// supports.
		/// </summary>
		[DispId(2)]
		Object Parent
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(2)]
			get ;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(2)][param: In]
			set ;
		}

		[DispId(3)]
		ILabelApplication Application
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(3)]
			get ;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(3)][param: In]
			set ;
		}

		/// <summary>
		/// Same enumerator slot as in the shared collections, DISPID_NEWENUM.
		/// </summary>
		[DispId(-4)]
		Object _NewEnum
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(-4)]
			get ;
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispId(-4)][param: In, MarshalAs(UnmanagedType.IUnknown)]
			set ;
		}

		[DispId(4), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IShape Item([In, MarshalAs(UnmanagedType.Struct)] object Key);

		/// <summary>
		/// Default member for indexing, as in the other collections.
		/// </summary>
		[DispId(0), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IShape _Item([In, MarshalAs(UnmanagedType.Struct)] object Key);

		/// <summary>
		/// Unlike the shared collections, Remove here returns nothing.
		/// </summary>
		[DispId(5), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Remove([In, MarshalAs(UnmanagedType.Struct)] object Key);

		/// <summary>
		/// The rectangle-style factories take Left, Top, Right, Bottom in that order. Invoke passes
		/// arguments by position, so swapping two of them changes the shape drawn rather than
		/// failing.
		/// </summary>
		[DispId(0x101), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IShape AddLine([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);

		[DispId(0x102), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IShape AddOblique([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);

		/// <summary>
		/// Receives its points in one VARIANT rather than four ints; this declaration does not fix
		/// the layout the server expects inside it.
		/// </summary>
		[DispId(0x103), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IShape AddPolygon([In, MarshalAs(UnmanagedType.Struct)] object Key);

		/// <summary>
		/// DispId 260 is 0x104 written in decimal, between AddPolygon at 0x103 and AddRoundRect at
		/// 0x105.
		/// </summary>
		[DispId(260), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IShape AddRectangle([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);

		/// <summary>
		/// Radius follows the four bounds as a fifth positional int.
		/// </summary>
		[DispId(0x105), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IShape AddRoundRect([In] int Left, [In] int Top, [In] int Right, [In] int Bottom, [In] int Radius);

		/// <summary>
		/// Takes the same four bounds as AddRectangle.
		/// </summary>
		[DispId(0x106), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		IShape AddEllipse([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);
	}
	#endregion
}
