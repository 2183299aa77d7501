/*
 * A single readable and writable string value held as one shared list entry.
 */
namespace Fenritor.Obtadex.Interfaces;

public interface ISharedList
{
  string Value { get; set; }
}
