/*
 * Declares the COM dispatch interface of a tag object: scalar settings, indexed access to its
 * blocks and properties, dialog and drawing calls, serialization, and saving and restoring block
 * values. Every call goes through IDispatch by its DISPID, so members may be reordered freely but
 * each DISPID must match the COM class. DISPID 0 again marks the default member.
 */
namespace Fenritor.Obtadex.Interop {
using System;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;

	/// <summary>
	/// IIRfTag Interface
	/// </summary>
	[ComImport, Guid("19889854-F666-4034-93B2-C6FD03219526"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	internal interface IIRfTag 
	{
        [DispId(1)]
        string Name {[DispId(1)]get; [DispId(1)]set; }

        [DispId(0)]
        string _Name {[DispId(0)]get; [DispId(0)]set; }

        [DispId(2)]
        int ID {[DispId(2)]get;[DispId(2)]set;}

        [DispId(3)]
        int PropertyCount {[DispId(3)]get; [DispId(3)]set; }

        [DispId(4)]
        int BlockCount {[DispId(4)]get; [DispId(4)]set; }

        [DispId(5)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRfTagBlock GetBlock([In] int Index);

        [DispId(6)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRfTagProperty GetProperty([In] int Index);

        [DispId(7)]
        [PreserveSig]
        int ShowDialog([In] int Type, [In] int Options, [In] int Parent);

        [DispId(8)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRfTagProperty GetPropertyID([In] int Index);

        [DispId(9)]
        [PreserveSig]
        bool Render([In, ComAliasName("stdole.OLE_HANDLE")] int hdc, [In] int x, [In] int y, [In] int cx, [In] int cy, [In] int rotation);

        [DispId(10)]
        [PreserveSig]
        bool Serialize([In][MarshalAs(UnmanagedType.IUnknown)] object Stream, [In] int Storing);

        [DispId(11)]
        [PreserveSig]
        [return: ComAliasName("stdole.OLE_HANDLE")]
        int hWnd(int Dialog);

        [DispId(12)]
        [PreserveSig]
        bool EndDialog([In] int Dialog, [In] int Result);

        [DispId(13)]
        [PreserveSig]
        void BoundingRect(int rect);


        [DispId(14)]
        int LastDataBlock {[DispId(14)]get; [DispId(14)]set; }
        
        [DispId(15)]
        string LinkedObjectNames {[DispId(15)]get; [DispId(15)]set; }

        [DispId(16)]
        string this[string LinkedObjectName] {[return: MarshalAs(UnmanagedType.BStr)][DispId(16)][PreserveSig]get; [DispId(16)][PreserveSig][param: MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(17)]
        [PreserveSig]
        bool SourceFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In] int Storing);

        [DispId(18)]
        [PreserveSig]
        void RenameLinkedObject([In] [MarshalAs(UnmanagedType.BStr)] string OldName, [In] [MarshalAs(UnmanagedType.BStr)] string NewName);

        [DispId(19)]
        int Language {[DispId(19)]get; [DispId(19)]set; }

        [DispId(20)]
        int MeasureSystem {[DispId(20)]get; [DispId(20)]set; }

        [DispId(21)]
        [PreserveSig]
        int AppendBlock([MarshalAs(UnmanagedType.BStr)] string Name, [In] int Size, [In] int SupportedAttributes, [In] int SupportedDataTypes, [In] int Range);

        [DispId(22)]
        [PreserveSig]
        int DeleteBlock([In] int Index, [In] int Range);

        [DispId(23)]
        [PreserveSig]
        int AppendProperty([MarshalAs(UnmanagedType.BStr)] string Name, [In] int ID, [In] int DataType, [In] int CtrlType, [MarshalAs(UnmanagedType.BStr)] string Entries, [In] int Flags, [In] int Range);

        [DispId(24)]
        [PreserveSig]
        int DeleteProperty([In] int Index, [In] int Range);

        [DispId(25)]
        int HFONT {[DispId(25)]get; [DispId(25)]set; }

        [DispId(26)]
        bool BlocksAreWriteOnly {[DispId(26)]get; [DispId(26)]set; }

        [DispId(27)]
        int BlocksStoredValuesCount {[DispId(27)]get; [DispId(27)]set; }

        [DispId(28)]
        [PreserveSig]
        void ClearAllBlocksStoredValues();

        [DispId(29)]
        [PreserveSig]
        bool StoreBlocksValues([In] int Index);

        [DispId(30)]
        [PreserveSig]
        bool RestoreBlocksValues([In] int Index);

        [DispId(31)]
        [PreserveSig]
        void UpdateData(int Retrieve);

        [DispId(32)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLinkedObjectInfo([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.BStr)] string format);

        [DispId(33)]
        int Frequency {[DispId(33)]get; [DispId(33)]set; }

        [DispId(34)]
        int Memory {[DispId(34)]get; [DispId(34)]set; }

        [DispId(35)]
        string ISO {[DispId(35)]get; [DispId(35)]set; }

	}
}
