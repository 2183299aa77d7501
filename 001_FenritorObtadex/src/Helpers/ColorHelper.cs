/*
 * Converts between Color and an integer colour value.
 */
using System.Drawing;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex.Helpers;

public static class ColorHelper
{
	public static Color ParseColorFromInt(int value)
	{
		byte r = (byte)(value & 0xFF);
		byte g = (byte)((value >> 8) & 0xFF);
		byte b = (byte)((value >> 16) & 0xFF);
		// Bits 0–7 become red and bits 16–23 become blue, so 0x0000FF gives opaque red. ParseColor
		// writes the same layout back and drops alpha.
		return Color.FromArgb(255, r, g, b);
	}

	public static int ParseColor(Color color)
	{
		return ((int)color.R) | ((int)color.G << 8) | ((int)color.B << 16);
	}
}
