/*
 * Gives managed code a creatable COM class for a tag object that holds indexed blocks and
 * properties. GetBlock returns IRfTagBlock and GetProperty and GetPropertyID return
 * IRfTagProperty, each as an interface pointer to a separate COM object. Declared event interfaces
 * let managed handlers connect to notifications raised by the COM side. Each extern member
 * forwards through the runtime to the registered object. PreserveSig methods return native results
 * directly, so callers must inspect those ints and bools themselves.
 */
namespace Fenritor.Obtadex.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The ComSourceInterfaces string is a list of event interface names, each ended by a null
    /// character; the runtime uses it to wire managed event handlers to the COM connection point.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("3046404B-0257-450E-B6B1-D4783F7C75AE"), ComSourceInterfaces("FenritorRFTAG.IIRfTagEvent\0"), ComImport]
    internal class RfTagClass : IRfTag, IIRfTag
    {
        /// <summary>
        /// Name goes in as a BSTR and the four ints are passed by value; the int result is the
        /// native return, unchanged by PreserveSig. The Range argument also appears on DeleteBlock,
        /// AppendProperty and DeleteProperty.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern int AppendBlock([MarshalAs(UnmanagedType.BStr)] string Name, [In] int Size, [In] int SupportedAttributes, [In] int SupportedDataTypes, [In] int Range);
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int AppendProperty([MarshalAs(UnmanagedType.BStr)] string Name, [In] int ID, [In] int DataType, [In] int CtrlType, [MarshalAs(UnmanagedType.BStr)] string Entries, [In] int Flags, [In] int Range);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        public virtual extern void BoundingRect(int rect);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        public virtual extern void ClearAllBlocksStoredValues();
        /// <summary>
        /// Index is passed straight through; nothing on the managed side keeps it within
        /// BlockCount.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int DeleteBlock([In] int Index, [In] int Range);
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int DeleteProperty([In] int Index, [In] int Range);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool EndDialog([In] int Dialog, [In] int Result);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRfTagBlock GetBlock([In] int Index);
        /// <summary>
        /// item is marshaled as UnmanagedType.Struct, which is a VARIANT, so any boxed value can be
        /// passed; format travels as a BSTR and the result comes back as a new managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        public virtual extern string GetLinkedObjectInfo([MarshalAs(UnmanagedType.Struct)] object item, [MarshalAs(UnmanagedType.BStr)] string format);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRfTagProperty GetProperty([In] int Index);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRfTagProperty GetPropertyID([In] int Index);
        /// <summary>
        /// ComAliasName maps the int return to OLE_HANDLE in the type library, so the handle value
        /// arrives as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        [return: ComAliasName("stdole.OLE_HANDLE")]
        [DispId(11)]
        public virtual extern int hWnd(int Dialog);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        public virtual extern void RenameLinkedObject([MarshalAs(UnmanagedType.BStr), In] string OldName, [MarshalAs(UnmanagedType.BStr), In] string NewName);
        /// <summary>
        /// hdc carries a device context handle as an int aliased to OLE_HANDLE; the position, size
        /// and rotation ints are passed through unchanged.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Render([In, ComAliasName("stdole.OLE_HANDLE")] int hdc, [In] int x, [In] int y, [In] int cx, [In] int cy, [In] int rotation);
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool RestoreBlocksValues([In] int Index);
        /// <summary>
        /// Stream is passed as a bare IUnknown pointer, so the managed type of the argument is not
        /// checked here. Storing is an int rather than a bool, and SourceFile takes the same kind
        /// of flag.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Serialize([MarshalAs(UnmanagedType.IUnknown), In] object Stream, [In] int Storing);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern int ShowDialog([In] int Type, [In] int Options, [In] int Parent);
        /// <summary>
        /// FileName is marshaled in as a BSTR; the bool result is the native return, since
        /// PreserveSig stops any HRESULT from becoming an exception.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SourceFile([MarshalAs(UnmanagedType.BStr), In] string FileName, [In] int Storing);
        /// <summary>
        /// StoreBlocksValues, RestoreBlocksValues and ClearAllBlocksStoredValues are separate COM
        /// members with their own DispIds; any link between them and BlocksStoredValuesCount lives
        /// in the COM object.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool StoreBlocksValues([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        public virtual extern void UpdateData(int Retrieve);
        /// <summary>
        /// DISPID 0 makes _Name the default member for late-bound callers, matching the block
        /// class.
        /// </summary>
        [DispId(0)]
        public virtual extern string _Name { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(4)]
        public virtual extern int BlockCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x1a)]
        public virtual extern bool BlocksAreWriteOnly { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x1b)]
        public virtual extern int BlocksStoredValuesCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)] set; }
        /// <summary>
        /// A string-keyed indexer: tag[linkedObjectName] reads or writes a BSTR through DispId
        /// 0x10, and because PreserveSig is set, a failing call does not raise an exception.
        /// </summary>
        [DispId(0x10)]
        public virtual extern string this[string LinkedObjectName] { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x21)]
        public virtual extern int Frequency { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)] set; }
        /// <summary>
        /// The int is passed through as a raw handle value; the managed side neither owns nor
        /// releases it.
        /// </summary>
        [DispId(0x19)]
        public virtual extern int HFONT { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] get; [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(2)]
        public virtual extern int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] set; }
        [DispId(0x23)]
        public virtual extern string ISO { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)] get; [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x13)]
        public virtual extern int Language { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)] set; }
        [DispId(14)]
        public virtual extern int LastDataBlock { [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] set; }
        [DispId(15)]
        public virtual extern string LinkedObjectNames { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)] set; }
        [DispId(20)]
        public virtual extern int MeasureSystem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] set; }
        [DispId(0x22)]
        public virtual extern int Memory { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)] set; }
        [DispId(1)]
        public virtual extern string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Like BlockCount, this count is read from the COM object on each access rather than
        /// cached.
        /// </summary>
        [DispId(3)]
        public virtual extern int PropertyCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
