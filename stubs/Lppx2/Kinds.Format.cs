/*
 * Stand-in for the label application (see README): a document's format and background, and the
 * format system's label stocks. The stocks live in stocks.txt beside the settings file, one a
 * line of "member=value" pairs named as LfmInfos names them; Format.SaveStock adds or replaces one,
 * and a format whose StockType and StockName come to name one takes its values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Fenritor.Obtadex;

namespace Lppx2
{
    public static partial class Kinds
    {
        private static void Format()
        {
            Kind.Declare("Format")
                .Props("3 PageHeight i; 4 PageWidth i; 5 LabelHeight i; 6 LabelWidth i; 7 MarginLeft i; 8 MarginTop i; 9 Corner i; 10 HorizontalGap i; "
                    + "11 VerticalGap i; 12 RowCount i; 13 ColumnCount i; 14 Portrait b; 15 AutoSize b; 16 StockType S; 17 StockName S; 19 SupportType i; "
                    + "20 PaperType i; 21 PaperName S; 22 SupportName S; 23 AutomaticMargins b; 24 Background S")
                .OnPut(16, (o, v) => ChooseStock(o, 16, v)).OnPut(17, (o, v) => ChooseStock(o, 17, v))
                .Method(18, "SaveStock", (o, a) => SaveStock(o))
                .Method(25, "Check", (o, a) =>
                {
                    a[0] = FormatError(o);
                    return (short)((string)a[0] == "" ? 0 : 1);
                });

            Kind.Get("Application").Child(53, "FormatSystem");
            Kind.Declare("FormatSystem")
                .Method(1, "TypesList", (o, a) => o.Strings(Stocks(o.App).Select(s => s["Type"]).Distinct()))
                .Method(2, "NamesList", (o, a) => o.Strings(Stocks(o.App).Where(s => IsStock(s, (string)a[0], "")).Select(s => s["Name"])))
                .Method(3, "GetLFM", (o, a) => Stocks(o.App).FirstOrDefault(s => IsStock(s, (string)a[0], (string)a[1])) is Dictionary<string, string> stock
                    ? stock.Aggregate(new AutomationObject("LfmInfos", o), (lfm, entry) => { lfm.Write(lfm.Kind.Find(entry.Key).Id, entry.Value); return lfm; })
                    : null);

            Kind.Declare("LfmInfos")
                .Props("1 Name S; 2 Type S; 3 PageHeight i; 4 PageWidth i; 5 LabelHeight i; 6 LabelWidth i; 7 MarginLeft i; 8 MarginTop i; 9 HorizontalGap i; "
                    + "10 VerticalGap i; 11 RowCount i; 12 ColumnCount i; 13 Portrait b; 14 AutoSize b; 15 SupportType i; 16 PaperType i; 17 AutomaticMargins b; 18 Background S");

            Kind.Get("Document").Child(49, "Background");
            // LoadFromStream accepts any non-empty byte array without reading it as an image, so
            // data that is no picture still succeeds in this stub, unlike the application, which
            // decodes the stream as a background image.
            Kind.Declare("Background").Props("1 FileName S; 2 Enabled b; 3 Stretched b; 4 Printed b; 5 Linked b; 6 Rotation i; 7 Alignment i")
                .Method(8, "LoadFromStream", (o, a) => a[0] is byte[] image && image.Length > 0
                    ? (o.Data = image) != null
                    : o.App.Fail((int)enumErrorCode.lppxErrorCantOpenBkgdFile, "The background stream holds no image"));
        }

        /// <summary>Why the labels do not fit the page, or "" when they do (a page size of 0 follows the labels).</summary>
        private static string FormatError(AutomationObject format)
        {
            int Value(string name) => format.Get<int>(format.Kind.Find(name).Id);
            if (Value("RowCount") < 1 || Value("ColumnCount") < 1)
                return "The page holds no label: RowCount and ColumnCount must be at least 1";
            if (Value("LabelWidth") <= 0 || Value("LabelHeight") <= 0)
                return "The label has no size";
            if (Value("PageWidth") > 0 && Value("MarginLeft") + Value("ColumnCount") * Value("LabelWidth") + (Value("ColumnCount") - 1) * Value("HorizontalGap") > Value("PageWidth"))
                return "The labels are wider than the page";
            if (Value("PageHeight") > 0 && Value("MarginTop") + Value("RowCount") * Value("LabelHeight") + (Value("RowCount") - 1) * Value("VerticalGap") > Value("PageHeight"))
                return "The labels are higher than the page";
            return "";
        }

        private static string StocksPath(Application app) { return Path.Combine(app.Home, "stocks.txt"); }

        private static List<Dictionary<string, string>> Stocks(Application app)
        {
            return (File.Exists(StocksPath(app)) ? File.ReadAllLines(StocksPath(app)) : new string[0])
                .Where(l => l.Contains("=") && !l.StartsWith(";"))
                .Select(l => l.Split(';').Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0].Trim(), p => p[1].Trim(), StringComparer.OrdinalIgnoreCase))
                .ToList();
        }

        private static bool IsStock(Dictionary<string, string> stock, string type, string name)
        {
            return (string.IsNullOrEmpty(type) || string.Equals(stock["Type"], type, StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrEmpty(name) || string.Equals(stock["Name"], name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Sets the stock type or name; once both name a stock of stocks.txt, the format takes that stock's values.</summary>
        private static void ChooseStock(AutomationObject format, int id, object value)
        {
            format.Write(id, value);
            var stock = Stocks(format.App).FirstOrDefault(s => format.Get<string>(17) != "" && IsStock(s, format.Get<string>(16), format.Get<string>(17)));
            foreach (var entry in stock ?? new Dictionary<string, string>())
            {
                if (entry.Key != "Type" && entry.Key != "Name" && format.Kind.Find(entry.Key) is Member member)
                    format.Write(member.Id, entry.Value);
            }
        }

        /// <summary>Adds the format as a stock of its StockType and StockName, or replaces the stock of that name.</summary>
        private static object SaveStock(AutomationObject format)
        {
            var type = format.Get<string>(16);
            var name = format.Get<string>(17);
            if (string.IsNullOrEmpty(name))
                return format.App.Fail((int)enumErrorCode.lppxErrorCollectionName, "The stock has no name (StockName)");
            var values = Kind.Get("LfmInfos").Members.Values.Where(m => m.Id > 2)
                .Select(m => m.Name + "=" + Convert.ToString(format.Read(format.Kind.Find(m.Name).Id), CultureInfo.InvariantCulture));
            var lines = File.Exists(StocksPath(format.App)) ? File.ReadAllLines(StocksPath(format.App)).ToList() : new List<string>();
            lines.RemoveAll(l => l.StartsWith($"Type={type};Name={name};", StringComparison.OrdinalIgnoreCase));
            lines.Add($"Type={type};Name={name};" + string.Join(";", values));
            File.WriteAllLines(StocksPath(format.App), lines);
            return null;
        }
    }
}
