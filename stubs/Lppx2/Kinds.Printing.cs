/*
 * Stand-in for the label application (see README): the printer system (a plain list of printers
 * and ports, started from the settings file), a document's printer, and its format.
 */
using System;
using System.Linq;
using Fenritor.Obtadex;

namespace Lppx2
{
    public static partial class Kinds
    {
        private static void Printing()
        {
            Kind.Declare("PrinterSystem").Props("9 DefaultPrinter S")
                .Method(3, "Printers", (o, a) => o.Strings(o.App.Printers
                    .Where(p => (KindOfPrinters)Convert.ToInt32(a[0]) == KindOfPrinters.AllPrinters || p.Windows == ((KindOfPrinters)Convert.ToInt32(a[0]) == KindOfPrinters.WindowsPrinters))
                    .Select(p => p.ToString())))
                .Method(4, "Ports", (o, a) => o.Strings(o.App.Ports))
                .Method(5, "Add", (o, a) => AddPrinter(o.App, (string)a[0], (string)a[1]).Name)
                .Method(8, "ChangePort", (o, a) => ChangePort(o.App, (string)a[0], (string)a[1]));

            Kind.Declare("Printer").Named(1).Props("1 Name S")
                .Method(13, "SwitchTo", (o, a) => SwitchTo(o, (string)a[0], (string)a[1], false))
                .Method(20, "SwitchToEx", (o, a) => SwitchTo(o, (string)a[0], (string)a[1], Convert.ToInt32(a[3]) == (int)enumSwitchToExFlags.lppxCreatePrinterIfNotExist));

            Kind.Declare("Format")
                .Props("3 PageHeight i; 4 PageWidth i; 5 LabelHeight i; 6 LabelWidth i; 7 MarginLeft i; 8 MarginTop i; 9 Corner i; 10 HorizontalGap i; "
                    + "11 VerticalGap i; 12 RowCount i; 13 ColumnCount i; 14 Portrait b; 15 AutoSize b; 16 StockType S; 17 StockName S; 19 SupportType i; "
                    + "20 PaperType i; 21 PaperName S; 22 SupportName S; 23 AutomaticMargins b; 24 Background S");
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
    }
}
