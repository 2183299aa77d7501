/*
 * Read-only name, type and schema name that describe one table.
 */
namespace Fenritor.Obtadex.Interfaces;

public interface ITabelInfo
{
  string Name { get; }

  string Type { get; }

  string SchemaName { get; }
}
