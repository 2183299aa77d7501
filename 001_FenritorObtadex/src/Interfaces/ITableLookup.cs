/*
 * A variable that also has counter members and draws a result field from a database table, matched
 * through key fields that map to variable names.
 */
namespace Fenritor.Obtadex.Interfaces;

public interface ITableLookup : ICounter, IVariable
{
  string DatabaseSource { get; set; }

  string TableName { get; set; }

  string ResultField { get; set; }

  /// <summary>
  /// Keys is read-only, so the key set changes only through AddKey and DeleteKey.
  /// </summary>
  string Keys { get; }

  DatabaseType DatabaseType { get; set; }

  void AddKey(string strField, string strVariableName);

  void DeleteKey(string strField);

  /// <summary>
  /// Connect and Disconnect each return a bool success flag.
  /// </summary>
  bool Connect();

  bool Disconnect();

  string FieldSeparator { get; set; }

  string Query { get; set; }

  string RecordSeparator { get; set; }

  int RelevantRecords { get; set; }

  string ConnectionString { get; set; }
}
