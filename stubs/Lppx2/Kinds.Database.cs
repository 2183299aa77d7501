/*
 * Stand-in for the label application (see README): a document's database, read from a delimited
 * text file whose first line holds the field names (unless a description names them). It is
 * opened through a data link (.udl in the OLEDBCnx folder of the settings, whose "Data Source"
 * names the file), as an ASCII file with an optional description ("Separator=" and "Field="
 * lines), through an ODBC data source whose "DBQ" or "Data Source" names the file (the query text
 * is kept as given, not run), or from a query file ("DataSource=" and "Query=" lines). Relative
 * file names are taken from the settings' folder. The database variables take the current
 * record's fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Fenritor.Obtadex;

namespace Lppx2
{
    public static partial class Kinds
    {
        public sealed class Table
        {
            /// <summary>The data link's name when opened through one (saved with the document).</summary>
            public string Connection;
            public string Source, Query = "", Path;
            /// <summary>Set by a description; otherwise guessed, and the names come from the first line.</summary>
            public char? Separator;
            public string[] Names;
            public string[] Fields;
            public List<string[]> Rows;
            public int Position;
        }

        private static void Database()
        {
            Kind.Declare("Database").Props("5 CreatingVariables b; 17 QueryFileName S; 20 SaveQuery b")
                .Method(3, "EOF", (o, a) => o.Data is Table t && t.Position >= t.Rows.Count)
                .Method(4, "BOF", (o, a) => o.Data is Table t && t.Position < 0)
                .Method(6, "IsOpen", (o, a) => o.Data != null)
                .Method(15, "ConnectionString", (o, a) => (o.Data as Table)?.Source ?? "")
                .Method(16, "QueryString", (o, a) => (o.Data as Table)?.Query ?? "")
                .Method(7, "MoveNext", (o, a) => Move(o, t => t.Position + 1))
                .Method(8, "MovePrevious", (o, a) => Move(o, t => t.Position - 1))
                .Method(9, "MoveFirst", (o, a) => Move(o, t => 0))
                .Method(10, "MoveLast", (o, a) => Move(o, t => t.Rows.Count - 1))
                .Method(11, "OpenASCII", (o, a) => OpenASCII(o, (string)a[0], a[1] as string))
                .Method(12, "OpenQuery", (o, a) => OpenQuery(o, (string)a[0]))
                .Method(13, "OpenODBC", (o, a) => OpenODBC(o, (string)a[0], (string)a[1]))
                .Method(14, "Close", (o, a) => o.Data = null)
                .Method(18, "Refresh", (o, a) => o.Data is Table t && Open(o, t, t.Position))
                .Method(19, "Find", (o, a) => Find(o, (DatabaseFindMode)Convert.ToInt32(a[0]), (string)a[1], (string)a[2]));
        }

        private static string DataPath(Application app, string file)
        {
            return Path.Combine(app.Home, file ?? "");
        }

        /// <summary>The file that a "Data Source" or "DBQ" entry of a connection string names.</summary>
        private static string SourceFile(IEnumerable<string> connection)
        {
            return connection.SelectMany(l => l.Split(';')).Select(p => p.Split(new[] { '=' }, 2))
                .Where(p => p.Length == 2 && new[] { "Data Source", "DBQ" }.Contains(p[0].Trim(), StringComparer.OrdinalIgnoreCase))
                .Select(p => p[1].Trim().Trim('"')).FirstOrDefault();
        }

        private static bool SelectDatabase(AutomationObject document, string connection)
        {
            var app = document.App;
            var link = Path.Combine(app.Folder("OLEDBCnx"), connection + ".udl");
            var source = File.Exists(link) ? SourceFile(File.ReadAllLines(link)) : null;
            // A relative data file is found beside the data link, or else from the working folder.
            source = source == null || File.Exists(Path.Combine(Path.GetDirectoryName(link), source)) ? source : Path.GetFullPath(source);
            if (source == null || !File.Exists(Path.Combine(Path.GetDirectoryName(link), source)))
                return app.Fail((int)enumErrorCode.lppxErrorFileNotFoundDat, "Could not find the data file of data link " + connection);
            return Open(document.Get<AutomationObject>(DocDatabase), new Table { Connection = connection, Source = "Name=" + connection, Path = Path.Combine(Path.GetDirectoryName(link), source) }, 0);
        }

        private static bool OpenASCII(AutomationObject database, string file, string description)
        {
            var table = new Table { Path = DataPath(database.App, file), Source = DataPath(database.App, file) };
            if (!string.IsNullOrEmpty(description))
            {
                if (!File.Exists(DataPath(database.App, description)))
                    return database.App.Fail((int)enumErrorCode.lppxErrorCantOpenDscFile, "Could not open description file " + description);
                var lines = File.ReadAllLines(DataPath(database.App, description)).Where(l => l.Contains("=")).Select(l => l.Split(new[] { '=' }, 2)).ToList();
                table.Separator = lines.Where(l => l[0].Trim() == "Separator").Select(l => (char?)(l[1] == "TAB" ? '\t' : l[1][0])).FirstOrDefault();
                table.Names = lines.Where(l => l[0].Trim() == "Field").Select(l => l[1].Trim()).ToArray();
            }
            return Open(database, table, 0);
        }

        private static bool OpenODBC(AutomationObject database, string dataSource, string query)
        {
            var file = SourceFile(new[] { dataSource ?? "" });
            if (file == null)
                return database.App.Fail((int)enumErrorCode.lppxErrorDbConnectFailed, "Could not connect to data source " + dataSource);
            if (!Open(database, new Table { Path = DataPath(database.App, file), Source = dataSource, Query = query ?? "" }, 0))
                return false;
            if (database.Get<bool>(20) && database.Get<string>(17) != "")
                File.WriteAllLines(DataPath(database.App, database.Get<string>(17)), new[] { "DataSource=" + dataSource, "Query=" + query });
            return true;
        }

        private static bool OpenQuery(AutomationObject database, string queryFile)
        {
            var path = DataPath(database.App, queryFile);
            if (!File.Exists(path))
                return database.App.Fail((int)enumErrorCode.lppxErrorFileNotFoundQry, "Could not find query file " + queryFile);
            var lines = File.ReadAllLines(path).Where(l => l.Contains("=")).ToLookup(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1));
            database.Write(17, queryFile);
            return OpenODBC(database, lines["DataSource"].FirstOrDefault(), lines["Query"].FirstOrDefault());
        }

        /// <summary>(Re)reads the table's file, creates database variables for its fields if asked, and moves to a record.</summary>
        private static bool Open(AutomationObject database, Table table, int position)
        {
            if (!File.Exists(table.Path))
                return database.App.Fail((int)enumErrorCode.lppxErrorFileNotFoundDat, "Could not find data file " + table.Path);
            var lines = File.ReadAllLines(table.Path).Where(l => l.Trim().Length > 0).ToList();
            var separator = table.Separator ?? new[] { '\t', ';', ',' }.FirstOrDefault(c => lines.FirstOrDefault()?.Contains(c) == true);
            var rows = lines.Select(l => l.Split(separator).Select(f => f.Trim()).ToArray()).ToList();
            table.Fields = table.Names ?? rows.FirstOrDefault() ?? new string[0];
            table.Rows = rows.Skip(table.Names == null ? 1 : 0).ToList();
            database.Data = table;
            var variables = database.Parent.Get<AutomationObject>(1).Get<AutomationObject>(3);
            if (database.Get<bool>(5))
            {
                foreach (var field in table.Fields.Where(f => !variables.Items.Any(v => string.Equals(v.Name, f, StringComparison.OrdinalIgnoreCase))))
                    AddVariable(database.Parent, DataSourceType.Database, field);
            }
            Move(database, t => position);
            return true;
        }

        /// <summary>Moves to a record and gives its fields to the database variables of the same names.</summary>
        private static bool Move(AutomationObject database, Func<Table, int> position)
        {
            if (!(database.Data is Table table))
                return database.App.Fail((int)enumErrorCode.lppxErrorDbNotConnected, "The document is not connected to a database");
            table.Position = Math.Max(-1, Math.Min(table.Rows.Count, position(table)));
            if (table.Position < 0 || table.Position >= table.Rows.Count)
                return false;
            foreach (var variable in database.Parent.Get<AutomationObject>(1).Get<AutomationObject>(3).Items)
            {
                int field = Array.FindIndex(table.Fields, f => string.Equals(f, variable.Name, StringComparison.OrdinalIgnoreCase));
                if (field >= 0)
                    variable.Write(VarValue, table.Rows[table.Position].ElementAtOrDefault(field) ?? "");
            }
            return true;
        }

        /// <summary>
        /// Moves to the first, next, previous or last record whose field (a name or a 0-based index)
        /// matches the value ('*' is a wildcard, case is ignored); answers its 1-based number, or 0.
        /// </summary>
        private static int Find(AutomationObject database, DatabaseFindMode mode, string field, string value)
        {
            if (!(database.Data is Table table))
                throw new HostException((int)enumErrorCode.lppxErrorDbNotConnected, "The document is not connected to a database");
            int column = int.TryParse(field, out var index) ? index : Array.FindIndex(table.Fields, f => string.Equals(f, field, StringComparison.OrdinalIgnoreCase));
            if (column < 0 || column >= table.Fields.Length)
                throw new HostException((int)enumErrorCode.lppxErrorDbTableLookup, "The database has no field " + field);
            var pattern = new Regex("^" + Regex.Escape(value ?? "").Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase);
            bool forward = mode == DatabaseFindMode.FindFirst || mode == DatabaseFindMode.FindNext;
            int start = mode == DatabaseFindMode.FindFirst ? 0 : mode == DatabaseFindMode.FindLast ? table.Rows.Count - 1 : table.Position + (forward ? 1 : -1);
            var order = forward ? Enumerable.Range(start, Math.Max(0, table.Rows.Count - start)) : Enumerable.Range(0, Math.Max(0, start + 1)).Reverse();
            var found = order.Cast<int?>().FirstOrDefault(r => pattern.IsMatch(table.Rows[r.Value].ElementAtOrDefault(column) ?? ""));
            return found.HasValue && Move(database, t => found.Value) ? found.Value + 1 : 0;
        }
    }
}
