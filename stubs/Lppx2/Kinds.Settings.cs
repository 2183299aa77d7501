/*
 * Stand-in for the label application (see README): options and their font, dialogs, the label
 * archive (a folder of the stand-in, LabelArchive beside the settings file, whose subfolders are
 * the categories), recent files, product and licence information (an unlicensed evaluation copy),
 * the log file (a print with the log enabled appends a line to <Log folder>/<file name>) and a
 * document's built-in properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fenritor.Obtadex;
using Fenritor.Obtadex.Interfaces;
using DateTime = System.DateTime;

namespace Lppx2
{
    public static partial class Kinds
    {
        public const int AppLabelArchive = 51, AppLogFile = 59, ArchiveConnected = 1;

        static partial void Settings()
        {
            Kind.Get("Application").Child(4, "Dialogs").Child(20, "RecentFiles").Child(38, "ProductInfos").Child(AppLabelArchive, "LabelArchive").Child(AppLogFile, "LogFile")
                .Method(32, "IsEval", (o, a) => true)
                .Method(34, "ProgramCode", (o, a) => 0)
                .Method(41, "Category", (o, a) => (int)enumTypeCategories.CAT_QUANEREL);

            Kind.Get("Options").Props("1 LoadPrinterSetup b; 2 LoadPrinter b; 3 OpenMergeDatabase b; 4 CreateBackup b; 5 OpenReadOnly b; 6 MeasureSystem s; "
                    + "7 DefaultImagePath S; 8 DefaultQueryPath S; 9 DefaultDescriberPath S; 10 DefaultPrintOutPath S; 11 DefaultSharedVarPath S; 14 TrayNotification b; "
                    + "15 Language s; 16 EuroConversionRate f; 18 SharedFileAccessTimeout i; 19 SettingsMode s; 20 DefaultDataPath S; 21 DoNotDisplayWarning b; "
                    + "24 AutoSaveDelay i; 25 DefaultDocumentPath S; 27 EnableTestPrinting b; 28 UpdateDateDuringPrinting b; 29 PrintEvalMode b; 30 UseGS1Norm b; "
                    + "32 DefaultTemplatesPath S; 33 DefaultLFMsPath S; 34 AnimateUI b; 36 KeepPrintDialogBoxOpen b")
                .Child(23, "Font", "OptionsFont").OnPut(23, (o, v) => CopyFont(v, o.Get<AutomationObject>(23)));
            Kind.Declare("OptionsFont").Props("1 Name S; 3 Bold b; 4 Italic b; 5 Underline b; 6 Strikethrough b; 7 Weight s; 8 Charset s")
                .Method(2, "Size", (o, a) => Convert.ToDecimal(o.Values.TryGetValue(2, out var size) ? size : 0m));

            // A dialog's position in the list is its type, so both lookups send the same short.
            Kind.Declare("Dialogs")
                .Method(1, "Count", (o, a) => (short)Filled(o, DialogList).Items.Count)
                .Method(4, "Item", (o, a) => Filled(o, DialogList).Items.ElementAtOrDefault(Convert.ToInt32(a[0]) - 1)
                    ?? throw new HostException((int)enumErrorCode.lppxErrorDialogTypeEnum, "There is no dialog of type " + a[0]));
            Kind.Declare("Dialog").Props("3 Type s; 5 Attributes i").Method(4, "Show", (o, a) => (short)1);
            foreach (var kind in VariableKinds.Values.Select(v => v.Kind).Distinct())
                Kind.Get(kind).Method(6, "ShowDialog", (o, a) => true);

            Kind.Declare("LabelArchive").Props("1 Connected b; 9 HistoryMask i; 10 WorksOnlyWithLabelArchive b")
                .Method(2, "Version", (o, a) => o.Get<bool>(ArchiveConnected) ? 1 : 0)
                .Method(8, "Available", (o, a) => true)
                .Method(4, "Connect", (o, a) => string.IsNullOrEmpty(a[0] as string)
                    ? o.App.Fail((int)enumErrorCode.lppxErrorSecurity, "A user name is needed to connect to the label archive") : Write(o, ArchiveConnected, true))
                .Method(5, "Disconnect", (o, a) => Write(o, ArchiveConnected, false))
                .Method(6, "CheckOut", (o, a) => Call(o.App.Get<AutomationObject>(3), 7, Path.Combine(Archive(o.App), (string)a[0]), Convert.ToBoolean(a[2])))
                .Method(7, "GetCategories", (o, a) => o.Strings(Directory.GetDirectories(Archive(o.App)).Select(Path.GetFileName).OrderBy(c => c)));

            Kind.Get("Document").Child(13, "DocumentProperties")
                .Method(512, "CheckIn", (o, a) => CheckIn(o, a))
                .Method(513, "AddHistory", (o, a) => History(o, (HistoryEventType)Convert.ToInt32(a[0]), a[1] as string));
            Kind.Declare("DocumentProperties")
                .Method(1, "Count", (o, a) => (short)Filled(o, BuiltInProperties).Items.Count)
                .Method(2, "Item", (o, a) => Filled(o, BuiltInProperties).Item(a[0]));
            Kind.Declare("DocumentProperty").Named(3).Props("1 Value o; 2 Type i; 3 Name S");

            Kind.Declare("RecentFiles").Props("3 Maximum i").OnPut(3, (o, v) => { o.Write(3, v); Trim(o); })
                .Collection(4, typeof(int), 6, 0, 8)
                .Method(5, "Add", (o, a) => AddRecentFile(o, (string)a[0], Convert.ToBoolean(a[1])));
            Kind.Declare("RecentFile").Props("3 Path S; 4 Name S")
                .Method(5, "Open", (o, a) => Call(o.App.Get<AutomationObject>(3), 7, Path.Combine(o.Get<string>(3), o.Get<string>(4)), o.Data));

            // Read-only answers of an unlicensed evaluation copy: no key, nothing licensed, every restriction on.
            var product = Kind.Declare("ProductInfos")
                .Method(1, "LicenseType", (o, a) => (int)enumLicenseType.KeyUnknown)
                .Method(2, "LicenseStatus", (o, a) => (int)enumLicenseStatus.KeyStatusUnknown)
                .Method(3, "LicenseID", (o, a) => "").Method(261, "SerialNumber", (o, a) => "")
                .Method(4, "Category", (o, a) => (int)enumTypeCategories.CAT_QUANEREL)
                .Method(11, "IsActiveTool", (o, a) => false)
                .Method(257, "HasRestriction", (o, a) => true).Method(258, "HasUserRestriction", (o, a) => true);
            foreach (var member in "5 OEM;6 Version;7 Reference;8 Locale;9 MaxDevices;10 MaxUsers;259 GetExtention;260 DaysLeft".Split(';'))
                product.Method(int.Parse(member.Split(' ')[0]), member.Split(' ')[1], (o, a) => 0);
            foreach (var member in "262 CustomSetPassWord;263 CustomReadData;264 CustomWriteData".Split(';'))
                product.Method(int.Parse(member.Split(' ')[0]), member.Split(' ')[1], (o, a) => o.App.Fail((int)enumErrorCode.lppxErrorNoLicense, "No licence key"));

            Kind.Declare("LogFile").Props("1 Enable b; 2 UseDocumentName b; 4 FileName S; 5 Editor S; 6 DateFormat S; 7 DateCalcul S; 8 DataSourceMode i; 9 FileFormat i")
                .Method(3, "PathName", (o, a) => o.App.Folder("Log"))
                .Method(10, "SetOption", (o, a) => Convert.ToBoolean(a[1]) ? LogOptions(o).Add(Convert.ToInt32(a[0])) : LogOptions(o).Remove(Convert.ToInt32(a[0])))
                .Method(11, "GetOption", (o, a) => LogOptions(o).Contains(Convert.ToInt32(a[0])));
            // Each print of the document is followed by its log line; a log that can't be written fails the print.
            foreach (var id in new[] { 19, 20, 22 }.Where(Kind.Get("Document").Members.ContainsKey))
            {
                var print = Kind.Get("Document").Members[id].Call;
                Kind.Get("Document").Members[id].Call = (o, a) =>
                {
                    var answer = print(o, a);
                    return (Equals(answer, (short)0) || Equals(answer, true)) && !Log(o, a) ? (answer is bool ? false : (object)o.App.LastError) : answer;
                };
            }
        }

        private static AutomationObject Filled(AutomationObject list, Action<AutomationObject> fill)
        {
            if (list.Items.Count == 0)
                fill(list);
            return list;
        }

        private static void DialogList(AutomationObject dialogs)
        {
            foreach (DialogType type in Enum.GetValues(typeof(DialogType)))
            {
                if (type != DialogType.None)
                    dialogs.AddItem("Dialog", null).Write(3, (short)type);
            }
        }

        private static void BuiltInProperties(AutomationObject properties)
        {
            var file = properties.Parent.Get<string>(DocFullName);
            var created = File.Exists(file) ? File.GetCreationTime(file) : DateTime.Now;
            foreach (var (name, type, value) in new[] { ("Title", DocumentPropertyType.String, (object)""), ("Subject", DocumentPropertyType.String, ""),
                ("Author", DocumentPropertyType.String, ""), ("Keywords", DocumentPropertyType.String, ""), ("Comments", DocumentPropertyType.String, ""),
                ("Revision Number", DocumentPropertyType.Number, 0), ("Creation Date", DocumentPropertyType.Date, created) })
            {
                var property = properties.AddItem("DocumentProperty", name);
                property.Write(1, value);
                property.Write(2, (int)type);
            }
        }

        private static object Write(AutomationObject target, int id, object value)
        {
            target.Write(id, value);
            return true;
        }

        /// <summary>Calls a member of an object by its dispid, as a caller would.</summary>
        private static object Call(AutomationObject target, int id, params object[] args)
        {
            return target.Kind.Members[id].Call(target, args);
        }

        private static bool Connected(Application app)
        {
            return app.Get<AutomationObject>(AppLabelArchive).Get<bool>(ArchiveConnected)
                || app.Fail((int)enumErrorCode.lppxErrorLostLasConnection, "Not connected to the label archive");
        }

        /// <summary>The archive's folder; using it needs a connection.</summary>
        private static string Archive(Application app)
        {
            return Connected(app) ? app.Folder("LabelArchive") : throw new HostException(app.LastError, app.LastMessage);
        }

        /// <summary>
        /// Saves the document into the archive under the name given (when none, where it was checked
        /// out from, else its own name) and answers that name.
        /// </summary>
        private static bool CheckIn(AutomationObject document, object[] args)
        {
            if (!Connected(document.App))
                return false;
            var archive = Archive(document.App) + Path.DirectorySeparatorChar;
            var name = !string.IsNullOrEmpty(args[0] as string) ? (string)args[0]
                : document.Get<string>(DocFullName).StartsWith(archive) ? document.Get<string>(DocFullName).Substring(archive.Length) : document.Name;
            var path = Path.Combine(archive, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Call(document, 18, path);
            args[0] = name;
            return History(document, HistoryEventType.Modification, $"CheckIn {(CheckInMode)Convert.ToInt32(args[1])} {(DocState)Convert.ToInt32(args[2])} {args[3]}");
        }

        /// <summary>Appends a history line for the document to the archive's history.txt.</summary>
        private static bool History(AutomationObject document, HistoryEventType type, string comment)
        {
            if (!Connected(document.App))
                return false;
            File.AppendAllText(Path.Combine(Archive(document.App), "history.txt"), $"{DateTime.Now:s}\t{document.Name}\t{type}\t{comment}\n");
            return true;
        }

        /// <summary>Puts a file at the top of the list (once), keeping no more than Maximum files when one is set.</summary>
        private static AutomationObject AddRecentFile(AutomationObject files, string path, bool readOnly)
        {
            files.Items.RemoveAll(f => string.Equals(Path.Combine(f.Get<string>(3), f.Get<string>(4)), path, StringComparison.OrdinalIgnoreCase));
            var file = new AutomationObject("RecentFile", files) { Data = readOnly };
            file.Write(3, Path.GetDirectoryName(path));
            file.Write(4, Path.GetFileName(path));
            files.Items.Insert(0, file);
            Trim(files);
            return file;
        }

        private static void Trim(AutomationObject files)
        {
            if (files.Get<int>(3) > 0 && files.Items.Count > files.Get<int>(3))
                files.Items.RemoveRange(files.Get<int>(3), files.Items.Count - files.Get<int>(3));
        }

        private static HashSet<int> LogOptions(AutomationObject log)
        {
            return (HashSet<int>)(log.Data ?? (log.Data = new HashSet<int>()));
        }

        /// <summary>
        /// Appends the print's log line when the log is enabled: the fields whose options are set,
        /// then the values of all (or the selected) variables, separated as the file format says.
        /// </summary>
        private static bool Log(AutomationObject document, object[] args)
        {
            var log = document.App.Get<AutomationObject>(AppLogFile);
            if (!log.Get<bool>(1))
                return true;
            var fileName = log.Get<bool>(2) ? Path.ChangeExtension(document.Name, ".log") : log.Get<string>(4);
            if (string.IsNullOrEmpty(fileName))
                return document.App.Fail((int)enumErrorCode.lppxErrorCantOpenLogFile, "The log file has no name");
            var printer = document.App.FindPrinter(document.Get<AutomationObject>(DocPrinter).Name);
            var fields = new Dictionary<LogFileOptions, object>
            {
                [LogFileOptions.IncludeDate] = DateTime.Now.ToString(log.Get<string>(6)), [LogFileOptions.IncludeUser] = Environment.UserName,
                [LogFileOptions.IncludeFile] = document.Get<string>(DocFullName), [LogFileOptions.IncludePrinter] = printer?.Name,
                [LogFileOptions.IncludeCOM] = printer?.Port, [LogFileOptions.IncludeQuantity] = args.ElementAtOrDefault(0),
                [LogFileOptions.IncludeLabelCopy] = args.ElementAtOrDefault(1), [LogFileOptions.IncludePageCopy] = args.ElementAtOrDefault(3),
            }.Where(f => LogOptions(log).Contains((int)f.Key)).Select(f => f.Value)
                .Concat(AllVariables(document).Where(v => log.Get<int>(8) == (int)LogFileDataSourceMode.DataSourceAll
                    || log.Get<int>(8) == (int)LogFileDataSourceMode.DataSourceSelected && v.Kind.Find("IncludeInLogFile") is Member m && true.Equals(v.Read(m.Id)))
                    .Select(v => v.Get<string>(VarValue)));
            var separator = log.Get<int>(9) == (int)LogFileFormat.FileFormatComma ? "," : "\t";
            File.AppendAllText(Path.Combine(document.App.Folder("Log"), fileName), string.Join(separator, fields) + "\n");
            return true;
        }
    }
}
