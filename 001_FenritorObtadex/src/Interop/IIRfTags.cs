/*
 * Declares the COM dispatch interface of a tag collection. Count and GetName describe entries by
 * index, GetNew and GetNewFromStream hand back IRfTag objects, and Language, MeasureSystem and
 * HFONT are plain int settings.
 */
namespace Fenritor.Obtadex.Interop {
using System;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;

	/// <summary>
	/// IIRfTags Interface
	/// </summary>
	[ComImport, Guid("FCBCDB59-C2A5-4420-8579-083055AE9798"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	internal interface IIRfTags 
	{
        [DispId(1)]
        int Count {[DispId(1)]get;[DispId(1)]set;}

        [DispId(2)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName([In] int Index);

        [DispId(3)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRfTag GetNew([In] int Index);

        [DispId(4)]
        int Language {[DispId(4)]get; [DispId(4)]set; }

        [DispId(5)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRfTag GetNewFromStream([MarshalAs(UnmanagedType.IUnknown)] object Stream);

        [DispId(6)]
        int MeasureSystem {[DispId(6)]get; [DispId(6)]set; }

        [DispId(7)]
        int HFONT {[DispId(7)]get; [DispId(7)]set; }
	}
}
