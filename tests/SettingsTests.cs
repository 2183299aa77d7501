/*
 * Checks the services reached from Application: options, dialogs, the label archive, recent files,
 * product licensing, the print log and built-in document properties. Each test opens its own host
 * and quits the application at the end. Most values are checked by writing them and reading them
 * back as tuples, and failures show through return values, GetLastError or ArgumentException.
 */
using System;
using System.IO;
using System.Linq;
using Fenritor.Obtadex;
using Fenritor.Obtadex.Interfaces;
using Xunit;
using DateTime = System.DateTime;

namespace Tests
{
    public class SettingsTests
    {
        [Fact]
        public void OptionsKeepWhatIsWritten()
        {
            using var host = new Host();
            var app = new Application();
            var options = app.Options;
            options.DefaultDocumentPath = host.Folder;
            options.DefaultImagePath = "images";
            options.CreateBackup = true;
            options.MeasureSystem = enumMeasureSystem.lppxInch;
            options.Language = Language.French;
            options.EuroConversionRate = 6.55957f;
            options.SharedFileAccessTimeout = 30;
            options.UseGS1Norm = true;
            options.SettingsMode = SettingsMode.Station;
            options.PrintEvalMode = true;
            var font = app.Documents.Add("fonts").DocObjects.Texts.Add("T").GetFont(0);
            (font.Name, font.Italic) = ("Courier", true);
            // Assigning Font copies the text font: renaming through options.Font leaves the source
            // named Courier, while the Italic set before the assignment carries over.
            options.Font = font;
            options.Font.Name = "Arial";
            options.Font.Size = 10.5m;
            options.Font.Bold = true;
            var own = options.Font;
            own.Weight = 700;
            options.Font = own;
            Assert.Equal((host.Folder, "images", true, enumMeasureSystem.lppxInch, Language.French, 6.55957f, 30, true, SettingsMode.Station, true),
                (options.DefaultDocumentPath, options.DefaultImagePath, options.CreateBackup, options.MeasureSystem, options.Language, options.EuroConversionRate,
                options.SharedFileAccessTimeout, options.UseGS1Norm, options.SettingsMode, options.PrintEvalMode));
            Assert.Equal(("Arial", 10.5m, true, true, (short)700, "Courier"), (options.Font.Name, options.Font.Size, options.Font.Bold, options.Font.Italic, options.Font.Weight, font.Name));
            // The user settings path sits in the host folder as settings.user.ini, and AnimateUI
            // reads false.
            Assert.Equal(host.Path_("settings.user.ini"), options.DefaultUserSettingsPath);
            Assert.False(options.AnimateUI);
            app.Quit();
        }

        [Fact]
        public void DialogsAreFoundByTypeAndPositionAndShowAnswersOk()
        {
            using var host = new Host();
            var app = new Application();
            var print = app.Dialogs[DialogType.Print];
            print.Attributes = DialogAttributes.ShowCenterScreen;
            // Show answers OK for the print dialog and, as the count below checks, for every
            // dialog.
            Assert.Equal((DialogType.Print, DialogAttributes.ShowCenterScreen, DialogResult.OK), (print.Type, print.Attributes, print.Show()));
            // Dialogs can also be indexed by position: position 0 is the printer selection dialog,
            // an index equal to Count gives null, and DialogType.None throws.
            Assert.Equal(DialogType.PrinterSelect, app.Dialogs[0].Type);
            Assert.Equal(app.Dialogs.Count, app.Dialogs.Count(d => d.Show() == DialogResult.OK));
            Assert.Null(app.Dialogs[(int)app.Dialogs.Count]);
            Assert.Throws<ArgumentException>(() => app.Dialogs[DialogType.None]);
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            // A free variable's own dialog reports success with a zero window handle.
            Assert.True(doc.Variables.FreeVariables["LOT"].ShowDialog(IntPtr.Zero));
            app.Quit();
        }

        [Fact]
        public void LabelArchiveChecksLabelsOutAndIn()
        {
            using var host = new Host();
            var app = new Application();
            var archive = app.LabelArchive;
            // Empty credentials fail with the security error, yet Available is true before any
            // connection.
            Assert.False(archive.Connect("", "", "", 0));
            Assert.Equal((short)enumErrorCode.lppxErrorSecurity, app.GetLastError());
            Assert.True(archive.Available);
            Assert.True(archive.Connect("alice", "secret", "", 0));
            archive.HistoryMask = (int)HistoryEventType.Printing;
            archive.WorksOnlyWithLabelArchive = true;
            Assert.Equal((true, 1, (int)HistoryEventType.Printing, true), (archive.Connected, archive.Version, archive.HistoryMask, archive.WorksOnlyWithLabelArchive));
            Assert.Equal(new[] { "Food", "Shipping" }, archive.GetCategories(null, null));
            // CheckOut returns a document with the stored variable values; checking it in as a new
            // version under a new name leaves that name in the ref argument.
            var doc = archive.CheckOut("Shipping/pallet.lab", 0, false);
            Assert.Equal("P001", doc.Variables.FreeVariables["PALLET"].Value);
            doc.Variables.FreeVariables["PALLET"].Value = "P002";
            var name = "Shipping/pallet2.lab";
            Assert.True(doc.CheckIn(ref name, CheckInMode.CheckInNewVersion, DocState.Draft, "second pallet"));
            Assert.Equal("Shipping/pallet2.lab", name);
            Assert.True(doc.AddHistory(HistoryEventType.Printing, "printed"));
            // The check-in comment ends up in LabelArchive/history.txt under the host folder.
            Assert.Contains("second pallet", File.ReadAllText(host.Path_("LabelArchive/history.txt")));
            // Checking the new version out again shows the edited value P002.
            Assert.Equal("P002", archive.CheckOut("Shipping/pallet2.lab", 0, true).Variables.FreeVariables["PALLET"].Value);
            Assert.True(archive.Disconnect());
            // After Disconnect, history writes return false and CheckOut throws.
            Assert.False(doc.AddHistory(HistoryEventType.Printing, "printed"));
            Assert.Throws<ArgumentException>(() => archive.CheckOut("Shipping/pallet.lab", 0, false));
            app.Quit();
        }

        [Fact]
        public void RecentFilesKeepTheLatestFirst()
        {
            using var host = new Host();
            var app = new Application();
            var files = app.RecentFiles;
            // Trace with Maximum 2: products, then sample, then products again moves it ahead of
            // sample, so adding missing drops sample and leaves missing, products, newest first.
            files.Maximum = 2;
            files.Add(host.Path_("products.lab"));
            files.Add(host.Path_("sample.lab"), true);
            files.Add(host.Path_("products.lab"));
            files.Add(host.Path_("missing.lab"));
            Assert.Equal((2, 2), (files.Maximum, files.Count));
            Assert.Equal(new[] { "missing.lab", "products.lab" }, files.Select(f => f.Name));
            Assert.Equal(host.Folder, files[1].Path);
            // Opening the existing entry works, while the missing file throws.
            Assert.Equal("products.lab", files[1].Open().Name);
            Assert.Throws<ArgumentException>(() => files[0].Open());
            // Removing an entry shifts later entries up, and the freed position returns null.
            files.Remove(host.Path_("missing.lab"));
            Assert.Equal("products.lab", files[0].Name);
            Assert.Null(files[1]);
            app.Quit();
        }

        [Fact]
        public void ProductIsAnUnlicensedEvaluationCopy()
        {
            using var host = new Host();
            var app = new Application();
            var product = app.ProductInfos;
            // The evaluation copy reports an unknown licence type and status, empty IDs, and zero
            // days and devices.
            Assert.Equal((true, enumTypeCategories.CAT_QUANEREL, 0), (app.IsEval, app.Category, app.ProgramCode));
            Assert.Equal((enumLicenseType.KeyUnknown, enumLicenseStatus.KeyStatusUnknown, "", "", 0, 0), (product.LicenseType, product.LicenseStatus, product.LicenseID, product.GetSerialNumber, product.DaysLeft, product.MaxDevices));
            Assert.Equal((false, true), (product.IsActiveTool(1), product.HasRestriction(enumFlagsProducts._NO_ALIGN)));
            // Custom data read and write both fail and leave the no-licence error.
            Assert.False(product.CustomWriteData(1, 2, 3, 4, 5, 6));
            int d1 = 0, d2 = 0, d3 = 0, d4 = 0;
            Assert.False(product.CustomReadData(1, 2, ref d1, ref d2, ref d3, ref d4));
            Assert.Equal((short)enumErrorCode.lppxErrorNoLicense, app.GetLastError());
            app.Quit();
        }

        [Fact]
        public void PrintingWithTheLogEnabledAppendsALine()
        {
            using var host = new Host();
            var app = new Application();
            var log = app.LogFile;
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            // Enabling the log before a file name is set makes PrintLabel return the cannot-open
            // error code instead of 0.
            log.Enable = true;
            Assert.Equal((short)enumErrorCode.lppxErrorCantOpenLogFile, doc.PrintLabel(1));
            log.FileName = "prints.csv";
            log.Editor = "calc";
            // Only the year is written for the date, so the expected text builds it from
            // DateTime.Now in the same way.
            log.DateFormat = "yyyy";
            log.FileFormat = LogFileFormat.FileFormatComma;
            log.DataSourceMode = LogFileDataSourceMode.DataSourceAll;
            log.SetOption(LogFileOptions.IncludeDate, true);
            log.SetOption(LogFileOptions.IncludePrinter, true);
            log.SetOption(LogFileOptions.IncludeQuantity, true);
            Assert.Equal((true, false), (log.GetOption(LogFileOptions.IncludePrinter), log.GetOption(LogFileOptions.IncludeUser)));
            // Each print appends one comma-separated line: the year, the printer name, the
            // quantity, then the label's values Widget and A100, with lines in print order.
            Assert.Equal(0, doc.PrintLabel(3));
            Assert.Equal(0, doc.PrintLabel(2));
            Assert.Equal(($"{DateTime.Now:yyyy},Zebra ZT410,3,Widget,A100\n{DateTime.Now:yyyy},Zebra ZT410,2,Widget,A100\n", "calc"),
                (File.ReadAllText(Path.Combine(log.PathName, "prints.csv")), log.Editor));
            app.Quit();
        }

        [Fact]
        public void DocumentPropertiesAreFoundByNameAndPosition()
        {
            using var host = new Host();
            var app = new Application();
            var properties = app.Documents.Open(host.Path_("sample.lab")).BuiltInDocumentProperties;
            // Properties are found by name or position; Title is a string, Revision Number is a
            // number at 0 and Creation Date is a DateTime.
            properties["Title"].Value = "Sample";
            Assert.Equal(("Title", DocumentPropertyType.String, "Sample"), (properties[0].Name, properties[0].Type, properties[0].Value));
            Assert.Equal((DocumentPropertyType.Number, 0), (properties["Revision Number"].Type, properties["Revision Number"].Value));
            Assert.IsType<System.DateTime>(properties["Creation Date"].Value);
            // Every position below Count holds a property, Count itself gives null, and an unknown
            // name throws ArgumentException.
            Assert.Equal(properties.Count, Enumerable.Range(0, properties.Count).Count(i => properties[i] != null));
            Assert.Null(properties[(int)properties.Count]);
            Assert.Throws<ArgumentException>(() => properties["Colour"]);
            app.Quit();
        }
    }
}
