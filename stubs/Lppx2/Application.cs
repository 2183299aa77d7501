/*
 * Stand-in for the label application's automation server ("Lppx2.Application"), a host program
 * that is not on these machines (see README). It renders nothing and drives no device: it keeps
 * what callers write, loads and saves label documents in a small text format of its own, and
 * "prints" by appending what would be printed to a text file named after the printer's port in
 * its spool folder. Its settings file (Lppx2/settings.ini beside this assembly, or the file named
 * by the LPPX2_SETTINGS environment variable) names the spool and data-link (OLEDBCnx) folders and
 * the printers and ports it starts with; beside it, it writes the user settings file that
 * Options.DefaultUserSettingsPath names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lppx2
{
    [ComVisible(true)]
    [ProgId("Lppx2.Application")]
    [Guid("5A7C3E10-4B2D-4E8F-9C61-2D0E6B8A9F41")]
    public class Application : AutomationObject
    {
        public const int DispDefaultFilePath = 7, DispEnableEvents = 21, DispGetLastError = 28, DispErrorMessage = 29;

        public short LastError;
        public string LastMessage = "";
        public readonly string SettingsPath;
        public readonly ILookup<string, string> Settings;
        public readonly List<Printer> Printers;
        public readonly List<string> Ports;
        public AutomationObject ActiveDocument;

        public sealed class Printer
        {
            public string Name, Port;
            public bool Windows;

            public override string ToString() { return Name + "," + Port; }
        }

        public Application() : base("Application", null)
        {
            SettingsPath = Environment.GetEnvironmentVariable("LPPX2_SETTINGS")
                ?? Path.Combine(Path.GetDirectoryName(typeof(Application).Assembly.Location), "Lppx2", "settings.ini");
            Settings = File.ReadAllLines(SettingsPath)
                .Where(line => line.Contains("=") && !line.StartsWith(";"))
                .ToLookup(line => line.Substring(0, line.IndexOf('=')).Trim(), line => line.Substring(line.IndexOf('=') + 1).Trim());
            Printers = Settings["Printer"].Select(p => NewPrinter(p, false))
                .Concat(Settings["WindowsPrinter"].Select(p => NewPrinter(p, true))).ToList();
            Ports = Settings["Port"].Union(Printers.Select(p => p.Port)).ToList();
            Values[DispEnableEvents] = true;
            Values[DispDefaultFilePath] = Home;
            // The user settings file callers read names the folders in full, as the application writes it.
            var userSettings = Path.ChangeExtension(SettingsPath, ".user.ini");
            File.WriteAllLines(userSettings, new[] { "OLEDBCnx=" + Folder("OLEDBCnx"), "Spool=" + Folder("Spool") });
            Get<AutomationObject>(12).Write(17, userSettings);
            Get<AutomationObject>(24).Write(9, Settings["DefaultPrinter"].FirstOrDefault() ?? Printers.FirstOrDefault()?.Name ?? "");
        }

        private static Printer NewPrinter(string entry, bool windows)
        {
            var parts = entry.Split(',');
            return new Printer { Name = parts[0].Trim(), Port = parts.Length > 1 ? parts[1].Trim() : "", Windows = windows };
        }

        /// <summary>The settings file's folder, which the folders and files it names are relative to.</summary>
        public string Home => Path.GetDirectoryName(Path.GetFullPath(SettingsPath));

        /// <summary>A folder named in the settings file, relative to that file.</summary>
        public string Folder(string setting)
        {
            var folder = Path.Combine(Home, Settings[setting].FirstOrDefault() ?? setting);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public Printer FindPrinter(string name)
        {
            var printerName = (name ?? "").Split(',')[0].Trim();
            return Printers.FirstOrDefault(p => string.Equals(p.Name, printerName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>GetLastError and ErrorMessage read the last failure; every other method call clears it.</summary>
        public bool KeepsLastError(AutomationObject target, int dispId)
        {
            return target == this && (dispId == DispGetLastError || dispId == DispErrorMessage);
        }

        public bool Fail(int code, string message)
        {
            LastError = (short)code;
            LastMessage = message;
            return false;
        }
    }
}
