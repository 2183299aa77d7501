/*
 * Stand-in for the label application (see README): a document's database. A data link (.udl in
 * the OLEDBCnx folder of the settings) names in its "Data Source" a delimited text file whose
 * first line holds the field names; the database variables take the current record's fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fenritor.Obtadex;

namespace Lppx2
{
    public static partial class Kinds
    {
        public sealed class Table
        {
            public string Connection;
            public string[] Fields;
            public List<string[]> Rows;
            public int Position;
        }

        private static void Database()
        {
            Kind.Declare("Database")
                .Method(3, "EOF", (o, a) => o.Data is Table t && t.Position >= t.Rows.Count)
                .Method(4, "BOF", (o, a) => o.Data is Table t && t.Position < 0)
                .Method(6, "IsOpen", (o, a) => o.Data != null)
                .Method(15, "ConnectionString", (o, a) => o.Data is Table t ? "Name=" + t.Connection : "")
                .Method(7, "MoveNext", (o, a) => Move(o, t => t.Position + 1))
                .Method(9, "MoveFirst", (o, a) => Move(o, t => 0))
                .Method(14, "Close", (o, a) => o.Data = null);
        }

        private static bool SelectDatabase(AutomationObject document, string connection)
        {
            var app = document.App;
            var link = Path.Combine(app.Folder("OLEDBCnx"), connection + ".udl");
            var source = File.Exists(link)
                ? File.ReadAllLines(link).SelectMany(l => l.Split(';')).Where(p => p.Trim().StartsWith("Data Source", StringComparison.OrdinalIgnoreCase))
                    .Select(p => p.Substring(p.IndexOf('=') + 1).Trim().Trim('"')).FirstOrDefault()
                : null;
            source = source == null ? null : Path.Combine(Path.GetDirectoryName(link), source);
            if (source == null || !File.Exists(source))
                return app.Fail((int)enumErrorCode.lppxErrorFileNotFoundDat, "Could not find the data file of data link " + connection);
            var lines = File.ReadAllLines(source).Where(l => l.Trim().Length > 0).ToList();
            var separator = new[] { '\t', ';', ',' }.FirstOrDefault(c => lines[0].Contains(c));
            var database = document.Get<AutomationObject>(DocDatabase);
            database.Data = new Table
            {
                Connection = connection,
                Fields = lines[0].Split(separator).Select(f => f.Trim()).ToArray(),
                Rows = lines.Skip(1).Select(l => l.Split(separator).Select(f => f.Trim()).ToArray()).ToList(),
            };
            Move(database, t => 0);
            return true;
        }

        /// <summary>Moves to a record and gives its fields to the database variables of the same names.</summary>
        private static bool Move(AutomationObject database, Func<Table, int> position)
        {
            if (!(database.Data is Table table))
                return false;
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
    }
}
