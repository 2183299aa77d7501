/*
 * Stand-in for the label application (see README): documents and printing. A label document is a
 * text file of "key=value" lines: "Child.Member=value" for a kept property of the document or of
 * one of its objects (Printer.Name, Format.RowCount, ...), "Variable.<type>.<name>=value" for a
 * variable and its value, "Variable.<type>.<name>.Member=value" for a kept property of that variable,
 * "DocumentProperty.<name>=value" for a built-in document property, "Object=<line>" for each line
 * of its label objects (as DocObjects.Store writes them) and "Database=<data link name>" for its
 * database connection. A changed variable value or label object marks the document modified
 * until it is saved. Printing appends what would be
 * printed to <spool folder>/<port>.txt: a line for the job, then each label's variable values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Fenritor.Obtadex;
using Fenritor.Obtadex.Enums;
using ImageFormat = System.Drawing.Imaging.ImageFormat;

namespace Lppx2
{
    public static partial class Kinds
    {
        public const int DocPrinter = 4, DocFormat = 5, DocDatabase = 6, DocName = 2, DocFullName = 9, DocReadOnly = 10, DocModified = 16;

        /// <summary>The type of a document property's value, by its DocumentPropertyType (from 1).</summary>
        private static readonly Type[] PropertyTypes = { typeof(int), typeof(bool), typeof(System.DateTime), typeof(string), typeof(double) };

        /// <summary>What the library calls on a label object, or its collections, without changing it.</summary>
        private static readonly HashSet<string> ReadingMembers = new HashSet<string>(
            "Count Item Copy Store ClipboardAvailable GetPreview GetPoints Closed Is2D CheckValue GetOption OptionsAvailable PropertyCount GetProperty GetPropertyID ShowDialog WriteOriginalFile Refresh".Split(' '));

        private static void Documents()
        {
            Kind.Declare("Documents")
                .Collection(1, typeof(short), 6)
                .Method(4, "DefaultExt", (o, a) => "lab")
                .Method(5, "Add", (o, a) => NewDocument(o, a[0] as string))
                .Method(7, "Open", (o, a) => Open(o, (string)a[0], a.Length > 1 && Convert.ToBoolean(a[1])))
                .Method(10, "Import", (o, a) => Open(o, (string)a[0], false))
                .Method(11, "SelectOpen", (o, a) => Open(o, (string)a[0], false))
                .Method(12, "OpenFromStream", (o, a) => Open(o, (string)a[1], "", (a[0] is Stream stream ? new StreamReader(stream).ReadToEnd() : Encoding.UTF8.GetString((byte[])a[0])).Split('\n'), Convert.ToBoolean(a[2])))
                .Method(16, "OpenFromCloud", (o, a) => throw new HostException((int)enumErrorCode.lppxErrorFileNotFoundLab, "Could not find label document file " + a[2] + " on cloud drive " + (CloudPluginDriveId)Convert.ToInt32(a[0])))
                .Method(8, "SaveAll", (o, a) => { o.Items.ForEach(d => Save(d, d.Get<string>(DocFullName))); return null; })
                .Method(9, "CloseAll", (o, a) => { CloseAll(o, a.Length > 0 && Convert.ToBoolean(a[0])); return null; });

            Kind.Declare("Document").Named(DocName)
                .Props("2 Name S; 9 FullName S; 10 ReadOnly b; 11 ViewMode s; 12 WindowState s; 14 TriggerForm s; 15 ViewOrientation s; 16 IsModified b; "
                    + "30 AutoPageIncrement b; 34 HorzPrintOffset i; 35 VertPrintOffset i; 36 RFTagList S; 43 ViewZoom i; 44 Visible b; 46 WindowsGraphicalEmulation b; "
                    + "48 IsResolutionIndependentWysiwyg b; 50 RefreshDatabaseBeforePrinting b; 52 PrintingOptimizationMode u; 53 Version u; 54 FullClippingMode b; "
                    + "55 LayersShown i; 56 LayersPrinted i; 61 PrintName S")
                .Child(1, "Variables").Child(DocPrinter, "Printer").Child(DocFormat, "Format").Child(DocDatabase, "Database")
                .Method(17, "Save", (o, a) => Save(o, o.Get<string>(DocFullName)))
                .Method(18, "SaveAs", (o, a) => Save(o, (string)a[0]))
                .Method(19, "PrintDocument", (o, a) => Print(o, $"PrintDocument quantity={a[0]}", "", Convert.ToInt32(a[0])))
                .Method(20, "PrintLabel", (o, a) => Print(o, $"PrintLabel quantity={a[0]} copies={a[1]} intercut={a[2]} pagecopies={a[3]} start={a[4]}", (string)a[5], Convert.ToInt32(a[0]) * Convert.ToInt32(a[1])))
                .Method(22, "Merge", (o, a) => Print(o, $"Merge quantity={a[0]} copies={a[1]} intercut={a[2]} pagecopies={a[3]} start={a[4]}", (string)a[5], Convert.ToInt32(a[0]) * Convert.ToInt32(a[1]), true))
                .Method(541, "PrintDocumentEx", (o, a) => Print(o, $"PrintDocumentEx serial={a[0]} labels={a[1]} pages={a[2]} intercut={a[3]} start={a[4]} empty={a[5]} loops={a[6]} mode={a[7]} records={a[8]}",
                    (string)a[9], Convert.ToInt32(a[0]) * Convert.ToInt32(a[1])) == 0)
                .Method(567, "PrintLabelToPDF", (o, a) => { File.Delete((string)a[0]); return Print(o, $"PrintLabelToPDF quantity={a[1]} copies={a[2]} pagecopies={a[3]} start={a[4]} job={a[7]}", (string)a[0], Convert.ToInt32(a[1]) * Convert.ToInt32(a[2])) == 0; })
                .Method(23, "Insert", (o, a) => { Load(o, ReadLabel((string)a[0])); o.Write(DocModified, true); return (short)0; })
                .Method(25, "FormFeed", (o, a) => Print(o, "FormFeed", "", 0))
                .Method(26, "Close", (o, a) => { Close(o, a.Length > 0 && Convert.ToBoolean(a[0])); return null; })
                .Method(27, "Activate", (o, a) => o.App.ActiveDocument = o)
                .Method(28, "CopyImageToFile", (o, a) => CopyImageToFile(o, (string)a[1], Convert.ToInt32(a[3]), (string)a[4]))
                .Method(31, "WriteVariables", (o, a) => WriteVariables(o, (object[,])a[0]))
                .Method(32, "ReadVariables", (o, a) => ReadVariables(o, (DataSourceType)Convert.ToInt32(a[0])))
                .Method(33, "Passwords", (o, a) => o.Data = new[] { (string)a[0], (string)a[1] })
                .Method(40, "CopyToClipboardEx", (o, a) => Preview(o, Convert.ToInt32(a[4])) != null)
                .Method(41, "GetPreview", (o, a) => Preview(o, Convert.ToInt32(a[2])))
                // Rotate turns the label by quarter turns, as ViewOrientation counts them.
                .Method(42, "Rotate", (o, a) => { o.Write(15, ((o.Get<short>(15) + Convert.ToInt32(a[0]) / 90) % 4 + 4) % 4); return null; })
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
            return Open(documents, Path.GetFileName(path), Path.GetFullPath(path), ReadLabel(path), readOnly);
        }

        private static AutomationObject Open(AutomationObject documents, string name, string fullName, string[] lines, bool readOnly)
        {
            var document = NewDocument(documents, name);
            document.Write(DocFullName, fullName);
            document.Write(DocReadOnly, readOnly);
            Load(document, lines);
            documents.App.Raise(4, document.Name);
            return document;
        }

        private static string[] ReadLabel(string path)
        {
            if (!File.Exists(path))
                throw new HostException((int)enumErrorCode.lppxErrorFileNotFoundLab, "Could not find label document file " + path);
            return File.ReadAllLines(path);
        }

        /// <summary>Reads the lines of a label into a document (opened, or inserted into: a variable of the same name takes the value).</summary>
        private static void Load(AutomationObject document, string[] lines)
        {
            AddObjects(document.Get<AutomationObject>(3), lines.Where(l => l.StartsWith("Object=")).Select(l => l.Substring("Object=".Length)));
            // The database line goes last, so that its first record reaches the database variables.
            foreach (var line in lines.Where(l => l.Contains("=") && !l.StartsWith(";") && !l.StartsWith("Object=")).OrderBy(l => l.StartsWith("Database=")))
            {
                var key = line.Substring(0, line.IndexOf('=')).Trim();
                var value = line.Substring(line.IndexOf('=') + 1).Trim();
                var path2 = key.Split('.');
                if (key == "Database")
                    SelectDatabase(document, value);
                else if (path2[0] == "Variable" && path2.Length == 3)
                    (AllVariables(document).FirstOrDefault(v => v.Name == path2[2]) ?? AddVariable(document, (DataSourceType)Enum.Parse(typeof(DataSourceType), path2[1]), path2[2])).Write(VarValue, value);
                else if (path2[0] == "Variable")
                    Navigate(FindVariable(document, path2[2]), path2.Skip(3).ToArray(), (target, member) => target.Write(member.Id, value));
                else if (path2[0] == "DocumentProperty")
                {
                    var property = Filled(document.Get<AutomationObject>(13), BuiltInProperties).Item(key.Substring("DocumentProperty.".Length));
                    property.Write(1, Convert.ChangeType(value, PropertyTypes[property.Get<int>(2) - 1], CultureInfo.InvariantCulture));
                }
                else
                    Navigate(document, path2, (target, member) => target.Write(member.Id, value));
            }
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

        /// <summary>
        /// Saves a document: a document never saved goes to the default file path under its name; a
        /// read-only one is not written over.
        /// </summary>
        private static short Save(AutomationObject document, string path)
        {
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(document.App.Get<string>(Application.DispDefaultFilePath), Path.ChangeExtension(document.Name, "lab"));
            if (document.Get<bool>(DocReadOnly) && Path.GetFullPath(path) == document.Get<string>(DocFullName))
            {
                document.App.Fail((int)enumErrorCode.lppxErrorReadonlyOpenDismissed, "The document " + document.Name + " is open read-only");
                return document.App.LastError;
            }
            var lines = new List<string>();
            document.Values.Remove(DocModified);
            Dump(document, "", lines, DocReadOnly);
            foreach (var v in AllVariables(document))
            {
                var prefix = $"Variable.{(DataSourceType)v.Get<short>(VarDataSource)}.{v.Name}";
                lines.Add(prefix + "=" + v.Get<string>(VarValue));
                Dump(v, prefix + ".", lines, VarDataSource);
            }
            foreach (var property in Filled(document.Get<AutomationObject>(13), BuiltInProperties).Items)
                lines.Add($"DocumentProperty.{property.Name}=" + Convert.ToString(property.Get<object>(1), CultureInfo.InvariantCulture));
            lines.AddRange(ObjectLines(document.Get<AutomationObject>(3).Items).Select(l => "Object=" + l));
            if (document.Get<AutomationObject>(DocDatabase).Data is Table table && table.Connection != null)
                lines.Add("Database=" + table.Connection);
            File.WriteAllLines(path, lines);
            document.Write(DocFullName, Path.GetFullPath(path));
            document.Write(DocName, Path.GetFileName(path));
            document.Write(DocReadOnly, false);
            return 0;
        }

        /// <summary>
        /// The kept values of an object (those with dispids above the given one) and of the children
        /// read from it, as "Child.Member=value".
        /// </summary>
        private static void Dump(AutomationObject target, string prefix, List<string> lines, int above = 0)
        {
            foreach (var entry in target.Values.OrderBy(e => e.Key))
            {
                var member = target.Kind.Members[entry.Key];
                if (entry.Value is AutomationObject child && member.ChildKind != null)
                    Dump(child, prefix + member.Name + ".", lines);
                else if (member.Call == null && member.ChildKind == null && member.Type != typeof(object) && entry.Key > above)
                    lines.Add(prefix + member.Name + "=" + Convert.ToString(entry.Value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>A write to a label object (or one of its parts), or a call that changes one, marks its document modified.</summary>
        public static void Touch(AutomationObject target, ushort flags, Member member)
        {
            if (flags == 2 || flags == 1 && ReadingMembers.Contains(member.Name))
                return;
            for (var o = target; o.Parent != null; o = o.Parent)
            {
                if (o.Kind.Name == "DocObjects")
                {
                    o.Parent.Write(DocModified, true);
                    return;
                }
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
                SetValue(variable, Convert.ToString(rows[i, 1]));
                written++;
            }
            return written;
        }

        /// <summary>The name and value of each variable of a data source type, as rows.</summary>
        private static object[,] ReadVariables(AutomationObject document, DataSourceType type)
        {
            var variables = AllVariables(document).Where(v => v.Get<short>(VarDataSource) == (short)type).ToList();
            var rows = new object[variables.Count, 2];
            for (int i = 0; i < variables.Count; i++)
            {
                rows[i, 0] = variables[i].Name;
                rows[i, 1] = variables[i].Get<string>(VarValue);
            }
            return rows;
        }

        /// <summary>
        /// Appends what a print would send to the spool file of the printer's port (or to the file
        /// given): a line for the job, then the value of every variable for each label (a merge prints
        /// the labels for each record of the database). The document's events follow the job; a
        /// handler that cancels its progress stops it, and a port that can't be written pauses it.
        /// </summary>
        private static short Print(AutomationObject document, string what, string fileName, int quantity, bool merge = false)
        {
            var printer = document.App.FindPrinter(document.Get<AutomationObject>(DocPrinter).Name);
            if (printer == null)
            {
                document.App.Fail((int)enumErrorCode.lppxErrorPrinterNotFound, "Printer " + document.Get<AutomationObject>(DocPrinter).Name + " is not installed");
                return (short)document.App.LastError;
            }
            var spool = string.IsNullOrEmpty(fileName)
                ? Path.Combine(document.App.Folder("Spool"), string.Concat(printer.Port.Select(c => char.IsLetterOrDigit(c) || c == '.' ? c : '_')) + ".txt")
                : fileName;
            var database = document.Get<AutomationObject>(DocDatabase);
            if (document.Get<bool>(50) && database.Data is Table data)
                Open(database, data, data.Position);
            int labels = quantity * (merge && database.Data is Table table ? table.Rows.Count : 1), printed = 0;
            document.Raise(2, document.Name);
            var reason = Send(document, spool, $"{what} document={document.Get<string>(DocFullName)} printer={printer.Name} port={printer.Port}\n");
            while (reason == EndPrintingReason.EndOfJob && printed < labels)
            {
                if (merge && database.Data is Table && printed % quantity == 0)
                    Move(database, t => printed / quantity);
                reason = Send(document, spool, string.Concat(AllVariables(document).Select(v => $"  {v.Name}={v.Get<string>(VarValue)}\n")));
                if (reason == EndPrintingReason.EndOfJob && (short)document.Raise(3, (short)(++printed * 100 / labels), (short)0)[1] != 0)
                    reason = EndPrintingReason.Cancelled;
            }
            var format = document.Get<AutomationObject>(DocFormat);
            int perPage = Math.Max(1, format.Get<int>(12) * format.Get<int>(13));
            document.Raise(4, (int)reason);
            document.Raise(9, (printed + perPage - 1) / perPage, printed);
            if (reason == EndPrintingReason.SystemFailure)
                document.App.Fail((int)enumErrorCode.lppxErrorPrintLabel, "Could not print to " + spool);
            return document.App.LastError;
        }

        /// <summary>
        /// Appends to the port; when it can't be written, the job pauses (PortNotAvailable) and is
        /// tried again unless a handler cancels it, up to three times.
        /// </summary>
        private static EndPrintingReason Send(AutomationObject document, string spool, string text)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    File.AppendAllText(spool, text);
                    return EndPrintingReason.EndOfJob;
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    if ((short)document.Raise(5, (int)PausedPrintingReason.PortNotAvailable, (short)0)[1] != 0)
                        return EndPrintingReason.Cancelled;
                    if (attempt == 3)
                        return EndPrintingReason.SystemFailure;
                }
            }
        }

        /// <summary>The label's preview: a blank PNG of its size, one pixel per 100 units at 100 percent.</summary>
        private static byte[] Preview(AutomationObject document, int percent, ImageFormat format = null)
        {
            var label = document.Get<AutomationObject>(DocFormat);
            using (var image = new Bitmap(Math.Max(1, label.Get<int>(6) * percent / 10000), Math.Max(1, label.Get<int>(5) * percent / 10000)))
            using (var stream = new MemoryStream())
            {
                image.Save(stream, format ?? ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>Writes the preview in the format the extension names (BMP when there is no such encoder); answers the file's name.</summary>
        private static string CopyImageToFile(AutomationObject document, string extension, int percent, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                fileName = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(document.Name, extension.ToLowerInvariant()));
            var format = extension.ToUpperInvariant() switch { "PNG" => ImageFormat.Png, "JPG" => ImageFormat.Jpeg, "TIF" => ImageFormat.Tiff, _ => ImageFormat.Bmp };
            File.WriteAllBytes(fileName, Preview(document, percent, format));
            return fileName;
        }
    }
}
