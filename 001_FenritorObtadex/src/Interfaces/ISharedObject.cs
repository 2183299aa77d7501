/*
 * A string name and string value pair, both readable and writable.
 */
namespace Fenritor.Obtadex.Interfaces;

public interface ISharedObject
{
  string Name { get; set; }

  string Value { get; set; }
}
