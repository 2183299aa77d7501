/*
 * Gives managed code a creatable COM class for one tag block. Constructing it asks COM for the
 * object registered under the class GUID, and every extern member forwards through the runtime to
 * that object with no managed body. Because ClassInterfaceType.None suppresses a generated class
 * interface, callers work through IRfTagBlock or IITagBlock. Methods and the indexer marked
 * PreserveSig hand back the native return value untouched, while plain property accessors let the
 * runtime raise an exception for a failing HRESULT. Fields reached through GetField come back as
 * separate IBlockField COM objects.
 */
namespace Fenritor.Obtadex.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with FCanCreate lets code write new RfTagBlockClass(); the runtime then creates
    /// the registered COM object instead of allocating a managed instance, so fields or
    /// constructors added here would never run.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("C529C61A-500D-4569-9B35-E4F980252240"), ClassInterface(ClassInterfaceType.None), ComImport]
    internal class RfTagBlockClass : IRfTagBlock, IITagBlock
    {
        /// <summary>
        /// The managed side does no range check on Index; whatever bounds handling exists happens
        /// in the COM object, and the result is marshaled as an interface pointer rather than a
        /// managed object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        public virtual extern IBlockField GetField([In] int Index);
        /// <summary>
        /// PreserveSig means the int is the raw native return, not a converted HRESULT, so a
        /// failure shows up only in this value and no exception is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern int Read(int Bytes);
        /// <summary>
        /// The string goes out as a BSTR by reference, so the COM object can replace it; read the
        /// text from the variable after the call, not from the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        public virtual extern int ReadHexa([MarshalAs(UnmanagedType.BStr)] ref string Value);
        /// <summary>
        /// Like the other PreserveSig methods here, the bool is returned as the native code
        /// produced it, without HRESULT translation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        public virtual extern bool Reset();
        /// <summary>
        /// Write takes the same Bytes count form as Read but is one-way; only the int result comes
        /// back.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Write(int Bytes);
        /// <summary>
        /// Value is marshaled in as a BSTR only; changes made by the COM object are not copied
        /// back.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int WriteHexa([MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// DISPID 0 is the default member in IDispatch, so a late-bound caller that reads the
        /// object without naming a member gets this property.
        /// </summary>
        [DispId(0)]
        public virtual extern string _Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] set; }
        [DispId(5)]
        public virtual extern int Attributes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(4)]
        public virtual extern int DataType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Every property in this class declares a setter; whether a write is accepted is decided
        /// by the COM object, not here.
        /// </summary>
        [DispId(0x11)]
        public virtual extern int FieldCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)] set; }
        [DispId(0x13)]
        public virtual extern int FieldsStructure { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)] set; }
        [DispId(0x16)]
        public virtual extern int FieldsStructureSize { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// DispIds identify members for late-bound IDispatch calls; their order in this class does
        /// not affect early-bound calls, which go through the implemented interfaces.
        /// </summary>
        [DispId(2)]
        public virtual extern int Index { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(13)]
        public virtual extern bool IsEmpty { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] set; }
        [DispId(6)]
        public virtual extern string LinkedObjectName { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] set; }
        [DispId(0x17)]
        public virtual extern int MaxDataLength { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(1)]
        public virtual extern string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] set; }
        [DispId(8)]
        public virtual extern int Retries { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x14)]
        public virtual extern string Rules { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x14)] get; [DispId(0x14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(3)]
        public virtual extern int Size { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(10)]
        public virtual extern int SupportedAttributes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(9)]
        public virtual extern int SupportedDataTypes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Declared as object, so the value crosses the boundary as a VARIANT and may arrive as any
        /// boxed type the COM object chooses.
        /// </summary>
        [DispId(7)]
        public virtual extern object Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// A property with a parameter, exposed in C# as an indexer: block[dataType] reads or
        /// writes the BSTR for that data type through DispId 0x15, with PreserveSig so errors are
        /// not turned into exceptions.
        /// </summary>
        [DispId(0x15)]
        public virtual extern string this[int DataType] { [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
