/*
 * Stand-in for the label application (see README): documents and printing. A label document is a
 * text file of "key=value" lines: "Child.Member=value" for a kept property of the document or of
 * one of its objects (Printer.Name, Format.RowCount, ...), "Variable.<type>.<name>=value" for a
 * variable and its value, and "Database=<data link name>" for its database connection. Printing
 * appends what would be printed to <spool folder>/<port>.txt.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Fenritor.Obtadex;

namespace Lppx2
{
    public static partial class Kinds
    {
        public const int DocPrinter = 4, DocFormat = 5, DocDatabase = 6, DocName = 2, DocFullName = 9;

        private static void Documents()
        {
            Kind.Declare("Documents")
                .Collection(1, typeof(short), 6)
                .Method(4, "DefaultExt", (o, a) => "lab")
                .Method(5, "Add", (o, a) => NewDocument(o, a[0] as string))
                .Method(7, "Open", (o, a) => Open(o, (string)a[0], a.Length > 1 && Convert.ToBoolean(a[1])))
                .Method(8, "SaveAll", (o, a) => { o.Items.ForEach(d => Save(d, d.Get<string>(DocFullName))); return null; })
                .Method(9, "CloseAll", (o, a) => { CloseAll(o, a.Length > 0 && Convert.ToBoolean(a[0])); return null; });

            Kind.Declare("Document").Named(DocName)
                .Props("2 Name S; 9 FullName S; 10 ReadOnly b; 11 ViewMode s; 12 WindowState s; 14 TriggerForm s; 15 ViewOrientation s; 16 IsModified b; "
                    + "30 AutoPageIncrement b; 34 HorzPrintOffset i; 35 VertPrintOffset i; 43 ViewZoom i; 44 Visible b; 46 WindowsGraphicalEmulation b; "
                    + "48 IsResolutionIndependentWysiwyg b; 50 RefreshDatabaseBeforePrinting b; 52 PrintingOptimizationMode u; 53 Version u; 54 FullClippingMode b; "
                    + "55 LayersShown i; 56 LayersPrinted i; 61 PrintName S")
                .Child(1, "Variables").Child(DocPrinter, "Printer").Child(DocFormat, "Format").Child(DocDatabase, "Database")
                .Method(17, "Save", (o, a) => Save(o, o.Get<string>(DocFullName)))
                .Method(18, "SaveAs", (o, a) => Save(o, (string)a[0]))
                .Method(20, "PrintLabel", (o, a) => Print(o, $"PrintLabel quantity={a[0]} copies={a[1]} intercut={a[2]} pagecopies={a[3]} start={a[4]}", (string)a[5]))
                .Method(25, "FormFeed", (o, a) => Print(o, "FormFeed", ""))
                .Method(26, "Close", (o, a) => { Close(o, a.Length > 0 && Convert.ToBoolean(a[0])); return null; })
                .Method(31, "WriteVariables", (o, a) => WriteVariables(o, (object[,])a[0]))
                .Method(39, "SelectDatabase", (o, a) => SelectDatabase(o, (string)a[0]));
        }

        private static AutomationObject NewDocument(AutomationObject documents, string name)
        {
            var document = documents.AddItem("Document", name);
            document.Get<AutomationObject>(DocPrinter).Name = documents.App.Get<AutomationObject>(24).Get<string>(9);
            return documents.App.ActiveDocument = document;
        }

        private static AutomationObject Open(AutomationObject documents, string path, bool readOnly)
        {
            if (!File.Exists(path))
                throw new HostException((int)enumErrorCode.lppxErrorFileNotFoundLab, "Could not find label document file " + path);
            var document = NewDocument(documents, Path.GetFileName(path));
            document.Write(DocFullName, Path.GetFullPath(path));
            document.Write(10, readOnly);
            // The database line goes last, so that its first record reaches the database variables.
            foreach (var line in File.ReadAllLines(path).Where(l => l.Contains("=") && !l.StartsWith(";")).OrderBy(l => l.StartsWith("Database=")))
            {
                var key = line.Substring(0, line.IndexOf('=')).Trim();
                var value = line.Substring(line.IndexOf('=') + 1).Trim();
                var path2 = key.Split('.');
                if (path2[0] == "Database")
                    SelectDatabase(document, value);
                else if (path2[0] == "Variable")
                    AddVariable(document, (DataSourceType)Enum.Parse(typeof(DataSourceType), path2[1]), path2[2]).Write(VarValue, value);
                else
                    Navigate(document, path2, (target, member) => target.Write(member.Id, value));
            }
            documents.App.Raise(4, document.Name);
            return document;
        }

        /// <summary>Finds the member that a dotted key names, from the document down its children.</summary>
        private static void Navigate(AutomationObject target, string[] names, Action<AutomationObject, Member> found)
        {
            for (int i = 0; ; i++)
            {
                var member = target.Kind.Find(names[i])
                    ?? throw new HostException((int)enumErrorCode.lppxErrorCantOpenDocCorrupted, "Unreadable label line: " + string.Join(".", names));
                if (i == names.Length - 1)
                {
                    found(target, member);
                    return;
                }
                target = target.Get<AutomationObject>(member.Id);
            }
        }

        private static short Save(AutomationObject document, string path)
        {
            var lines = new List<string>();
            Dump(document, "", lines);
            lines.AddRange(AllVariables(document).Select(v => $"Variable.{(DataSourceType)v.Get<short>(VarDataSource)}.{v.Name}={v.Get<string>(VarValue)}"));
            if (document.Get<AutomationObject>(DocDatabase).Data is Table table)
                lines.Add("Database=" + table.Connection);
            File.WriteAllLines(path, lines);
            document.Write(DocFullName, Path.GetFullPath(path));
            document.Write(DocName, Path.GetFileName(path));
            return 0;
        }

        /// <summary>The kept values of an object and of the children read from it, as "Child.Member=value".</summary>
        private static void Dump(AutomationObject target, string prefix, List<string> lines)
        {
            foreach (var entry in target.Values.OrderBy(e => e.Key))
            {
                var member = target.Kind.Members[entry.Key];
                if (entry.Value is AutomationObject child && member.ChildKind != null)
                    Dump(child, prefix + member.Name + ".", lines);
                else if (member.Call == null && member.ChildKind == null && member.Type != typeof(object) && !(target.Kind.Name == "Document" && entry.Key <= 10))
                    lines.Add(prefix + member.Name + "=" + Convert.ToString(entry.Value, CultureInfo.InvariantCulture));
            }
        }

        private static void Close(AutomationObject document, bool save)
        {
            if (save)
                Save(document, document.Get<string>(DocFullName));
            document.Parent.Items.Remove(document);
            if (document.App.ActiveDocument == document)
                document.App.ActiveDocument = document.Parent.Items.LastOrDefault();
            document.Raise(6);
            document.App.Raise(3, document.Name);
        }

        private static void CloseAll(AutomationObject documents, bool save)
        {
            foreach (var document in documents.Items.ToList())
                Close(document, save);
        }

        private static short WriteVariables(AutomationObject document, object[,] rows)
        {
            short written = 0;
            for (int i = 0; i <= rows.GetUpperBound(0); i++)
            {
                var variable = AllVariables(document).FirstOrDefault(v => string.Equals(v.Name, Convert.ToString(rows[i, 0]), StringComparison.OrdinalIgnoreCase));
                if (variable == null)
                {
                    document.App.Fail((int)enumErrorCode.lppxErrorVariableNotFound, "Could not find variable " + rows[i, 0] + " in the label");
                    continue;
                }
                variable.Write(VarValue, Convert.ToString(rows[i, 1]));
                written++;
            }
            return written;
        }

        /// <summary>
        /// Appends what a print would send to the spool file of the printer's port (or to the file
        /// given), with the value of every variable.
        /// </summary>
        private static short Print(AutomationObject document, string what, string fileName)
        {
            var printer = document.App.FindPrinter(document.Get<AutomationObject>(DocPrinter).Name);
            if (printer == null)
            {
                document.App.Fail((int)enumErrorCode.lppxErrorPrinterNotFound, "Printer " + document.Get<AutomationObject>(DocPrinter).Name + " is not installed");
                return (short)document.App.LastError;
            }
            var text = new StringBuilder($"{what} document={document.Get<string>(DocFullName)} printer={printer.Name} port={printer.Port}\n");
            foreach (var variable in AllVariables(document))
                text.Append($"  {variable.Name}={variable.Get<string>(VarValue)}\n");
            var spool = string.IsNullOrEmpty(fileName)
                ? Path.Combine(document.App.Folder("Spool"), string.Concat(printer.Port.Select(c => char.IsLetterOrDigit(c) || c == '.' ? c : '_')) + ".txt")
                : fileName;
            File.AppendAllText(spool, text.ToString());
            return 0;
        }
    }
}
