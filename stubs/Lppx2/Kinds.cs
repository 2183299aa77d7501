/*
 * Stand-in for the label application (see README): the member tables of its object kinds, by
 * dispid as host-object-model.md lists them. This file holds the application and the string
 * lists; each Kinds.*.cs file declares the kinds of one part of the object model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Lppx2
{
    public static partial class Kinds
    {
        public static void Declare()
        {
            Kind.Declare("Strings")
                .Method(1, "Count", (o, a) => (short)((List<string>)o.Data).Count)
                .Method(2, "Item", (o, a) => ((List<string>)o.Data)[Convert.ToInt32(a[0]) - 1]);

            Kind.Declare("Application")
                .Props("1 Visible b; 2 UserControl b; 6 Caption S; 7 DefaultFilePath S; 14 Width i; 15 Height i; 16 Left i; 17 Top i; 19 Locked b; 21 EnableEvents b; 37 UseUserInterface b; 56 ClientWindow i")
                .Child(3, "Documents").Child(12, "Options").Child(24, "PrinterSystem")
                .Method(18, "ActiveDocument", (o, a) => o.App.ActiveDocument)
                .Method(22, "ActivePrinterName", (o, a) => (o.App.ActiveDocument?.Get<AutomationObject>(4) is AutomationObject printer
                    ? o.App.FindPrinter(printer.Name) : o.App.FindPrinter(o.App.Get<AutomationObject>(24).Get<string>(9)))?.ToString() ?? "")
                .Method(33, "PID", (o, a) => Process.GetCurrentProcess().Id)
                .Method(23, "Quit", (o, a) => { CloseAll(o.Get<AutomationObject>(3), false); o.Raise(1); return null; })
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

        static partial void LabelObjects();
        static partial void Settings();
        static partial void Shared();
    }
}
