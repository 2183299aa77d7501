/*
 * Describes a paper size by name, type number, width and height; ToString returns the name, so
 * lists show it directly.
 */
using System.Runtime.CompilerServices;

namespace Fenritor.Obtadex.Interfaces;

public class PaperInfo
{
	public string Name { get; set; }

	public int PaperType { get; set; }

	public float Width { get; set; }

	public float Height { get; set; }

	public override string ToString()
	{
		return Name;
	}
}
