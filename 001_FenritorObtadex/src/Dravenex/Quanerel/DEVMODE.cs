/*
 * Managed copy of the Win32 DEVMODE structure for printer and display settings. The fields are
 * marshalled in declaration order, so reordering or resizing any field shifts every later one.
 */
using System.Runtime.InteropServices;

namespace Dravenex.Quanerel
{
	public struct DEVMODE
	{
		/// <summary>
		/// Inline fixed buffer of 32 characters rather than a pointer; longer names are truncated
		/// when marshalled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string DeviceName;

		public short SpecVersion;

		public short DriverVersion;

		public short Size;

		public short DriverExtra;

		/// <summary>
		/// Bit flags that mark which of the following members hold valid values.
		/// </summary>
		public int Fields;

		public short Orientation;

		public short PaperSize;

		public short PaperLength;

		public short PaperWidth;

		public short Scale;

		public short Copies;

		public short DefaultSource;

		public short PrintQuality;

		public short Color;

		public short Duplex;

		public short YResolution;

		public short TTOption;

		public short Collate;

		/// <summary>
		/// Same fixed 32-character inline buffer as DeviceName.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string FormName;

		public short LogPixels;

		public short BitsPerPel;

		public int PelsWidth;

		public int PelsHeight;

		public int DisplayFlags;

		public int DisplayFrequency;

		public int ICMMethod;

		public int ICMIntent;

		public int MediaType;

		public int DitherType;

		public int Reserved1;

		public int Reserved2;

		public int PanningWidth;

		public int PanningHeight;

		public int PositionX;

		public int PositionY;
	}
}
