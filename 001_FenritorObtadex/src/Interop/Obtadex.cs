/*
 * Declares two COM interfaces that managed code uses to reach objects implemented outside the
 * runtime, with all binding late. Both are marked InterfaceIsIDispatch, so each property access or
 * method call goes through IDispatch::Invoke with the member's DispId instead of a vtable slot.
 * IITagBlock offers typed integer and string properties, an object-valued Value, a string indexer,
 * a GetField accessor and several methods that take or return counts and strings. IITagProperty
 * offers a Value plus an indexed set of entries that callers can add, delete, replace by list or
 * reset.
 */
namespace Fenritor.Obtadex.Interop
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Under dispatch-only binding the order of members in this interface does not matter. Each
    /// member is found only by its DispId, so every number must match the server's type
    /// information, and a mismatch shows up only when the call is made.
    /// </summary>
    [ComImport, Guid("62714E2F-1F07-40FE-AEFF-0A18E6D88E6E"), InterfaceType((short) 2), TypeLibType((short) 0x1000)]
    internal interface IITagBlock
    {
        [DispId(4)]
        int DataType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

        /// <summary>
        /// DispId 0 is the COM default member, so a late-bound caller that uses the object itself
        /// as a value gets _Name and not Name at DispId 1.
        /// </summary>
        [DispId(0)]
        string _Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] set; }

        [DispId(5)]
        int Attributes { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

        /// <summary>
        /// Each property repeats its DispId on the property and on both accessors, and the copies
        /// must agree: 17 here and 0x11 on the accessors are the same number written in two bases.
        /// </summary>
        [DispId(17)]
        int FieldCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] set; }

        [DispId(19)]
        int FieldsStructure { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] set; }

        [DispId(20)]
        string Rules { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x14)] set; }

        [DispId(22)]
        int FieldsStructureSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] set; }

        [DispId(13)]
        bool IsEmpty { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }

        [DispId(6)]
        string LinkedObjectName { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }

        [DispId(23)]
        int MaxDataLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] set; }

        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(2)]
        int Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }

        [DispId(3)]
        int Size { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }

        /// <summary>
        /// Typed as object, so the value travels as a VARIANT and its managed type depends on what
        /// the server returns. Callers must check or cast it.
        /// </summary>
        [DispId(7)]
        object Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }

        [DispId(8)]
        int Retries { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }

        [DispId(9)]
        int SupportedDataTypes { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }

        [DispId(10)]
        int SupportedAttributes { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] set; }
        /// <summary>
        /// C# exposes this parameterized dispatch property as an indexer. The int argument goes to
        /// DispId 0x15, and the string is marshalled as a BSTR in both directions.
        /// </summary>
        [DispId(0x15)]
        string this[int DataType] { [DispId(0x15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Wraps the interface pointer returned by DispId 0x12 as IBlockField. Index is marked In,
        /// so it only flows to the server.
        /// </summary>
        [DispId(0x12)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        IBlockField GetField([In] int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        bool Reset();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        int Read(int Bytes);
        /// <summary>
        /// Because the BSTR is passed by ref, the server can replace the caller's string. The int
        /// result is separate from that output.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ReadHexa([MarshalAs(UnmanagedType.BStr)] ref string Value);
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int Write(int Bytes);
        /// <summary>
        /// Unlike ReadHexa, the string here is passed by value, so the caller never sees any change
        /// the server makes to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        int WriteHexa([MarshalAs(UnmanagedType.BStr)] string Value);
    }

    /// <summary>
    /// Uses the same dispatch-only binding but its own DispId numbering. DispId 1 is Name in both
    /// interfaces, but 7 is the indexer here while it is Value in IITagBlock.
    /// </summary>
    [TypeLibType((short) 0x1000), ComImport, Guid("9D5C40F4-E0A9-4032-AA26-04054F8C3D82"), InterfaceType((short) 2)]
    internal interface IITagProperty
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(0)]
        string _Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] set; }

        [DispId(2)]
        int Index { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }

        [DispId(3)]
        object Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }

        [DispId(4)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }

        [DispId(5)]
        int Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

        [DispId(6)]
        string Entries { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }

        [DispId(8)]
        int CtrlType { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }

        [DispId(9)]
        object Tag { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }
        /// <summary>
        /// UnmanagedType.Struct on object marshals both the key and the element as VARIANTs.
        /// Callers can pass any value the marshaller can convert, and the server decides what it
        /// accepts.
        /// </summary>
        [DispId(7)]
        object this[object Index] { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Takes a value rather than an index, while DelEntry at DispId 11 takes an index. Both
        /// arguments are VARIANTs, so the DispId alone picks which lookup the server performs.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool DelEntryByVal([MarshalAs(UnmanagedType.Struct)] object Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        bool DelEntry([MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Sends the list as a single BSTR with two int arguments marked In, so nothing is copied
        /// back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        bool ManageEntries([MarshalAs(UnmanagedType.BStr)] string List, [In] int ByVal, [In] int Keep);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool AddEntry([MarshalAs(UnmanagedType.Struct)] object Index, [MarshalAs(UnmanagedType.Struct)] object Value);
        /// <summary>
        /// This Reset is DispId 14, whereas IITagBlock's Reset is 0x10. The two cannot share a call
        /// site even though their signatures match.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        bool Reset();
    }
}
