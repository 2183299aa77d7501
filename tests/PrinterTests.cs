/*
 * Exercises the printer that a label document opens with, and the application's printer system,
 * whose host lists two device printers and one Windows printer. Results are read from return
 * values, from GetLastError, or from exception messages collected by Error.
 */
using System;
using System.Text;
using Fenritor.Obtadex;
using Fenritor.Obtadex.Enums;
using Xunit;

namespace Tests
{
    public class PrinterTests
    {
        [Fact]
        public void TheDocumentsPrinterSwitchesSendsAndDescribesItsFontsAndBarcodes()
        {
            using var host = new Host();
            var app = new Application();
            var printer = app.Documents.Open(host.Path_("sample.lab")).Printer;
            Assert.Equal("Zebra ZT410,LPT1:", printer.FullName);
            Assert.Equal(203, printer.XDPI);
            Assert.Equal(new[] { "Font 0", "Font A" }, printer.DeviceFontNames);
            // Send passes the string unchanged to the port, so the LPT1: spool holds exactly it.
            Assert.True(printer.Send("^XA^XZ"));
            Assert.Equal("^XA^XZ", host.Spool("LPT1:"));
            printer.PrintSpeed = 4;
            Assert.Equal((short)4, printer.PrintSpeed);
            // The device mode begins with the model name in UTF-16, hence the Encoding.Unicode
            // decode.
            Assert.StartsWith("Zebra ZT410", Encoding.Unicode.GetString(printer.GetDevMode()));
            // SetDevMode returns 0 and stores the bytes as given.
            Assert.Equal(0, printer.SetDevMode(new byte[] { 1, 2 }));
            Assert.Equal(new byte[] { 1, 2 }, printer.GetDevMode());

            var ean = printer.GetBarcodeInfos((int)BarcodeSymbology.EAN13, true);
            Assert.Equal("EAN 13", ean.SymbologyName);
            // EAN-13 weights the twelve digits 1,3,1,3 in turn: 5+27+0+3+2+9+4+3+2+9+4+15 is 83,
            // so the check digit is 10 minus 3, which is 7, and data ending in 8 is rejected.
            Assert.Equal("7", ean.GetDataCheck("590123412345", BarcodeCheckMode.OneDigit));
            Assert.Equal(BarcodeError.InvalidCheckData, ean.IsValidData("5901234123458"));
            var font = printer.GetFontInfos("Font 0", true);
            Assert.Equal(new uint[] { 10, 20, 30 }, font.HeightsAvailable);
            Assert.Equal(enumFontStyle.lppxFontStyleRegular, font.GetStylesAvailable(1, 20));

            // Switching loads the target's own figures: 600 DPI and no device fonts.
            Assert.True(printer.SwitchTo("Office Laser"));
            Assert.Equal(600, printer.XDPI);
            Assert.Empty(printer.DeviceFontNames);
            // An unknown name fails unless the create-if-missing flag is passed, and the printer
            // created on FILE: is not a device.
            Assert.False(printer.SwitchToEx("Line 3", "FILE:"));
            Assert.True(printer.SwitchToEx("Line 3", "FILE:", false, enumSwitchToExFlags.lppxCreatePrinterIfNotExist));
            Assert.False(printer.IsDevice);
            app.Quit();
        }

        [Fact]
        public void ThePrinterSystemKeepsPrintersAndPortsAndRefusesLicences()
        {
            using var host = new Host();
            var app = new Application();
            var system = app.PrinterSystem;
            Assert.Equal(new[] { "Zebra ZT410", "Zebra ZT230" }, system.Models("Zebra"));
            Assert.Equal(new[] { "Office Laser,USB001" }, system.Printers(KindOfPrinters.WindowsPrinters));
            // Add returns the new printer's name, here the model plus " (2)", and its TCP/IP port
            // then shows in GetTcpIpPorts.
            Assert.Equal("Zebra ZT410 (2)", system.Add("Zebra ZT410", "10.0.0.5:9100", true));
            Assert.Equal(new[] { "10.0.0.5:9100" }, system.GetTcpIpPorts());
            system.Rename("Zebra ZT410 (2)", "Line 2");
            system.ChangePort("Line 2", "FILE:");
            // PrinterInfos is a table of names and values; row 1 holds the port set by ChangePort.
            Assert.Equal("Port", system.PrinterInfos("Line 2")[1, 0]);
            Assert.Equal("FILE:", system.PrinterInfos("Line 2")[1, 1]);
            system.Remove("Line 2");
            // Printers lists entries as name,port; after the removal only the two device printers
            // remain.
            Assert.Equal(new[] { "Zebra ZT410,LPT1:", "Datamax I-4212,COM1:" }, system.Printers());
            system.SetTcpIpPorts(new[] { "10.0.0.6:9100" });
            Assert.Equal(new[] { "10.0.0.6:9100" }, system.GetTcpIpPorts());
            Assert.Empty(system.GetCloudPorts());

            // Each licence call reports no valid licence; the use call also gives an empty lock
            // string and leaves lppxErrorPrinterNotLicensed.
            Assert.Equal(LicenseOperationResult.LicenseResult_NoValidLicense, system.UsePrinterLicense("Zebra ZT410", out var lockLicense));
            Assert.Equal("", lockLicense);
            Assert.Equal((int)enumErrorCode.lppxErrorPrinterNotLicensed, app.GetLastError());
            Assert.Equal(LicenseOperationResult.LicenseResult_NoValidLicense, system.FreePrinterLicense("lock", true));
            Assert.Equal(LicenseOperationResult.LicenseResult_NoValidLicense, system.SetPrinterLicensePermanent("lock", true));
            app.Quit();
        }

        [Fact]
        public void NamesAreEntriesUpToTheCommaAndTheLicenceTableIsReadFromItsHeader()
        {
            using var host = new Host();
            var app = new Application();
            var system = app.PrinterSystem;
            // PrintersNames keeps each entry up to its comma, and AllPrinters adds the Windows
            // printer to the device ones.
            Assert.Equal(new[] { "Zebra ZT410", "Datamax I-4212", "Office Laser" }, system.PrintersNames(KindOfPrinters.AllPrinters));
            var licences = system.GetPrintersLicenseInformation();
            Assert.Equal((int)LicenseOperationResult.LicenseResult_NoValidLicense, licences.LicenseStatus);
            Assert.False(licences.IsOffline);
            Assert.Empty(licences.Printers);
            // Passing 0 gives status -1 rather than the no-licence code.
            Assert.Equal(-1, system.GetPrintersLicenseInformation(0).LicenseStatus);
            // An unknown name, and a port not in address:port form, do not throw; they set the
            // not-found and path errors.
            system.Remove("Nobody");
            Assert.Equal((int)enumErrorCode.lppxErrorPrinterNotFound, app.GetLastError());
            system.SetTcpIpPorts(new[] { "printer" });
            Assert.Equal((int)enumErrorCode.lppxErrorPath, app.GetLastError());
            app.Quit();
        }

        [Fact]
        public void ParametersComeBackInTheirOwnTypeAndUnknownThingsFail()
        {
            using var host = new Host();
            var app = new Application();
            var printer = app.Documents.Open(host.Path_("sample.lab")).Printer;
            // Head temperature is held as a short, so the untyped read boxes a short and
            // GetParameter<int> fails with an invalid cast.
            printer.HeadTemperature = 12;
            object value = null;
            Assert.True(printer.GetParameter("HeadTemp", ref value));
            Assert.Equal((short)12, value);
            Assert.Equal((short)12, printer.GetParameter<short>(PrinterSettings.HeadTemperature));
            Assert.Contains("cast", Error(() => printer.GetParameter<int>("HeadTemp")));
            Assert.Null(printer.GetParameter<int>("NoSuchParameter"));
            Assert.False(printer.SetParameter("NoSuchParameter", 1));

            Assert.False(printer.SwitchTo("Nobody"));
            Assert.Equal((int)enumErrorCode.lppxErrorPrinterNotFound, app.GetLastError());
            // An empty device mode is refused with -1; the lookups below throw with messages
            // naming the missing symbology, font or check mode.
            Assert.Equal(-1, printer.SetDevMode(new byte[0]));
            Assert.Contains("not available on printer", Error(() => printer.GetBarcodeInfos((int)BarcodeSymbology.Qrcode, true)));
            Assert.Contains("Font Arial is not available", Error(() => printer.GetFontInfos("Arial", true)));
            Assert.Contains("has no check mode", Error(() => printer.GetBarcodeInfos("Code 128", false).GetDataCheck("A", BarcodeCheckMode.OneDigit)));
            app.Quit();
        }

        /// <summary>
        /// Returns the message of an ArgumentException or InvalidCastException thrown by the
        /// action, or "" if nothing is thrown; other exceptions escape and fail the test.
        /// </summary>
        private static string Error(Action action)
        {
            try { action(); } catch (Exception e) when (e is ArgumentException || e is InvalidCastException) { return e.Message; }
            return "";
        }
    }
}
