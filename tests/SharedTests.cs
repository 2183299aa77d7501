/*
 * Tests the application-wide shared collections of counters, free variables, form variables and
 * lists. Each collection is filled, shown in a dialog and written with Write, then changed in
 * memory. Refresh is then expected to reload the written state, dropping the later changes. A
 * second test checks which error codes GetLastError reports for a missing file, a duplicate name
 * and failed lookups.
 */
using System;
using Fenritor.Obtadex;
using Fenritor.Obtadex.Collections;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;
using Xunit;

namespace Tests
{
    public class SharedTests
    {
        [Fact]
        public void KeepsSharedVariablesAndListsInTheirTemplateFiles()
        {
            using var host = new Host();
            var app = new Application();
            var shared = app.SharedOwner;
            Check(shared.Counters);
            Check(shared.Frees);
            Check(shared.Forms);

            var colours = shared.Lists.Add("Colours");
            colours.DefaultValue = "Red";
            foreach (var value in new[] { "Red", "Green", "Blue" })
                colours.Add(value);
            colours.Remove("Green");
            shared.Lists.Add("Sizes").Add("XL");
            Assert.True(shared.Lists.ShowDialog(IntPtr.Zero));
            Assert.True(shared.Lists.Write());
            colours.Remove(0);
            shared.Lists.Remove("Sizes");
            shared.Lists.Refresh();
            // Refresh undoes the removal of Sizes made after Write, so both lists and a count of 2
            // come back.
            Assert.Equal(("Colours", "Sizes", 2), (shared.Lists[0].Name, shared.Lists[1].Name, shared.Lists.Count));
            // The list was Red, Green, Blue and lost Green before Write, so Red, Blue was written;
            // the Remove(0) after Write is discarded.
            Assert.Equal(("Red", "Red", "Blue", 2), (colours.DefaultValue, colours[0].Value, colours[1].Value, colours.Count));
            app.Quit();
        }

        private static void Check<T>(SharedDataSourceCollection<T> variables) where T : IDispatcher, ISharedObject
        {
            // Runs unchanged on counters, free and form variables. Lot=7 and Shift=B are written,
            // then Lot is removed and Shift set to C. Refresh must bring back Lot=7 at index 0 and
            // Shift=B at index 1.
            variables.Add("Lot").Value = "7";
            variables.Add("Shift").Value = "B";
            Assert.Equal((2, "B", "7"), (variables.Count, variables[1].Value, variables["Lot"].Value));
            Assert.True(variables.ShowDialog(IntPtr.Zero));
            Assert.True(variables.Write());
            variables.Remove("Lot");
            variables["Shift"].Value = "C";
            variables.Refresh();
            Assert.Equal(("Lot", "7", "Shift", "B"), (variables[0].Name, variables[0].Value, variables[1].Name, variables[1].Value));
        }

        /// <summary>What an action throws (xunit's Assert.Throws needs a Task facade these references lack).</summary>
        internal static Exception Error(Action action)
        {
            // A null result makes the caller's Assert.IsType fail when nothing was thrown.
            try { action(); } catch (Exception e) { return e; }
            return null;
        }

        [Fact]
        public void RefusesADuplicateNameAndAMissingTemplateFile()
        {
            using var host = new Host();
            var app = new Application();
            var counters = app.SharedOwner.Counters;
            counters.Refresh();
            // In a fresh host, Refresh before any Write is expected to report that the file could
            // not be opened.
            Assert.Equal((int)enumErrorCode.lppxErrorCantOpenGlobVarFile, app.GetLastError());
            counters.Add("Lot");
            // LOT differs from Lot only in case, so it is refused as a duplicate.
            Assert.IsType<ArgumentException>(Error(() => { counters.Add("LOT"); }));
            Assert.Equal((int)enumErrorCode.lppxErrorSharedVariableViolation, app.GetLastError());
            // Shared collections return null for an index or name that is not found instead of
            // throwing.
            Assert.Null(counters[1]);
            Assert.Null(counters["Shift"]);
            Assert.Equal((int)enumErrorCode.lppxErrorVariableNotFound, app.GetLastError());
            app.Quit();
        }
    }
}
