/*
 * Declares a late-bound COM dispatch interface for a block field. Each property is reached through
 * IDispatch by the DISPID in its attribute, so the DISPID numbers must match the COM object's type
 * library; member names and their order here do not matter.
 */
namespace Fenritor.Obtadex.Interop {
using System;
using System.Runtime.InteropServices;

using System.Runtime.InteropServices.ComTypes;
	/// <summary>
	/// IIBlockField Interface
	/// </summary>
	[ComImport, Guid("1C8BCD76-613F-4CAF-A393-72DA647C8B57"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	internal interface IIBlockField 
	{
        [DispId(1)]
		string Name{[DispId(1)]get;[DispId(1)]set;}

        /// <summary>
        /// DISPID 0 is the dispatch default member, so a caller that reads or writes the object
        /// itself as a value reaches this property.
        /// </summary>
        [DispId(0)]
        string _Name {[DispId(0)]get; [DispId(0)]set; }

        [DispId(2)]
        int Index {[DispId(2)]get;[DispId(2)]set; }

        [DispId(3)]
        int Size {[DispId(3)]get; [DispId(3)]set; }

        [DispId(4)]
        int DataType {[DispId(4)]get; [DispId(4)]set; }

        [DispId(5)]
        string LinkedObjectName {[DispId(5)]get;[DispId(5)]set; }

        [DispId(6)]
        string Value {[DispId(6)]get; [DispId(6)]set; }

        [DispId(7)]
        int SupportedDataTypes {[DispId(7)]get; [DispId(7)]set; }

        [DispId(8)]
        int Flags {[DispId(8)]get; [DispId(8)]set; }

        [DispId(10)]
        string Rules {[DispId(10)]get; [DispId(10)]set; }

        [DispId(11)]
        int MaxDataLength {[DispId(11)]get; [DispId(11)]set; }

        [DispId(9)]
        string this[int DataType] {[DispId(9)][return: MarshalAs(UnmanagedType.BStr)][PreserveSig]get;[DispId(9)][PreserveSig][param: MarshalAs(UnmanagedType.BStr)] set; }
	}
}
