/*
 * Declares the COM dispatch interface for a single shape object. Through it, managed code reads
 * and sets the shape's position, size, margins, colors, flags and data strings. It can also move
 * or bound the shape, open its dialog, exchange its points and fetch its IDocObjectProperty
 * entries. The runtime supplies every member and invokes the server by the DISPID in each
 * attribute. Each getter or setter is therefore a round trip to the server, not a field access.
 * Names and declaration order can change freely, but the DispId values and the GUID are the
 * binding contract.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Fenritor.Obtadex.Interfaces;
namespace Fenritor.Obtadex.Interop {
	/// <summary>
	/// InterfaceType 2 declares an IDispatch-only interface, and TypeLibType 0x1000 marks it
	/// dispatchable. DefaultMember names _Name, which sits at DISPID 0.
	/// </summary>
	[ComImport, GuidAttribute("3624B9E2-9E5D-11D3-A896-00C04F324E22"), InterfaceTypeAttribute((short) 2), TypeLibTypeAttribute((short) 0x1000), DefaultMemberAttribute("_Name")]
	internal interface IShape {
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(15)]
		void Move([InAttribute] int X, [InAttribute] int Y);
		[DispIdAttribute(9)]
		int Locked {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(9)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(9)]
			set;
		}

		[DispIdAttribute(85)]
		string DataSourceNames {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(85)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(85)]
			set;
		}

		[DispIdAttribute(23)]
		bool Visible {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(23)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(23)]
			set;
		}

		[DispIdAttribute(18)]
		int MarginLeft {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(18)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(18)]
			set;
		}

		[DispIdAttribute(3)]
		int Width {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(3)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(3)]
			set;
		}

		[DispIdAttribute(12)]
		int Rotation {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(12)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(12)]
			set;
		}

		[DispIdAttribute(10)]
		int Printable {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(10)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(10)]
			set;
		}

		[DispIdAttribute(8)]
		object Parent {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(8)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(8)]
			set;
		}

		[DispIdAttribute(19)]
		int MarginRight {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(19)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(19)]
			set;
		}

		[DispIdAttribute(20)]
		int MarginTop {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(20)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(20)]
			set;
		}

		[DispIdAttribute(80)]
		int PropertyCount {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(80)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(80)]
			set;
		}

		[DispIdAttribute(21)]
		int MarginBottom {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(21)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(21)]
			set;
		}

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(81)]
		IDocObjectProperty GetProperty([InAttribute] int Index);
		[DispIdAttribute(260)]
		int Closed {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(260)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(260)]
			set;
		}

		[DispIdAttribute(5)]
		string Name {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(5)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(5)]
			set;
		}

		[DispIdAttribute(2)]
		int Top {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(2)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(2)]
			set;
		}

		[DispIdAttribute(261)]
		int BackMode {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(261)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(261)]
			set;
		}

		[DispIdAttribute(1)]
		int Left {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(1)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(1)]
			set;
		}

		[DispIdAttribute(4)]
		int Height {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(4)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(4)]
			set;
		}

		[DispIdAttribute(7)]
		ILabelApplication Application {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(7)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(7)]
			set;
		}

		[DispIdAttribute(11)]
		int AnchorPoint {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(11)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(11)]
			set;
		}

		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(259)]
		object GetPoints();
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(83)]
		void Refresh();
		[DispIdAttribute(13)]
		int BackColor {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(13)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(13)]
			set;
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(17)]
		int ShowDialog([InAttribute] int hParent = 0);
		[DispIdAttribute(84)]
		string Data {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(84)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(84)]
			set;
		}

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(82)]
		IDocObjectProperty GetPropertyID([InAttribute] int ID);
		[DispIdAttribute(0)]
		string _Name {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(0)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(0)]
			set;
		}

		[DispIdAttribute(14)]
		int ForeColor {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(14)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(14)]
			set;
		}

		[DispIdAttribute(257)]
		int LineWidth {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(257)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(257)]
			set;
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(258)]
		void SetPoints([MarshalAs(UnmanagedType.Struct), InAttribute] object pts);
		[MethodImplAttribute(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(16)]
		void Bound([InAttribute] int Left, [InAttribute] int Top, [InAttribute] int Right, [InAttribute] int Bottom);
		[DispIdAttribute(6)]
		int Type {
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(6)]
			get;
			[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispIdAttribute(6)]
			set;
		}
	}
}
