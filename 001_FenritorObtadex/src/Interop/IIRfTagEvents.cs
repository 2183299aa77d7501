/*
 * Declares a dispatch interface whose five members, reached by DISPIDs 1 to 5, pass values as
 * VARIANTs and strings as BSTRs.
 */
namespace Fenritor.Obtadex.Interop {
using System;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;

	/// <summary>
	/// IIRfTagEvents Interface
	/// </summary>
	[ComImport, Guid("E944219D-60B3-4031-96F6-F30AE8EE7AB1"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IIRfTagEvents 
	{
        [DispId(1)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataSourceDesc([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.BStr)] string format);

        [DispId(2)]
        [PreserveSig]
        bool GetDataSourceValue([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.Struct)] ref object Value);

        [DispId(3)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSystemInfo(int group, [MarshalAs(UnmanagedType.BStr)] string format);

        [DispId(4)]
        [PreserveSig]
        bool SetDataSourceValue([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.Struct)] object Value);

        [DispId(5)]
        [PreserveSig]
        bool SetError(int code, [MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.Struct)] ref object Value);
	}
}
