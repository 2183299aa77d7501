/*
 * Stand-in for the label application (see README): the printer system (a plain list of printers
 * and ports, started from the settings file, and a small catalogue of printer models), a
 * document's printer with its parameters, dev mode, fonts and barcodes. Printers of the settings'
 * "Printer" entries are driven by the application itself (device fonts and barcodes, 203 dpi);
 * "WindowsPrinter" entries go through the system (600 dpi). Printer licences are always refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Fenritor.Obtadex;
using Fenritor.Obtadex.Enums;
using Symbology = (Fenritor.Obtadex.BarcodeSymbology Id, string Name, Fenritor.Obtadex.BarcodeCategory Category, Fenritor.Obtadex.BarcodeChecksAvailable Checks,
    Fenritor.Obtadex.BarcodeHumansAvailable Humans, bool Ratio, bool Device, string Chars, int Length, string[] SubTypes);

namespace Lppx2
{
    public static partial class Kinds
    {
        private static readonly string[] Models = { "Zebra ZT410", "Zebra ZT230", "Datamax I-4212", "Datamax E-4205" };
        private static readonly string[] WindowsFonts = { "Arial", "Courier New" };
        private static readonly Dictionary<string, uint[]> DeviceFonts = new Dictionary<string, uint[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["Font 0"] = new uint[] { 10, 20, 30 }, ["Font A"] = new uint[] { 9, 18, 27 },
        };

        /// <summary>The symbologies: checks and humans available, ratio use, a device barcode, valid characters, data length before the check (0: free).</summary>
        private static readonly Symbology[] Symbologies =
        {
            (BarcodeSymbology.Code39, "Code 39", BarcodeCategory.Linear, BarcodeChecksAvailable.None | BarcodeChecksAvailable.OneDigit, (BarcodeHumansAvailable)15, true, true, @"[0-9A-Z .$/+%-]", 0, new string[0]),
            (BarcodeSymbology.Code128, "Code 128", BarcodeCategory.Linear, BarcodeChecksAvailable.None, (BarcodeHumansAvailable)15, false, true, @"[\x20-\x7E]", 0, new[] { "A", "B", "C" }),
            (BarcodeSymbology.EAN13, "EAN 13", BarcodeCategory.EanUpc, BarcodeChecksAvailable.OneDigit, BarcodeHumansAvailable.None | BarcodeHumansAvailable.Below, false, true, @"\d", 12, new[] { "EAN 13 + 2", "EAN 13 + 5" }),
            (BarcodeSymbology.Datamatrix, "Data Matrix", BarcodeCategory.Code2D, BarcodeChecksAvailable.None, BarcodeHumansAvailable.None, false, false, @"[\s\S]", 0, new string[0]),
            (BarcodeSymbology.Qrcode, "QR Code", BarcodeCategory.Code2D, BarcodeChecksAvailable.None, BarcodeHumansAvailable.None, false, false, @"[\s\S]", 0, new string[0]),
        };

        private static void Printing()
        {
            Kind.Declare("PrinterSystem").Props("9 DefaultPrinter S")
                .Method(1, "Families", (o, a) => o.Strings(Models.Select(Family).Distinct()))
                .Method(2, "Models", (o, a) => o.Strings(Models.Where(m => string.IsNullOrEmpty(a[0] as string) || Family(m) == (string)a[0])))
                .Method(3, "Printers", (o, a) => o.Strings(o.App.Printers
                    .Where(p => (KindOfPrinters)Convert.ToInt32(a[0]) == KindOfPrinters.AllPrinters || p.Windows == ((KindOfPrinters)Convert.ToInt32(a[0]) == KindOfPrinters.WindowsPrinters))
                    .Select(p => p.ToString())))
                .Method(4, "Ports", (o, a) => o.Strings(o.App.Ports))
                .Method(5, "Add", (o, a) => AddPrinter(o.App, (string)a[0], (string)a[1]).Name)
                .Method(6, "Remove", (o, a) => Installed(o.App, (string)a[0], p => o.App.Printers.Remove(p)))
                .Method(7, "Rename", (o, a) => o.App.FindPrinter((string)a[1]) != null
                    ? o.App.Fail((int)enumErrorCode.lppxErrorFileAlreadyExist, "Printer " + a[1] + " already exists")
                    : Installed(o.App, (string)a[0], p => p.Name = (string)a[1]))
                .Method(8, "ChangePort", (o, a) => ChangePort(o.App, (string)a[0], (string)a[1]))
                .Method(10, "PrinterInfos", (o, a) => Installed(o.App, (string)a[0], p => new[,]
                    { { "Name", p.Name }, { "Port", p.Port }, { "Model", Model(p) }, { "Driver", Driver(p) }, { "Kind", p.Windows ? "Windows" : "Internal" } }) as string[,])
                .Method(11, "GetTcpIpPorts", (o, a) => o.Strings(o.App.Ports.Where(IsTcpIp)))
                .Method(12, "SetTcpIpPorts", (o, a) => SetTcpIpPorts(o.App, ((object[])a[0]).Select(Convert.ToString).ToList()))
                .Method(23, "GetCloudPorts", (o, a) => o.Strings(new string[0]))
                .Method(17, "LicensedPrinters", (o, a) =>
                {
                    if (Convert.ToInt32(a[1]) <= 0)
                        return RefuseLicence(o.App, LicenseOperationResult.LicenseResult_Failure);
                    var table = new object[6, 4];
                    table[0, 0] = (int)LicenseOperationResult.LicenseResult_NoValidLicense;
                    table[5, 0] = false;
                    a[0] = table;
                    return (short)0;
                })
                .Method(18, "UseLicensePrinter", (o, a) => RefuseLicence(o.App, LicenseOperationResult.LicenseResult_NoValidLicense))
                .Method(19, "FreeLicensePrinter", (o, a) => RefuseLicence(o.App, LicenseOperationResult.LicenseResult_NoValidLicense))
                .Method(22, "SetPrinterLicensePermanent", (o, a) => RefuseLicence(o.App, LicenseOperationResult.LicenseResult_NoValidLicense));

            Kind.Declare("Printer").Named(1).Props("1 Name S; 33 Tray S")
                .Method(2, "XDPI", (o, a) => Installed(o)?.Windows == false ? 203 : 600)
                .Method(3, "YDPI", (o, a) => Installed(o)?.Windows == false ? 203 : 600)
                .Method(4, "FullName", (o, a) => Installed(o)?.ToString() ?? "")
                .Method(15, "DriverName", (o, a) => Installed(o) is Application.Printer p ? Driver(p) : "")
                .Method(16, "ModelName", (o, a) => Installed(o) is Application.Printer p ? Model(p) : "")
                .Method(25, "MarginLeft", (o, a) => Installed(o)?.Windows == false ? 0f : 12f)
                .Method(26, "MarginTop", (o, a) => Installed(o)?.Windows == false ? 0f : 12f)
                .Method(30, "InitialPrinterName", (o, a) => o.App.Printers.FirstOrDefault(p => p.Windows)?.Name ?? "")
                .Method(7, "WindowsFontNames", (o, a) => o.Strings(WindowsFonts))
                .Method(8, "DeviceFontNames", (o, a) => o.Strings(Installed(o)?.Windows == false ? DeviceFonts.Keys : Enumerable.Empty<string>()))
                .Method(9, "WindowsCodeNames", (o, a) => o.Strings(Symbologies.Select(s => s.Name)))
                .Method(10, "DeviceCodeNames", (o, a) => o.Strings(Symbologies.Where(s => s.Device && Installed(o)?.Windows == false).Select(s => s.Name)))
                .Method(12, "SetParameter", (o, a) => Parameter(o, a[0], (p, id) => p.Write(id, a[1])))
                .Method(13, "SwitchTo", (o, a) => SwitchTo(o, (string)a[0], (string)a[1], false))
                .Method(14, "Send", (o, a) => Installed(o) is Application.Printer p
                    ? Spool(o.App, p.Port, (string)a[0])
                    : o.App.Fail((int)enumErrorCode.lppxErrorPrinterNotFound, "Printer " + o.Name + " is not installed"))
                .Method(17, "IsDevice", (o, a) => Installed(o) is Application.Printer p && p.Port != "FILE:" && !IsTcpIp(p.Port))
                .Method(18, "GetDevMode", (o, a) =>
                {
                    // The dev mode is kept at its own dispid; it starts with the printer's name as a DEVMODE does.
                    var mode = o.Values.TryGetValue(18, out var kept) ? (byte[])kept : Encoding.Unicode.GetBytes(o.Name.PadRight(32, '\0').Substring(0, 32));
                    if (a[0] is byte[])
                        a[0] = mode;
                    return mode.Length;
                })
                .Method(19, "SetDevMode", (o, a) => SetDevMode(o, a[0]))
                .Method(31, "SetDevModeA", (o, a) => SetDevMode(o, a[0]))
                .Method(50, "SaveDevMode", (o, a) => null)
                .Method(20, "SwitchToEx", (o, a) => SwitchTo(o, (string)a[0], (string)a[1], Convert.ToInt32(a[3]) == (int)enumSwitchToExFlags.lppxCreatePrinterIfNotExist))
                .Method(21, "GetParameter", (o, a) => Parameter(o, a[0], (p, id) => a[1] = p.Read(id)))
                .Method(22, "GetBarcodeInfos", (o, a) => BarcodeInfos(o, a[0], Convert.ToBoolean(a[1])))
                .Method(27, "GetFontInfos", (o, a) => FontInfos(o, (string)a[0], Convert.ToBoolean(a[1])))
                .Method(28, "GetDriverCaps", (o, a) => 0)
                .Method(32, "GetTrayNames", (o, a) => Installed(o)?.Windows == false ? new[] { "Roll" } : new[] { "Automatic", "Tray 1", "Manual feed" });

            // A printer's parameters by name or by PrinterSettings value, each of its own type.
            Kind.Declare("PrinterParameters").Props("1 VAR_FIELDS_ONLY b; 2 DIRECT_THERMAL b; 3 RIBBON_SAVER b; 4 PEEL_OFF b; 5 TEAR_OFF b; 6 ROT180 b; 7 MIRROR b; "
                + "8 CHECK_PRINTER b; 9 OVERLAY_INVERTED b; 10 SUPPRESS_BACKFEED b; 11 CUTTER b; 12 CUT_FINAL_PIECE b; 13 PrintSpeed s; 14 HeadTemp s; 15 PaperFeedMode s; "
                + "16 BackFeedPos i; 17 VerticalPos i; 18 HorizontalPos i; 19 FeedAfterPrint i; 20 FeedBeforePrint i; 21 CutPos i; 22 InterCut i; 23 CountryCode s; 24 UseUnicode b");

            Kind.Declare("BarcodeInfos").Props("1 SymbologyID i; 2 SymbologyName S; 3 Category i; 4 ChecksAvailable i; 5 HumansAvailable i; 6 UseRatio i; 8 HasCompositeData i")
                .Method(7, "SymbologySubTypes", (o, a) => o.Strings(SymbologyOf(o).SubTypes))
                .Method(257, "IsValidData", (o, a) => (int)BarcodeDataError(SymbologyOf(o), (string)a[0]))
                .Method(258, "GetDataCheck", (o, a) => DataCheck(SymbologyOf(o), (string)a[0], (BarcodeCheckMode)Convert.ToInt32(a[1])))
                // Ratios 2:1, 2.5:1 and 3:1 (bits 1, 2, 4) that a narrow bar of this many dots allows.
                .Method(259, "GetRatiosAvailable", (o, a) => !SymbologyOf(o).Ratio || Convert.ToInt32(a[0]) <= 0 ? 0 : Convert.ToInt32(a[0]) % 2 == 0 ? 7 : 5)
                .Method(260, "SetProperty", (o, a) => null);

            Kind.Declare("FontInfos").Props("1 FontName S; 2 HeightsAvailable o")
                // Device fonts print regular only; system fonts have every style (enumFontStyle bits).
                .Method(3, "GetStylesAvailable", (o, a) => Convert.ToInt32(a[0]) < 1 || !o.Get<uint[]>(2).Contains((uint)Math.Max(0, Convert.ToInt32(a[1]))) ? 0 : (bool)o.Data ? 1 : 31);

            Format();
        }

        private static string Family(string model) { return model.Split(' ')[0]; }

        private static string Model(Application.Printer printer) { return Regex.Replace(printer.Name, @" \(\d+\)$", ""); }

        private static string Driver(Application.Printer printer) { return printer.Windows ? printer.Name : Family(Model(printer)); }

        private static bool IsTcpIp(string port) { return Regex.IsMatch(port, @"^\d{1,3}(\.\d{1,3}){3}:\d{1,5}$"); }

        private static Application.Printer Installed(AutomationObject printer) { return printer.App.FindPrinter(printer.Name); }

        /// <summary>Does something with an installed printer; an unknown one fails (the answer is then false).</summary>
        private static object Installed(Application app, string name, Func<Application.Printer, object> action)
        {
            var printer = app.FindPrinter(name);
            return printer == null ? app.Fail((int)enumErrorCode.lppxErrorPrinterNotFound, "Printer " + name + " is not installed") : action(printer);
        }

        private static short RefuseLicence(Application app, LicenseOperationResult result)
        {
            app.Fail((int)enumErrorCode.lppxErrorPrinterNotLicensed, "No printer licence is available");
            return (short)result;
        }

        private static object SetTcpIpPorts(Application app, List<string> ports)
        {
            if (ports.FirstOrDefault(p => !IsTcpIp(p)) is string wrong)
                return app.Fail((int)enumErrorCode.lppxErrorPath, wrong + " is not a TCP/IP port (address:port)");
            app.Ports.RemoveAll(IsTcpIp);
            app.Ports.AddRange(ports);
            return null;
        }

        /// <summary>A printer on a port; a new port joins the list, and a taken name gets a number.</summary>
        private static Application.Printer AddPrinter(Application app, string name, string port)
        {
            var unique = name;
            for (int i = 2; app.FindPrinter(unique) != null; i++)
                unique = $"{name} ({i})";
            var printer = new Application.Printer { Name = unique, Port = port };
            app.Printers.Add(printer);
            if (!app.Ports.Contains(port))
                app.Ports.Add(port);
            return printer;
        }

        private static object ChangePort(Application app, string name, string port)
        {
            var printer = app.FindPrinter(name);
            if (printer == null)
                return app.Fail((int)enumErrorCode.lppxErrorPrinterNotFound, "Printer " + name + " is not installed");
            if (!app.Ports.Contains(port))
                app.Ports.Add(port);
            printer.Port = port;
            return null;
        }

        private static bool SwitchTo(AutomationObject printer, string name, string port, bool create)
        {
            var found = printer.App.FindPrinter(name);
            if (found == null && create)
                found = AddPrinter(printer.App, name.Split(',')[0].Trim(), string.IsNullOrEmpty(port) ? "FILE:" : port);
            if (found == null)
                return printer.App.Fail((int)enumErrorCode.lppxErrorPrinterNotFound, "Printer " + name + " is not installed");
            if (!string.IsNullOrEmpty(port) && !printer.App.Ports.Contains(port))
                return printer.App.Fail((int)enumErrorCode.lppxErrorPrinterNotFound, "Port " + port + " does not exist");
            if (!string.IsNullOrEmpty(port))
                found.Port = port;
            printer.Name = found.Name;
            return true;
        }

        /// <summary>Appends raw data to the spool file of a port.</summary>
        private static bool Spool(Application app, string port, string data)
        {
            File.AppendAllText(Path.Combine(app.Folder("Spool"), string.Concat(port.Select(c => char.IsLetterOrDigit(c) || c == '.' ? c : '_')) + ".txt"), data);
            return true;
        }

        private static int SetDevMode(AutomationObject printer, object mode)
        {
            if (!(mode is byte[] bytes) || bytes.Length == 0)
                return -1;
            printer.Values[18] = bytes;
            return 0;
        }

        /// <summary>Reads or writes a parameter of the printer; an unknown one answers false.</summary>
        private static bool Parameter(AutomationObject printer, object key, Action<AutomationObject, int> action)
        {
            var parameters = (AutomationObject)(printer.Data ?? (printer.Data = new AutomationObject("PrinterParameters", printer)));
            var member = key is string name ? parameters.Kind.Find(name) : parameters.Kind.Members.TryGetValue(Convert.ToInt32(key), out var m) ? m : null;
            if (member == null)
                return false;
            action(parameters, member.Id);
            return true;
        }

        private static AutomationObject BarcodeInfos(AutomationObject printer, object id, bool device)
        {
            var symbology = Symbologies.FirstOrDefault(s => id is string name ? string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase) : (int)s.Id == Convert.ToInt32(id));
            if (symbology.Name == null || device && !(symbology.Device && Installed(printer)?.Windows == false))
                throw new HostException((int)enumErrorCode.lppxErrorBarcodeEnum, $"Barcode {id} is not available{(device ? " on printer " + printer.Name : "")}");
            var infos = new AutomationObject("BarcodeInfos", printer) { Data = symbology };
            infos.Write(1, (int)symbology.Id);
            infos.Write(2, symbology.Name);
            infos.Write(3, (int)symbology.Category);
            infos.Write(4, (int)symbology.Checks);
            infos.Write(5, (int)symbology.Humans);
            infos.Write(6, symbology.Ratio ? 1 : 0);
            return infos;
        }

        private static Symbology SymbologyOf(AutomationObject infos)
        {
            return (Symbology)infos.Data;
        }

        /// <summary>0 for valid data, else why not: a bad character, a wrong length, or a wrong check digit given with the data.</summary>
        private static BarcodeError BarcodeDataError(Symbology symbology, string data)
        {
            if (string.IsNullOrEmpty(data) || symbology.Length > 0 && data.Length < symbology.Length)
                return BarcodeError.TooShortData;
            if (!Regex.IsMatch(data, "^" + symbology.Chars + "+$"))
                return BarcodeError.BadData;
            if (symbology.Length > 0 && data.Length > symbology.Length + 1)
                return BarcodeError.TooLongData;
            if (symbology.Length > 0 && data.Length == symbology.Length + 1 && CheckCharacter(symbology.Id, data.Substring(0, symbology.Length)) != data.Substring(symbology.Length))
                return BarcodeError.InvalidCheckData;
            return 0;
        }

        private static string DataCheck(Symbology symbology, string data, BarcodeCheckMode mode)
        {
            if (mode != BarcodeCheckMode.None && !(mode == BarcodeCheckMode.OneDigit && symbology.Checks.HasFlag(BarcodeChecksAvailable.OneDigit)))
                throw new HostException((int)enumErrorCode.lppxErrorHRChecDigitEnum, symbology.Name + " has no check mode " + mode);
            return mode == BarcodeCheckMode.None || BarcodeDataError(symbology, data) != 0 ? "" : CheckCharacter(symbology.Id, symbology.Length > 0 ? data.Substring(0, symbology.Length) : data);
        }

        /// <summary>The check character: modulo 43 for Code 39, the GS1 modulo 10 digit otherwise.</summary>
        private static string CheckCharacter(BarcodeSymbology id, string data)
        {
            const string code39 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
            if (id == BarcodeSymbology.Code39)
                return code39[data.Sum(c => code39.IndexOf(c)) % 43].ToString();
            int sum = data.Reverse().Select((c, i) => (c - '0') * (i % 2 == 0 ? 3 : 1)).Sum();
            return ((10 - sum % 10) % 10).ToString();
        }

        private static AutomationObject FontInfos(AutomationObject printer, string name, bool device)
        {
            var heights = device
                ? Installed(printer)?.Windows == false && DeviceFonts.TryGetValue(name ?? "", out var sizes) ? sizes : null
                : WindowsFonts.Contains(name, StringComparer.OrdinalIgnoreCase) ? new uint[] { 6, 8, 10, 12, 14, 18, 24, 36, 48, 72 } : null;
            if (heights == null)
                throw new HostException((int)enumErrorCode.lppxErrorFontObject, $"Font {name} is not available{(device ? " on printer " + printer.Name : "")}");
            var infos = new AutomationObject("FontInfos", printer) { Data = device };
            infos.Write(1, name);
            infos.Write(2, heights);
            return infos;
        }
    }
}
