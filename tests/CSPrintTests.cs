/*
 * Runs the CSPrint command-line program as a user would start it, by invoking its non-public
 * static Main with switch arguments and capturing what it writes to the console. Results are then
 * read from the per-port spool files of the test's Host, from the appSettings.json that CSPrint
 * writes, and from its console messages. Each test gets its own Host and starts with no
 * appSettings.json, so the first Run in a test writes the default settings. Labels are passed as
 * /L= with a path inside the host folder.
 */
using System;
using System.IO;
using System.Reflection;
using CSPrint;
using Xunit;

namespace Tests
{
    /// <summary>CSPrint's jobs, run through Program.Main as a user starts it, against the stand-in.</summary>
    public class CSPrintTests : IDisposable
    {
        private static readonly string Settings = Path.Combine(AppContext.BaseDirectory, "appSettings.json");
        private readonly Host _host = new Host();

        public CSPrintTests()
        {
            // Deleting the settings file first means every test starts from the defaults CSPrint
            // writes when none exists.
            File.Delete(Settings);
        }

        public void Dispose()
        {
            _host.Dispose();
        }

        private string Label(string name) => "/L=" + _host.Path_(name);

        /// <summary>
        /// Main is reached by reflection because it is not public. Console.Out is swapped for a
        /// StringWriter and restored in finally, so a run that throws still gives the console back.
        /// </summary>
        private static string Run(params string[] args)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void FirstRunWritesTheSettingsThatLaterRunsRead()
        {
            // A run that fails on a missing label still writes the settings file. Editing that
            // file to raise the level to Information and record process 4242 makes the next /G run
            // report that earlier instance.
            Run(Label("missing.lab"));
            Assert.Contains("\"LastUsedObtadex\": 0", File.ReadAllText(Settings));
            File.WriteAllText(Settings, File.ReadAllText(Settings).Replace("\"Warning\"", "\"Information\"").Replace("\"LastUsedObtadex\": 0", "\"LastUsedObtadex\": 4242"));
            Assert.Contains("previous running QUANEREL instance at 4242", Run(Label("sample.lab"), "/G"));
        }

        [Fact]
        public void PrintsTheQuantityCopiesAndStartNumber()
        {
            Run(Label("sample.lab"), "/C=2", "/D=3", "/R=5");
            // /C, /D and /R map to quantity, copies and start in the PrintLabel line written to
            // LPT1:.
            Assert.Contains("PrintLabel quantity=2 copies=3 intercut=1 pagecopies=1 start=5", _host.Spool("LPT1:"));
        }

        [Fact]
        public void RefusesParametersItCannotUse()
        {
            Assert.Contains("Label path does not exist", Run(Label("missing.lab")));
            Assert.Contains("Invalid label quantity 'x'", Run(Label("sample.lab"), "/C=x"));
            Assert.Contains("Invalid \"StartOn\" value x", Run(Label("sample.lab"), "/R=x"));
            Assert.Contains("Invalid record skip value -1", Run(Label("sample.lab"), "/S=-1"));
            Assert.Contains("Invalid pages 'x'", Run(Label("sample.lab"), "/P=x"));
            Assert.Contains("Alternate datafile", Run(Label("products.lab"), "/FILE=" + _host.Path_("missing.csv")));
            // None of the refused runs reaches printing, so the LPT1: spool stays empty.
            Assert.Equal("", _host.Spool("LPT1:"));
        }

        [Fact]
        public void SetsTheVariablesBeforePrinting()
        {
            // /V takes NAME=VALUE pairs split on ';'. Only the first '=' separates the name from
            // the value, so LOT gets B7=1.
            Run(Label("sample.lab"), "/V=PRODUCT=Gear;LOT=B7=1");
            Assert.Contains("PRODUCT=Gear\n  LOT=B7=1", _host.Spool("LPT1:"));
        }

        [Fact]
        public void PagesBecomeCopiesOfEveryLabelOnThePage()
        {
            // /P=2 is turned into copies=12; two pages giving twelve copies means six labels on
            // each page of sample.lab.
            Run(Label("sample.lab"), "/P=2");
            Assert.Contains("copies=12", _host.Spool("LPT1:"));
        }

        [Fact]
        public void SwitchesToAPrinterOrAddsOneOnAPort()
        {
            // /X with a bare name switches to an installed printer and prints on its port. With
            // name,address it adds that driver on the address with port 9100. An address that
            // cannot be used, or an unknown name, is reported instead.
            Run(Label("sample.lab"), "/X=Datamax I-4212");
            Assert.Contains("printer=Datamax I-4212 port=COM1:", _host.Spool("COM1:"));
            Run(Label("sample.lab"), "/X=Label Driver,10.1.2.3");
            Assert.Contains("printer=Label Driver port=10.1.2.3:9100", _host.Spool("10.1.2.3:9100"));
            Assert.Contains("Unable to switch to printer Label Driver,nowhere", Run(Label("sample.lab"), "/X=Label Driver,nowhere"));
            Assert.Contains("Unable to switch to printer Nope", Run(Label("sample.lab"), "/X=Nope"));
        }

        [Fact]
        public void RedirectsThePrinterToAnotherPort()
        {
            // /O moves the current printer to another port. A bare IPv4 address gets :9100
            // appended, while an incomplete address cannot be assigned.
            Run(Label("sample.lab"), "/O=COM1:");
            Assert.Contains("printer=Zebra ZT410 port=COM1:", _host.Spool("COM1:"));
            Run(Label("sample.lab"), "/O=192.168.0.9");
            Assert.Contains("port=192.168.0.9:9100", _host.Spool("192.168.0.9:9100"));
            Assert.Contains("Unable to assign port", Run(Label("sample.lab"), "/O=192.168.0"));
        }

        [Fact]
        public void ReplacesTheDataFileSkipsRecordsAndPrintsEachRecord()
        {
            // The data link's bytes are kept so the test can check that /FILE changes the data
            // file only for the run and leaves the .udl file untouched.
            var link = _host.Path_("OLEDBCnx/Products.udl");
            var original = File.ReadAllBytes(link);
            // /S=1 skips the first record of products2.csv, so SKU 2001 never prints.
            Run(Label("products.lab"), "/FILE=" + _host.Path_("products2.csv"), "/S=1");
            Assert.DoesNotContain("SKU=2001", _host.Spool("LPT1:"));
            Assert.Contains("start=1 document", _host.Spool("LPT1:"));
            Assert.Contains("SKU=2002\n  DESCRIPTION=Large gadget", _host.Spool("LPT1:"));
            Assert.Equal(original, File.ReadAllBytes(link));
            // A second run without /FILE reads the label's own data again and prints SKU 1003 with
            // start=3.
            Run(Label("products.lab"));
            Assert.Contains("start=3 document", _host.Spool("LPT1:"));
            Assert.Contains("SKU=1003", _host.Spool("LPT1:"));
        }

        [Fact]
        public void ALockFileMustExistAndGoesAfterAGoodPrint()
        {
            var lockFile = _host.Path_("print.lock");
            // /FL names a lock file that must already exist; while it is missing nothing is
            // printed. /F with an existing file prints and then deletes the file.
            Assert.Contains("can't be found", Run(Label("sample.lab"), "/FL=" + lockFile));
            Assert.Equal("", _host.Spool("LPT1:"));
            File.WriteAllText(lockFile, "");
            Run(Label("sample.lab"), "/F=" + lockFile);
            Assert.False(File.Exists(lockFile));
            Assert.Contains("PrintLabel", _host.Spool("LPT1:"));
        }

        [Fact]
        public void KeepsTheApplicationOnlyWhenAsked()
        {
            // /Y leaves LastUsedObtadex at 0, while /W stores this process id as the instance kept
            // running.
            Run(Label("sample.lab"), "/Y");
            Assert.Contains("\"LastUsedObtadex\": 0", File.ReadAllText(Settings));
            Run(Label("sample.lab"), "/W");
            Assert.Contains("\"LastUsedObtadex\": " + System.Diagnostics.Process.GetCurrentProcess().Id, File.ReadAllText(Settings));
        }

        [Fact]
        public void LogsToTheFileTheSettingsName()
        {
            Run(Label("missing.lab"));
            var log = _host.Path_("logs/CSPrint.txt");
            // The log path in the settings is pointed into the host folder. Serilog's
            // CloseAndFlush makes the sink write out before the file is read.
            File.WriteAllText(Settings, File.ReadAllText(Settings).Replace("C:/ProgramData/Dravenex/Logs/CSPrint/CSPrintLog.txt", log));
            Run(Label("sample.lab"), "/X=Nope", "/G");
            Serilog.Log.CloseAndFlush();
            Assert.Contains("Unable to switch to printer Nope", File.ReadAllText(log));
        }
    }
}
