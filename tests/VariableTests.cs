/*
 * Tests a document's Variables collection and its typed views, such as Counters, Dates and
 * FreeVariables. One test adds a variable of each kind and checks ordering, lookup and removal
 * through both the main collection and the typed views. Another sets properties for each kind and
 * checks that they survive SaveAs and reopening. The last edits a pick list and writes and reads
 * variables in bulk through a NameValueCollection.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Fenritor.Obtadex;
using Xunit;

namespace Tests
{
    public class VariableTests
    {
        [Fact]
        public void VariablesOfEachTypeAreAddedFoundAndRemoved()
        {
            using var host = new Host();
            var app = new Application();
            var vars = app.Documents.Add("New").Variables;
            // Each name is V followed by the numeric value of its type, so V4 is the Formula.
            foreach (var type in new[] { DataSourceType.Counter, DataSourceType.TableLookup, DataSourceType.Date, DataSourceType.Formula, DataSourceType.Free, DataSourceType.Form, DataSourceType.Database })
                Assert.Equal(type, vars.Add(type, "V" + (int)type).DataSource);
            Assert.Equal(7, vars.Count);
            // The enumeration order differs from the insertion order, and indexing follows it: V3
            // comes last, at index 6.
            Assert.Equal("V5 V6 V7 V1 V4 V2 V3", string.Join(" ", vars.Select(v => v.Name)));
            Assert.IsType<Formula>(vars["V4"]);
            Assert.Same(vars["V3"], vars[6]);
            vars.Remove("V2");
            // Adding a Barcode variable is expected to throw.
            Assert.Throws<ArgumentException>(() => vars.Add(DataSourceType.Barcode, "B"));
            // Unlike the shared collections, a missing name throws here, and the error code is
            // still set.
            Assert.Throws<ArgumentException>(() => vars["V2"]);
            Assert.Equal((int)enumErrorCode.lppxErrorVariableNotFound, app.GetLastError());
            var c = vars.Counters;
            c.Add("Serial");
            // The typed view also holds the V1 counter added earlier, so Serial is at index 1 and
            // the count is 2.
            Assert.Equal((2, "Serial"), (c.Count, c[1].Name));
            c.Remove("Serial");
            // Index 0 is V1, so both counters are now gone from the whole document.
            c.Remove(0);
            Assert.Equal(0, c.Count);
            vars.FreeVariables.Add("F");
            vars.FormVariables.Add("Ask");
            vars.DatabaseVariables.Add("SKU");
            vars.Formulas.Add("Sum");
            vars.TableLookups.Add("Look");
            vars.Dates.Add("Today");
            Assert.Equal(DataSourceType.Form, vars["Ask"].DataSource);
            var ask = vars.FormVariables["Ask"];
            Assert.Same(ask, vars["Ask"]);
            // Each typed view holds its earlier V-variable plus the new one. TableLookups has only
            // 1 because V2 was removed. The total is 7 - V2 - V1 + 6 = 11.
            Assert.Equal((2, 2, 2, 2, 1, 2, 11), (vars.FreeVariables.Count, vars.FormVariables.Count, vars.DatabaseVariables.Count, vars.Formulas.Count, vars.TableLookups.Count, vars.Dates.Count, (int)vars.Count));
            vars.Dates.Remove("Today");
            vars.Remove("Ask");
            // Removing through the main collection disposes the same instance that the typed view
            // returned.
            Assert.True(ask.IsDisposed);
            // Only V3, the Date added first, is left in Dates.
            Assert.Equal((1, "V3"), (vars.Dates.Count, vars.Dates[0].Name));
            app.Quit();
        }

        [Fact]
        public void EachVariableKindKeepsItsOwnProperties()
        {
            using var host = new Host();
            var app = new Application();
            // sample.lab is expected to already contain the free variables PRODUCT and LOT.
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            var vars = doc.Variables;
            var free = vars.FreeVariables["PRODUCT"];
            free.FormPrompt = "Product?";
            free.Required = true;
            free.PickListUse = true;
            free.Prefix = "P-";
            var counter = vars.Counters.Add("Serial");
            counter.Increment = "2";
            counter.MaxValue = "99";
            counter.BaseType = CounterType.Hexadecimal;
            var formula = vars.Formulas.Add("Total");
            formula.Expression = "(PRODUCT + LOT)";
            // Test checks the expression; the unbalanced parenthesis below fails it.
            Assert.True(formula.Test());
            formula.Expression = "(PRODUCT";
            Assert.False(formula.Test());
            var lookup = vars.TableLookups.Add("Look");
            lookup.DatabaseSource = "Products";
            lookup.AddKey("SKU", "1002");
            lookup.AddKey("LOT", "A100");
            lookup.DeleteKey("LOT");
            // Deleting a key that does not exist sets the table lookup error code, while Keys
            // keeps only SKU.
            lookup.DeleteKey("NONE");
            Assert.Equal((int)enumErrorCode.lppxErrorDbTableLookup, app.GetLastError());
            Assert.Equal("SKU=1002", lookup.Keys);
            // Disconnect fails when no connection is open; Connect followed by Disconnect
            // succeeds.
            Assert.False(lookup.Disconnect());
            Assert.True(lookup.Connect() && lookup.Disconnect());
            lookup.DatabaseSource = "Nowhere";
            Assert.False(lookup.Connect());
            var date = vars.Dates.Add("Today");
            date.Format = "yyyy-MM-dd";
            date.OffsetValue = 3;
            date.OffsetUnit = OffsetUnit.Day;
            Assert.True(free.ShowDialog(IntPtr.Zero));
            doc.SaveAs(host.Path_("copy.lab"));
            var copy = app.Documents.Open(host.Path_("copy.lab")).Variables;
            var free2 = copy.FreeVariables["PRODUCT"];
            Assert.Equal(("Product?", true, true, "P-"), (free2.FormPrompt, free2.Required, free2.PickListUse, free2.Prefix));
            Assert.Equal(("2", "99", CounterType.Hexadecimal), (copy.Counters[0].Increment, copy.Counters[0].MaxValue, copy.Counters[0].BaseType));
            // The expression that failed Test is still the one saved, so Test does not reject or
            // revert it.
            Assert.Equal("(PRODUCT", copy.Formulas[0].Expression);
            // The source is saved even though Connect to it failed.
            Assert.Equal("Nowhere", copy.TableLookups[0].DatabaseSource);
            Assert.Equal(("yyyy-MM-dd", 3, OffsetUnit.Day), (copy.Dates[0].Format, copy.Dates[0].OffsetValue, copy.Dates[0].OffsetUnit));
            app.Quit();
        }

        [Fact]
        public void PickListsAndReadWriteVariables()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            var list = doc.Variables.FreeVariables["LOT"].PickList;
            list.Name = "Lots";
            Assert.True(list.Add("A100") && list.Add("B200") && list.Add("C300"));
            list[1] = "B250";
            list.DefaultId = 1;
            Assert.True(list.Remove("A100"));
            // After A100 is removed the list is B250, C300. The short cast selects removal by
            // index, which drops C300.
            Assert.True(list.Remove((short)1));
            Assert.False(list.Remove("Z999"));
            Assert.Equal(("Lots", 1, "B250", 1), (list.Name, list.Count, list[0], list.DefaultId));
            // An out-of-range index throws.
            Assert.Throws<ArgumentException>(() => list[5]);
            Assert.Equal(1, list.ShowDialog(IntPtr.Zero));
            // The return value counts only the names that were found. NONE is unknown, so it is 2,
            // and NONE sets VariableNotFound.
            Assert.Equal(2, doc.WriteVariables(new NameValueCollection { ["PRODUCT"] = "Bolt", ["LOT"] = "B250", ["NONE"] = "x" }));
            Assert.Equal((int)enumErrorCode.lppxErrorVariableNotFound, app.GetLastError());
            var read = doc.ReadVariables(DataSourceType.Free);
            // Values come back keyed by name, with PRODUCT before LOT.
            Assert.Equal("PRODUCT=Bolt LOT=B250", string.Join(" ", read.AllKeys.Select(k => k + "=" + read[k])));
            // Because the document has no counter variables, the counter read is empty.
            Assert.Empty(doc.ReadVariables(DataSourceType.Counter));
            app.Quit();
        }
    }
}
