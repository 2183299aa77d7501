/*
 * Stand-in for the label application (see README): the member tables of its object kinds, by
 * dispid as host-object-model.md lists them. This file holds the application and the string
 * lists; each Kinds.*.cs file declares the kinds of one part of the object model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Fenritor.Obtadex;

namespace Lppx2
{
    public static partial class Kinds
    {
        public static void Declare()
        {
            Kind.Declare("Strings")
                .Method(1, "Count", (o, a) => (short)((List<string>)o.Data).Count)
                .Method(2, "Item", (o, a) => ((List<string>)o.Data)[Convert.ToInt32(a[0]) - 1]);

            // In this stub, FullName, Name, Path and Version describe the assembly that holds the
            // stub rather than the label application's own program, and PID gives the current
            // process. ShowHelp and PreloadUI only write a trace line instead of showing help or
            // loading the user interface.
            Kind.Declare("Application")
                .Props("1 Visible b; 2 UserControl b; 6 Caption S; 14 Width i; 15 Height i; 16 Left i; 17 Top i; 19 Locked b; 21 EnableEvents b; 31 MainWndHandle i; "
                    + "37 UseUserInterface b; 55 SerializationVersion i; 56 ClientWindow i; 7 DefaultFilePath S")
                .Child(3, "Documents").Child(12, "Options").Child(24, "PrinterSystem")
                .Method(8, "FullName", (o, a) => typeof(Application).Assembly.Location)
                .Method(9, "Name", (o, a) => typeof(Application).Assembly.GetName().Name)
                .Method(10, "Path", (o, a) => Path.GetDirectoryName(typeof(Application).Assembly.Location))
                .Method(13, "Version", (o, a) => typeof(Application).Assembly.GetName().Version.ToString())
                .Method(25, "Resize", (o, a) => { o.Write(14, a[0]); o.Write(15, a[1]); return null; })
                .Method(26, "Move", (o, a) => { o.Write(16, a[0]); o.Write(17, a[1]); return null; })
                .Method(27, "ShowHelp", (o, a) => { Trace.WriteLine($"Lppx2: help {a[0]} #{a[1]} shown"); return null; })
                .Method(68, "PreloadUI", (o, a) => { Trace.WriteLine("Lppx2: user interface preloaded"); return null; })
                // The lock's key is the application's Data; only the same key unlocks it.
                .Method(39, "Lock", (o, a) => o.Get<bool>(19) && !Equals(o.Data, a[0]) ? o.App.Fail((int)enumErrorCode.lppxErrorSecurity, "The application is locked with another key")
                    : SetLocked(o, true, a[0]))
                .Method(40, "Unlock", (o, a) => o.Get<bool>(19) && !Equals(o.Data, a[0]) ? o.App.Fail((int)enumErrorCode.lppxErrorSecurity, "Wrong key: the application stays locked")
                    : SetLocked(o, false, null))
                .Method(52, "DocumentStatus", (o, a) => o.Get<AutomationObject>(3).Items.Any(d => string.Equals(d.Name, (string)a[0], StringComparison.OrdinalIgnoreCase)) ? 1 : 0)
                .Method(18, "ActiveDocument", (o, a) => o.App.ActiveDocument)
                .Method(22, "ActivePrinterName", (o, a) => (o.App.ActiveDocument?.Get<AutomationObject>(4) is AutomationObject printer
                    ? o.App.FindPrinter(printer.Name) : o.App.FindPrinter(o.App.Get<AutomationObject>(24).Get<string>(9)))?.ToString() ?? "")
                .Method(33, "PID", (o, a) => Process.GetCurrentProcess().Id)
                .Method(23, "Quit", (o, a) => { CloseAll(o.Get<AutomationObject>(3), false); o.Raise(2); o.Raise(1); return null; })
                .Method(28, "GetLastError", (o, a) => o.App.LastError)
                .Method(29, "ErrorMessage", (o, a) => Convert.ToInt32(a[0]) == o.App.LastError && o.App.LastError != 0
                    ? o.App.LastMessage : Enum.GetName(typeof(Fenritor.Obtadex.enumErrorCode), Convert.ToInt32(a[0])) ?? "Unknown error " + a[0]);

            Kind.Declare("Options").Props("17 UserSettings S");

            Documents();
            Variables();
            Printing();
            Database();
            LabelObjects();
            Settings();
            Shared();
        }

        private static bool SetLocked(AutomationObject app, bool locked, object key)
        {
            app.Data = key;
            app.Write(19, locked);
            return true;
        }

        static partial void LabelObjects();
        static partial void Settings();
        static partial void Shared();
    }
}
