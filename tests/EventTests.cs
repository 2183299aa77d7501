/*
 * Checks who hears application and document events, and in what order. Handlers receive the
 * application or the document as sender, and a handler that has been removed stops hearing.
 * Printing raises begin, progress, end and report events, and it stops when a handler sets Cancel.
 * Setting EnableEvents to false silences every handler while printing still completes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fenritor.Obtadex;
using Fenritor.Obtadex.Helpers;
using Xunit;

namespace Tests
{
    public class EventTests
    {
        [Fact]
        public void ApplicationEventsReachSubscribersUntilTheyLeave()
        {
            using var host = new Host();
            var app = new Application();
            var heard = new List<string>();
            EventHandler<DocumentEventArgs> opened = (s, e) => heard.Add((s == app) + " opened " + e.DocumentName);
            app.DocumentOpened += opened;
            app.DocumentClosed += (s, e) => heard.Add((s == app) + " closed " + e.DocumentName);
            app.MsgBoxInvoked += (s, e) => heard.Add($"{s == app} message {e.Result} {e.Code} {e.Message}");
            app.Close += (s, e) => heard.Add((s == app) + " close");
            app.Exit += (s, e) => heard.Add((s == app) + " quit");
            app.Documents.Open(host.Path_("sample.lab")).Close(false);
            // With the handler removed, the open of products.lab is not heard.
            app.DocumentOpened -= opened;
            app.Documents.Open(host.Path_("products.lab"));
            // The failed open raises MsgBoxInvoked, carrying the error's code and message text.
            Assert.Throws<ArgumentException>(() => app.Documents.Open("missing.lab"));
            var server = app.Dispatcher;
            app.Quit();
            // Quitting a second Application made over the same Dispatcher adds nothing, so heard
            // still holds a single close and a single quit.
            new Application(server).Quit();
            Assert.Equal(new[] { "True opened sample.lab", "True closed sample.lab",
                "True message 1 1103 Could not find label document file missing.lab", "True closed products.lab", "True close", "True quit" }, heard);
        }

        [Fact]
        public void DocumentEventsCarryThePrintAndItsCancel()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            var heard = new List<string>();
            doc.BeginPrinting += (s, e) => heard.Add((s == doc) + " begin " + e.DocumentName);
            // Cancelling at 50 percent stops a four-label print after two labels, so LOT=B200
            // appears twice in the spool and the report counts 1 page and 2 labels.
            doc.ProgressPrinting += (s, e) => { heard.Add("progress " + e.Percent); e.Cancel = e.Percent >= 50; };
            doc.EndPrinting += (s, e) => heard.Add("end " + e.Reason);
            doc.EndPrintingReport += (s, e) => heard.Add($"report {e.Pages} {e.Labels}");
            doc.Change += (s, e) => heard.Add("change");
            doc.Closed += (s, e) => heard.Add("closed");
            doc.PausedPrinting += (s, e) => { heard.Add("paused " + e.Reason); e.Cancel = true; };
            // Setting LOT to the same value twice raises Change only once.
            doc.Variables.FreeVariables["LOT"].Value = "B200";
            doc.Variables.FreeVariables["LOT"].Value = "B200";
            doc.PrintLabel(4);
            Assert.Equal(2, host.Spool("LPT1:").Split(new[] { "LOT=B200" }, StringSplitOptions.None).Length - 1);
            // A directory where the COM1 spool file would go makes that port unwritable, so the
            // print pauses with PortNotAvailable. The handler's Cancel then ends it with nothing
            // printed.
            Directory.CreateDirectory(host.Path_("spool/COM1_.txt"));
            doc.Printer.SwitchTo("Datamax I-4212");
            doc.PrintLabel(1);
            doc.Close(false);
            Assert.Equal(new[] { "change", "True begin sample.lab", "progress 25", "progress 50", "end Cancelled", "report 1 2",
                "True begin sample.lab", "paused PortNotAvailable", "end Cancelled", "report 0 0", "closed" }, heard);
            app.Quit();
        }

        [Fact]
        public void NothingIsRaisedWhileEventsAreDisabled()
        {
            using var host = new Host();
            var app = new Application();
            var heard = new List<string>();
            app.DocumentOpened += (s, e) => heard.Add("opened");
            app.EnableEvents = false;
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            // This handler would cancel the print, but with events off it never runs, so both
            // labels print.
            doc.ProgressPrinting += (s, e) => { heard.Add("progress"); e.Cancel = true; };
            doc.PrintLabel(2);
            Assert.Empty(heard);
            Assert.Equal(2, host.Spool("LPT1:").Split(new[] { "PRODUCT=" }, StringSplitOptions.None).Length - 1);
            app.Quit();
        }
    }
}
