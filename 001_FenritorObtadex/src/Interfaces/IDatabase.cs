/*
 * The database of a document: a cursor with EOF and BOF, the connection and query it was opened
 * with, moves between records, opening from an ASCII file, a query or ODBC, Close, Refresh and
 * Find.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IDatabase
    {
        bool EOF { get; }
        bool BOF { get; }
        bool CreatingVariables { get; set; }
        bool IsOpen { get; }
        string ConnectionString { get; }
        string QueryString { get; }
        string QueryFileName { get; set; }
        bool SaveQuery { get; set; }
        bool MoveNext();
        bool MovePrevious();
        bool MoveFirst();
        bool MoveLast();
        bool OpenASCII(string fileName, string descFileName);
        bool OpenQuery(string queryFileName);
        bool OpenODBC(string dataSource, string sqlQuery);
        void Close();
        bool Refresh();
        int Find(DatabaseFindMode mode, string field, string value);
    }
}
