/*
 * Declares the dispatch interface for a counter field on a label. It covers the current value,
 * numbering rules, output formatting, print triggers and an edit dialog. IDispatch routes each
 * call by its DispId, so those numbers must agree with the label application's type library. The
 * ids fall into two ranges: 0 to 7 for name, value and ownership, and 257 to 278 for the counter's
 * own settings.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Fenritor.Obtadex.Interop
{
	/// <summary>
	/// Because the interface is dispatch-only, no vtable layout is relied on: members can be
	/// reordered here without effect, but their Guid and DispIds cannot change.
	/// </summary>
	[ComImport()]
	[Guid("3624B9E5-9E5D-11D3-A896-00C04F324E22")]
	[DefaultMember("_Value")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	internal interface ICounter
	{
		[DispId(1)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		string Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		/// <summary>
		/// _Value carries DispId 0, the COM default member that DefaultMember names. A late-bound
		/// read or write of the counter object itself therefore goes through this property rather
		/// than through Value.
		/// </summary>
		[DispId(0)]
		string _Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			set;
		}

		/// <summary>
		/// DataSource and the other int settings below (ISO, BaseType, TriggerMode,
		/// IncludeInLogFile, SharedCounter) are plain codes whose meanings the application defines.
		/// No enum constrains them here, so any int compiles, and only the application can reject
		/// an unsuitable value.
		/// </summary>
		[DispId(3)]
		int DataSource
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			set;
		}

		[DispId(4)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			set;
		}

		[DispId(5)]
		ILabelApplication Application
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			set;
		}

		[DispId(7)]
		string DisplayValue
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			set;
		}

		/// <summary>
		/// Increment, TriggerParameter, MaxValue and ResetToValue are typed object and travel as
		/// VARIANTs. The caller chooses the type it stores in them, and a read returns whatever
		/// type the application supplies, so convert before doing arithmetic.
		/// </summary>
		[DispId(257)]
		object Increment
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(257)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(257)]
			set;
		}

		[DispId(258)]
		int ISO
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(258)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(258)]
			set;
		}

		[DispId(259)]
		int BaseType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(259)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(259)]
			set;
		}

		[DispId(260)]
		int TriggerMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(260)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(260)]
			set;
		}

		[DispId(261)]
		object TriggerParameter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(261)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(261)]
			set;
		}

		[DispId(262)]
		string CustomSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(262)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(262)]
			set;
		}

		[DispId(263)]
		object MaxValue
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(263)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(263)]
			set;
		}

		[DispId(264)]
		object ResetToValue
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(264)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(264)]
			set;
		}

		[DispId(265)]
		string Prefix
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(265)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(265)]
			set;
		}

		[DispId(266)]
		string Suffix
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(266)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(266)]
			set;
		}

		[DispId(267)]
		string PadCharacter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(267)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(267)]
			set;
		}

		/// <summary>
		/// DecimalUse and ValuesInDecimalBase are bool, which dispatch interop marshals as
		/// VARIANT_BOOL, with true sent as -1.
		/// </summary>
		[DispId(268)]
		bool DecimalUse
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(268)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(268)]
			set;
		}

		/// <summary>
		/// NumberOfDecimals is a 16-bit short. An explicit cast from a larger int wraps in an
		/// unchecked context: for example, 40000 becomes -25536.
		/// </summary>
		[DispId(269)]
		short NumberOfDecimals
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(269)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(269)]
			set;
		}

		[DispId(270)]
		string DecimalSeparator
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(270)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(270)]
			set;
		}

		[DispId(271)]
		string ThousandSeparator
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(271)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(271)]
			set;
		}

		[DispId(272)]
		int LabelCopies
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(272)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(272)]
			set;
		}

		[DispId(273)]
		string OutputMask
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(273)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(273)]
			set;
		}

		[DispId(274)]
		string AccumulatorFile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(274)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(274)]
			set;
		}

		[DispId(275)]
		int IncludeInLogFile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(275)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(275)]
			set;
		}

		[DispId(276)]
		int SharedCounter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(276)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(276)]
			set;
		}

		[DispId(277)]
		bool ValuesInDecimalBase
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(277)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(277)]
			set;
		}

		[DispId(278)]
		int PadLength
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(278)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(278)]
			set;
		}

		/// <summary>
		/// The C# compiler fills in the default hParent of 0 at each call site, so callers that
		/// omit it always send 0. The int result is returned as the application produces it.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int ShowDialog([In] int hParent = 0);
	}
}
