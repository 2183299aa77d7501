/*
 * Drives a document's Database through a text file read with a description file, ODBC connection
 * strings, saved query files and named data links. It checks record movement, Find, Refresh, and
 * that database variables follow the current record. The second test checks the error code that
 * each failed open, or a move without a connection, leaves, and what Find returns.
 */
using System;
using System.IO;
using Fenritor.Obtadex;
using Xunit;

namespace Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void OpensTextQueryAndOdbcSourcesAndItsVariablesFollowTheRecord()
        {
            using var host = new Host();
            File.WriteAllText(host.Path_("items.txt"), "A1;one\nA2;two\nB3;three\n");
            File.WriteAllText(host.Path_("items.dsc"), "Separator=;\nField=CODE\nField=NAME\n");
            var app = new Application();
            var doc = app.Documents.Add("x");
            var db = doc.Database;
            // A Database-sourced variable named after a field takes that field's value from the
            // current record, so its value changes as the cursor moves.
            var code = doc.Variables.Add(DataSourceType.Database, "CODE");
            Assert.True(db.OpenASCII(host.Path_("items.txt"), host.Path_("items.dsc")));
            Assert.Equal("A1", code.Value);
            // Moving past the last record returns false and sets EOF; moving before the first
            // record does the same and sets BOF.
            Assert.True(db.MoveLast() && !db.MoveNext() && db.EOF);
            Assert.True(db.MoveFirst() && !db.MovePrevious() && db.BOF);
            // Find returns the 1-based number of the first record whose NAME matches the wildcard:
            // "three" is on the third line.
            Assert.Equal(3, db.Find(DatabaseFindMode.FindFirst, "NAME", "th*"));
            Assert.Equal("B3", code.Value);
            File.AppendAllText(host.Path_("items.txt"), "C4;four\n");
            // Refresh rereads the file with its appended line, so MoveNext can reach C4.
            Assert.True(db.Refresh() && db.MoveNext());
            Assert.Equal("C4", code.Value);

            // CreatingVariables adds a variable for each field when the source is opened.
            // SaveQuery together with QueryFileName writes the query, so OpenQuery can reopen it
            // after Close.
            db.CreatingVariables = true;
            db.QueryFileName = "saved.qry";
            db.SaveQuery = true;
            Assert.True(db.OpenODBC("DSN=Text;DBQ=products.csv", "SELECT * FROM products"));
            Assert.Equal("DSN=Text;DBQ=products.csv", db.ConnectionString);
            Assert.Equal("Red widget", doc.Variables["DESCRIPTION"].Value);
            db.Close();
            db.SaveQuery = false;
            Assert.True(db.OpenQuery("saved.qry") && db.MoveNext());
            Assert.Equal("SELECT * FROM products", db.QueryString);
            Assert.Equal("1002", doc.Variables["SKU"].Value);
            Assert.True(doc.SelectDatabase("Products"));
            Assert.Equal("Name=Products", db.ConnectionString);
            app.Quit();
        }

        [Fact]
        public void ReportsWhatItCannotOpenOrFind()
        {
            using var host = new Host();
            var app = new Application();
            var db = app.Documents.Add("x").Database;
            Assert.False(db.MoveNext());
            Assert.Equal((int)enumErrorCode.lppxErrorDbNotConnected, app.GetLastError());
            Assert.False(db.OpenASCII("missing.csv", ""));
            Assert.Equal((int)enumErrorCode.lppxErrorFileNotFoundDat, app.GetLastError());
            Assert.False(db.OpenASCII("products.csv", "missing.dsc"));
            Assert.Equal((int)enumErrorCode.lppxErrorCantOpenDscFile, app.GetLastError());
            Assert.False(db.OpenODBC("DSN=Nothing", "SELECT 1"));
            Assert.Equal((int)enumErrorCode.lppxErrorDbConnectFailed, app.GetLastError());
            Assert.False(db.OpenQuery("missing.qry"));
            Assert.Equal((int)enumErrorCode.lppxErrorFileNotFoundQry, app.GetLastError());

            Assert.True(db.OpenASCII("products.csv", ""));
            // FindNext gives 0 here, because there is no match after the current first record.
            // FindLast with the field given as "0", an index, finds 1001 as record 1.
            Assert.Equal(0, db.Find(DatabaseFindMode.FindNext, "SKU", "1001"));
            Assert.Equal(1, db.Find(DatabaseFindMode.FindLast, "0", "1001"));
            var error = "";
            // An unknown field name throws ArgumentException rather than returning 0.
            try { db.Find(DatabaseFindMode.FindFirst, "PRICE", "1"); } catch (ArgumentException e) { error = e.Message; }
            Assert.Contains("no field PRICE", error);
            app.Quit();
        }
    }
}
