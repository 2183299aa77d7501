/*
 * Stand-in for the label application (see README): a document's label objects. DocObjects holds
 * every object in drawing order (the last on top); Texts, Barcodes, Images, Shapes and OLEObjects
 * answer over the objects of their types. A text is a list of strings (plain text, a variable's
 * value or a line break). Objects are copied, stored and restored as lines of their own: an
 * object's kind, then each kept value, child object and item under a dotted path. The clipboard
 * is a file in the stand-in's Clipboard folder. Nothing is rendered: a preview is a blank bitmap.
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
        public const int ObjName = 5, ObjType = 6;

        private static readonly BarcodeSymbology[] TwoDSymbologies =
        {
            BarcodeSymbology.Maxicode, BarcodeSymbology.MicroPDF, BarcodeSymbology.Datamatrix, BarcodeSymbology.Pdf, BarcodeSymbology.Qrcode,
            BarcodeSymbology.Aztec, BarcodeSymbology.AztecMesa, BarcodeSymbology.Vericode, BarcodeSymbology.MicroQR, BarcodeSymbology.Code1,
            BarcodeSymbology.GridMatrix, BarcodeSymbology.DotCode,
        };

        static partial void LabelObjects()
        {
            Kind.Get("Document").Child(3, "DocObjects");
            Kind.Declare("DocObjects")
                .Child(4, "Texts").Child(5, "Barcodes").Child(6, "Images").Child(7, "Shapes").Child(8, "OLEObjects")
                .Method(1, "Count", (o, a) => (short)o.Items.Count)
                .Method(9, "Item", (o, a) => FindObject(o.Items, a[0]))
                .Method(10, "Add", (o, a) => AddObject(o, Convert.ToInt16(a[0]), a[1] as string))
                .Method(11, "Remove", (o, a) => { o.Items.Remove(FindObject(o.Items, a[0])); return null; })
                .Method(12, "Copy", (o, a) => { File.WriteAllLines(ClipboardFile(o), ObjectLines(a.Select(key => FindObject(o.Items, key)))); return null; })
                .Method(13, "Paste", (o, a) => File.Exists(ClipboardFile(o)) ? RestoreObjects(o, ClipboardFile(o), false).Select(row => (object)row[1]).ToArray() : new object[0])
                .Method(14, "ClipboardAvailable", (o, a) => File.Exists(ClipboardFile(o)))
                .Method(15, "Store", (o, a) =>
                {
                    var lines = ObjectLines(a.Select(key => FindObject(o.Items, key)));
                    var path = Path.GetTempFileName();
                    File.WriteAllLines(path, lines);
                    return path;
                })
                .Method(16, "Restore", (o, a) =>
                {
                    var rows = RestoreObjects(o, (string)a[0], Convert.ToBoolean(a[1]));
                    var restored = new object[rows.Count, 2];
                    for (int i = 0; i < rows.Count; i++)
                        (restored[i, 0], restored[i, 1]) = (rows[i][0], rows[i][1]);
                    return restored;
                });

            TypedObjects("Texts", 6, 1).Method(5, "Add", (o, a) => AddObject(o.Parent, 1, a[0] as string));
            TypedObjects("Barcodes", 6, 2).Method(5, "Add", (o, a) => AddObject(o.Parent, 2, a[0] as string));
            TypedObjects("Images", 6, 3).Method(5, "Add", (o, a) => AddObject(o.Parent, 3, a[0] as string));
            TypedObjects("OLEObjects", 6, 10);
            TypedObjects("Shapes", 5, 4, 5, 6, 7, 8, 9, 11)
                .Method(257, "AddLine", (o, a) => AddShape(o, 4, a)).Method(258, "AddOblique", (o, a) => AddShape(o, 8, a))
                .Method(259, "AddPolygon", (o, a) => AddShape(o, 7, a)).Method(260, "AddRectangle", (o, a) => AddShape(o, 5, a))
                .Method(261, "AddRoundRect", (o, a) => AddShape(o, 9, a)).Method(262, "AddEllipse", (o, a) => AddShape(o, 6, a));

            Kind.Declare("FontDisp").Props("1 Name S; 2 Size m; 3 WidthRatio i; 4 IsDevice b; 5 Bold b; 6 Italic b; 7 Underline b")
                .Method(8, "IsScalable", (o, a) => !o.Get<bool>(4));
            Kind.Declare("Font").Props("1 Name S; 2 Size m; 3 Bold b; 4 Italic b; 5 Underline b; 6 Strikethrough b; 7 Weight s; 8 Charset s");
            Kind.Declare("DocObjectProperty").Named(1).Props("1 Name S; 2 DataType s; 4 ID i; 5 Entries S; 6 Locked b; 7 Tag o; 8 Hidden b")
                .Method(3, "Value", (o, a) => PropertyTarget(o) is Member m ? o.Parent.Read(m.Id) : o.Values.TryGetValue(3, out var value) ? value : null)
                .OnPut(3, (o, v) =>
                {
                    if (PropertyTarget(o) is Member m)
                        (m.Put ?? ((x, y) => x.Write(m.Id, y)))(o.Parent, v);
                    else
                        o.Write(3, v);
                });

            LabelObject("Text")
                .Child(257, "Font", "FontDisp").OnPut(257, (o, v) => CopyFont(v, o.Get<AutomationObject>(257)))
                .Method(258, "Value", (o, a) => LinkedVariable(o, 264)?.Get<string>(VarValue) ?? string.Concat(TextStrings(o).Select(TextStringValue)))
                .OnPut(258, (o, v) => { TextStrings(o).Clear(); InsertTextString(o, 0, (string)v, null, null); })
                .Props("259 WordWrap b; 260 WordHyphenation b; 261 FitToFrame b; 262 Alignment s; 276 LineSpacing i; 278 BackMode i; 279 VerticalAlignment s; "
                    + "280 FixedHeightAutoWidth b; 281 MinWidth i; 282 LineCount i")
                .LinksVariable(263, 264)
                .Child(277, "Strings", "TextStrings")
                .Method(266, "InsertString", (o, a) => InsertTextString(o, a[1], (string)a[0], null, a[2]))
                .Method(267, "InsertTextObject", (o, a) => InsertTextCopy(o, Convert.ToInt32(a[1]), (AutomationObject)a[0]))
                .Method(268, "InsertVariable", (o, a) => InsertTextString(o, a[1], null, a[0], a.ElementAtOrDefault(2)))
                .Method(269, "InsertCRLF", (o, a) => InsertTextString(o, a[0], "\r\n", null, a[1]))
                .Method(270, "AppendString", (o, a) => InsertTextString(o, TextStrings(o).Count, (string)a[0], null, a.ElementAtOrDefault(1)))
                .Method(271, "AppendTextObject", (o, a) => InsertTextCopy(o, TextStrings(o).Count, (AutomationObject)a[0]))
                .Method(272, "AppendVariable", (o, a) => InsertTextString(o, TextStrings(o).Count, null, a[0], a.ElementAtOrDefault(1)))
                .Method(273, "AppendCRLF", (o, a) => InsertTextString(o, TextStrings(o).Count, "\r\n", null, a.ElementAtOrDefault(0)))
                .Method(274, "Copy", (o, a) => { File.WriteAllLines(ClipboardFile(o), ObjectLines(new[] { o })); return null; })
                .Method(275, "Paste", (o, a) =>
                {
                    if (File.Exists(ClipboardFile(o)))
                        foreach (var text in LoadObjects(File.ReadAllLines(ClipboardFile(o)), kind => new AutomationObject(kind, o)).Where(t => t.Kind.Name == "Text"))
                            InsertTextCopy(o, Convert.ToInt32(a[0]), text);
                    return null;
                });
            Kind.Declare("TextStrings").Collection(1, typeof(short), 4, 0, 6).ItemsByName(4, enumErrorCode.lppxErrorObjectNotFound)
                .Method(5, "Add", (o, a) => InsertTextString(o.Parent, TextStrings(o.Parent).Count, a[0] as string ?? "", null, null));
            Kind.Declare("TextString").Named(4)
                .Child(1, "Font", "FontDisp").OnPut(1, (o, v) => CopyFont(v, o.Get<AutomationObject>(1)))
                .Props("2 BackColor i; 3 ForeColor i; 4 Data S; 5 VariableName S")
                .OnPut(5, (o, v) => o.Write(5, LinkableVariable(o, v)?.Name ?? ""));

            LabelObject("Barcode")
                .Props("257 BarHeight i; 258 NarrowBarWidth i; 259 Ratio s; 260 CheckMode s; 261 Device b; 265 Symbology s; 267 HRGap i; 268 HRAlignment s; "
                    + "269 HRPosition s; 270 HRCheckCharacter b; 273 HRDevice b; 276 HROutputMask S; 277 NarrowBarWidthDot i; 278 ExtendedDescenders b; 279 Shape i; "
                    + "280 InnerRadius i; 281 BeginAngle i; 282 Angle i; 283 BackMode i; 284 Option i; 285 HRGS1Norm b; 286 DataFormat i; 287 SpaceCorrection i")
                .CheckedEnum<BarcodeSymbology>(265, enumErrorCode.lppxErrorBarcodeEnum)
                .LinksVariable(266, 264)
                .Method(263, "Value", (o, a) => BarcodeValue(o)).OnPut(263, (o, v) => o.Write(263, v))
                .Child(262, "Code2D").Child(271, "HRFont", "FontDisp").OnPut(271, (o, v) => CopyFont(v, o.Get<AutomationObject>(271)))
                .Child(272, "HRText", "Text")
                .Method(274, "CheckValue", (o, a) => BarcodeCheckDigit(BarcodeValue(o)))
                .Method(275, "Is2D", (o, a) => TwoDSymbologies.Contains((BarcodeSymbology)o.Get<short>(265)));
            Kind.Declare("Code2D").Props("1 ModuleX i; 2 ModuleY i; 3 Columns i; 4 Rows i; 5 ECC S; 8 ModuleXDot i; 9 ModuleYDot i")
                .Method(6, "SetOption", (o, a) =>
                {
                    var option = o.Items.FirstOrDefault(i => string.Equals(i.Name, (string)a[0], StringComparison.OrdinalIgnoreCase)) ?? o.AddItem("Code2DOption", (string)a[0]);
                    option.Write(2, a[1]);
                    return null;
                })
                .Method(7, "GetOption", (o, a) => FindObject(o.Items, (string)a[0]).Read(2))
                .Method(10, "OptionsAvailable", (o, a) => o.Strings(o.Items.Select(i => i.Name)));
            Kind.Declare("Code2DOption").Named(1).Props("1 Name S; 2 Value o");

            LabelObject("Image")
                .Props("257 FileName S; 258 VertFlip b; 259 HorzFlip b; 260 Negative b; 261 Brightness s; 264 Ratio s; 266 Contrast s; 267 DefaultFolder b; "
                    + "268 FolderName S; 269 NumColors i; 270 Method s; 271 NumMaxColors i; 272 DefaultFormat S")
                .LinksVariable(262, 263)
                .Method(273, "WriteOriginalFile", (o, a) =>
                {
                    if (!File.Exists(o.Get<string>(257)))
                        return o.App.Fail((int)enumErrorCode.lppxErrorFileNotFoundDat, "Could not find the image file " + o.Get<string>(257));
                    File.Copy(o.Get<string>(257), (string)a[0], true);
                    return true;
                });

            LabelObject("Shape").Props("257 LineWidth i; 261 BackMode i")
                .Method(258, "SetPoints", (o, a) => { SetShapePoints(o, (Array)a[0]); return null; })
                .Method(259, "GetPoints", (o, a) => o.Values.TryGetValue(259, out var points)
                    ? ((string)points).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray() : new int[0])
                .Method(260, "Closed", (o, a) => new short[] { 5, 6, 7, 9 }.Contains(o.Get<short>(ObjType)));

            // EmbedFile, LinkFile and CreateFromNativeOLEObject only keep the file's full path,
            // and ConnectServer only keeps the server name; this stub starts no OLE server and
            // embeds or links no content, unlike the application, which makes a real OLE object
            // from the file or server.
            LabelObject("OLEObject").Props("257 Object o; 261 ConnectedServer b; 262 LinkedFileName S")
                .Method(258, "EmbedFile", (o, a) => EmbedOleFile(o, (string)a[0]))
                .Method(259, "LinkFile", (o, a) => EmbedOleFile(o, (string)a[0]) && KeepValue(o, 262, a[0]))
                .Method(260, "ConnectServer", (o, a) => string.IsNullOrEmpty((string)a[0])
                    ? o.App.Fail((int)enumErrorCode.lppxErrorObjectCantCreate, "No OLE server named") : KeepValue(o, 257, a[0]) && KeepValue(o, 261, true))
                .Method(263, "CreateFromNativeOLEObject", (o, a) => EmbedOleFile(o, (string)a[0]));

            LabelObject("ExtendedObject");
        }

        /// <summary>The members every label object has.</summary>
        private static Kind LabelObject(string name)
        {
            // ShowDialog opens no dialog in this stub and answers true at once, GetPreview renders
            // nothing and gives the same blank 1 x 1 bitmap for every object, and Refresh does
            // nothing, unlike the application, which shows the object's dialog, draws its preview
            // and redraws the object.
            return Kind.Declare(name).Named(ObjName)
                .Props("1 Left i; 2 Top i; 3 Width i; 4 Height i; 5 Name S; 6 Type s; 9 Locked b; 10 Printable b; 11 AnchorPoint i; 12 Rotation i; 13 BackColor i; "
                    + "14 ForeColor i; 18 MarginLeft i; 19 MarginRight i; 20 MarginTop i; 21 MarginBottom i; 23 Visible b; 36 PrintableEx i; 37 PrintableExVarName S; "
                    + "84 Data S; 85 DataSourceNames S; 87 Layers i")
                .CheckedEnum<AnchorPointPosition>(11, enumErrorCode.lppxErrorAnchorPointEnum)
                .CheckedEnum<RotationAngle>(12, enumErrorCode.lppxErrorRotationEnum)
                .Method(15, "Move", (o, a) => KeepValue(o, 1, a[0]) && KeepValue(o, 2, a[1]))
                .Method(16, "Bound", (o, a) => BoundObject(o, a))
                .Method(17, "ShowDialog", (o, a) => true)
                .Method(22, "GetPreview", (o, a) => ObjectPreview())
                .Method(24, "MoveToTop", (o, a) => { o.Parent.Items.Remove(o); o.Parent.Items.Add(o); return null; })
                .Method(25, "MoveToBottom", (o, a) => { o.Parent.Items.Remove(o); o.Parent.Items.Insert(0, o); return null; })
                .Method(80, "PropertyCount", (o, a) => ObjectProperties(o).Count)
                .Method(81, "GetProperty", (o, a) => ObjectProperties(o).ElementAtOrDefault(Convert.ToInt32(a[0])) ?? throw NoObjectProperty(o, a[0]))
                .Method(82, "GetPropertyID", (o, a) => ObjectProperties(o).FirstOrDefault(p => p.Get<int>(4) == Convert.ToInt32(a[0])) ?? throw NoObjectProperty(o, a[0]))
                .Method(83, "Refresh", (o, a) => null)
                .Child(86, "GetFont", "Font");
        }

        /// <summary>A collection over the document's objects of some types.</summary>
        private static Kind TypedObjects(string name, int removeId, params short[] types)
        {
            List<AutomationObject> items(AutomationObject o) => o.Parent.Items.Where(i => types.Contains(i.Get<short>(ObjType))).ToList();
            return Kind.Declare(name)
                .Method(1, "Count", (o, a) => (short)items(o).Count)
                .Method(4, "Item", (o, a) => a[0] is string name ? ItemOrNone(o, items(o), name, enumErrorCode.lppxErrorObjectNotFound) : FindObject(items(o), a[0]))
                .Method(removeId, "Remove", (o, a) => { o.Parent.Items.Remove(FindObject(items(o), a[0])); return null; });
        }

        /// <summary>The item at a 1-based index or with a name.</summary>
        private static AutomationObject FindObject(List<AutomationObject> items, object key)
        {
            return (key is string name ? items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase)) : items.ElementAtOrDefault(Convert.ToInt32(key) - 1))
                ?? throw new HostException((int)enumErrorCode.lppxErrorObjectNotFound, "Could not find object " + key + " in the label");
        }

        /// <summary>The item of a name, or none, with the error given as the last error.</summary>
        private static AutomationObject ItemOrNone(AutomationObject collection, IEnumerable<AutomationObject> items, string name, enumErrorCode error)
        {
            var item = items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
            if (item == null)
                collection.App.Fail((int)error, "Could not find " + name + " in the label");
            return item;
        }

        /// <summary>A collection's Item that answers none for a name no item has (which the library's indexer gives as null).</summary>
        private static Kind ItemsByName(this Kind kind, int itemId, enumErrorCode error)
        {
            return kind.Method(itemId, "Item", (o, a) => a[0] is string name ? ItemOrNone(o, o.Items, name, error) : o.Item(a[0]));
        }

        private static AutomationObject AddObject(AutomationObject docObjects, short type, string key)
        {
            var kind = type == 1 ? "Text" : type == 2 ? "Barcode" : type == 3 ? "Image" : type == 10 ? "OLEObject" : type >= 4 && type <= 11 ? "Shape"
                : type == 13 || type == 14 || type == 15 || type == 17 ? "ExtendedObject"
                : throw new HostException((int)enumErrorCode.lppxErrorDrawObjectEnum, "Cannot create an object of type " + type);
            if (!string.IsNullOrEmpty(key) && FreeObjectName(docObjects, key) != key)
                throw new HostException((int)enumErrorCode.lppxErrorObjectCantCreate, "The label already has an object " + key);
            var item = docObjects.AddItem(kind, string.IsNullOrEmpty(key) ? FreeObjectName(docObjects, kind + 1) : key);
            item.Write(ObjType, type);
            return item;
        }

        /// <summary>The name, or the first free one of its stem followed by a number.</summary>
        private static string FreeObjectName(AutomationObject docObjects, string name)
        {
            var stem = name.TrimEnd("0123456789".ToCharArray());
            for (int n = 1; docObjects.Items.Any(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase)); n++)
                name = stem + n;
            return name;
        }

        private static AutomationObject AddShape(AutomationObject shapes, short type, object[] args)
        {
            var shape = AddObject(shapes.Parent, type, null);
            SetShapePoints(shape, type == 7 ? (Array)args[0] : args);
            if (type != 7)
                BoundObject(shape, args);
            else
            {
                // A polygon is bounded by its points (x, y pairs).
                var points = ((Array)args[0]).Cast<object>().Select(Convert.ToInt32).ToList();
                var (xs, ys) = (points.Where((p, i) => i % 2 == 0).ToList(), points.Where((p, i) => i % 2 == 1).ToList());
                BoundObject(shape, new object[] { xs.Min(), ys.Min(), xs.Max(), ys.Max() });
            }
            return shape;
        }

        private static void SetShapePoints(AutomationObject shape, Array points)
        {
            shape.Values[259] = string.Join(",", points.Cast<object>().Select(Convert.ToInt32));
        }

        private static object BoundObject(AutomationObject o, object[] a)
        {
            KeepValue(o, 1, a[0]);
            KeepValue(o, 2, a[1]);
            KeepValue(o, 3, Convert.ToInt32(a[2]) - Convert.ToInt32(a[0]));
            KeepValue(o, 4, Convert.ToInt32(a[3]) - Convert.ToInt32(a[1]));
            return null;
        }

        private static bool KeepValue(AutomationObject o, int id, object value)
        {
            o.Write(id, value);
            return true;
        }

        /// <summary>A kept enumeration whose values the application checks.</summary>
        private static Kind CheckedEnum<T>(this Kind kind, int id, enumErrorCode code)
        {
            return kind.OnPut(id, (o, v) => o.Write(id, Enum.IsDefined(typeof(T), Convert.ToInt32(v)) ? v : throw new HostException((int)code, v + " is not a " + typeof(T).Name)));
        }

        /// <summary>A variable linked by name (kept) and as an object.</summary>
        private static Kind LinksVariable(this Kind kind, int objectId, int nameId)
        {
            return kind.Props(nameId + " VariableName S").OnPut(nameId, (o, v) => o.Write(nameId, LinkableVariable(o, v)?.Name ?? ""))
                .Method(objectId, "VariableObject", (o, a) => LinkedVariable(o, nameId))
                .OnPut(objectId, (o, v) => o.Write(nameId, LinkableVariable(o, v)?.Name ?? ""));
        }

        /// <summary>The document's variable of a name or the variable itself; none for an empty name, a failure for any other.</summary>
        private static AutomationObject LinkableVariable(AutomationObject o, object key)
        {
            if (key == null || key as string == "")
                return null;
            return DocumentVariable(o, key) ?? throw (key is string
                ? new HostException((int)enumErrorCode.lppxErrorVariableNotFound, "Could not find variable " + key + " in the label")
                : new HostException((int)enumErrorCode.lppxErrorVariableObject, "Expected a variable of the label"));
        }

        private static AutomationObject DocumentVariable(AutomationObject o, object key)
        {
            var document = o;
            while (document.Kind.Name != "Document")
                document = document.Parent;
            return AllVariables(document).FirstOrDefault(v => v == key || key is string name && string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private static AutomationObject LinkedVariable(AutomationObject o, int nameId)
        {
            return DocumentVariable(o, o.Get<string>(nameId));
        }

        private static string BarcodeValue(AutomationObject barcode)
        {
            return LinkedVariable(barcode, 264)?.Get<string>(VarValue) ?? (barcode.Values.TryGetValue(263, out var value) ? (string)value : "");
        }

        /// <summary>The modulo 10 check digit of a numeric value (weights 3 and 1 from the right); none for any other.</summary>
        private static string BarcodeCheckDigit(string value)
        {
            // This stub computes one check digit for every symbology and ignores the barcode's
            // Symbology, unlike the application, whose check character follows the symbology; for
            // "123" the weighted digits are 3*3 + 2*1 + 1*3 = 14, giving (10 - 4) % 10 = 6.
            return value.Length > 0 && value.All(char.IsDigit)
                ? ((10 - value.Reverse().Select((c, i) => (c - '0') * (i % 2 == 0 ? 3 : 1)).Sum() % 10) % 10).ToString() : "";
        }

        private static List<AutomationObject> TextStrings(AutomationObject text)
        {
            return text.Get<AutomationObject>(277).Items;
        }

        private static string TextStringValue(AutomationObject textString)
        {
            return DocumentVariable(textString, textString.Get<string>(5))?.Get<string>(VarValue) ?? textString.Get<string>(4);
        }

        /// <summary>A new string of a text at a position (0-based), with a font (or the text's) and data or a variable's value.</summary>
        private static AutomationObject InsertTextString(AutomationObject text, object position, string data, object variable, object font)
        {
            var textString = new AutomationObject("TextString", text.Get<AutomationObject>(277));
            CopyFont(font ?? text.Get<AutomationObject>(257), textString.Get<AutomationObject>(1));
            if (variable != null)
            {
                textString.Write(5, LinkableVariable(text, variable).Name);
                data = TextStringValue(textString);
            }
            textString.Write(4, data);
            TextStrings(text).Insert(Convert.ToInt32(position), textString);
            return textString;
        }

        /// <summary>Copies of another text's strings at a position.</summary>
        private static object InsertTextCopy(AutomationObject text, int position, AutomationObject other)
        {
            foreach (var textString in TextStrings(other).ToList())
                TextStrings(text).Insert(position++, LoadObjects(ObjectLines(new[] { textString }), kind => new AutomationObject(kind, text.Get<AutomationObject>(277)))[0]);
            return null;
        }

        /// <summary>Copies a font's values to the members of the same names of another font.</summary>
        private static void CopyFont(object from, AutomationObject to)
        {
            var font = (AutomationObject)from;
            foreach (var entry in font.Values.ToList())
            {
                if (to.Kind.Find(font.Kind.Members[entry.Key].Name) is Member member)
                    to.Values[member.Id] = entry.Value;
            }
        }

        /// <summary>The properties of an object: those of every label object and those of its kind.</summary>
        private static List<AutomationObject> ObjectProperties(AutomationObject o)
        {
            if (o.Items.Count == 0)
            {
                foreach (int id in Enum.GetValues(typeof(enumIDocPropertiesID)))
                {
                    if (ObjectPropertyName(o, id) is string name)
                    {
                        var property = o.AddItem("DocObjectProperty", name);
                        property.Write(4, id);
                    }
                }
            }
            return o.Items;
        }

        /// <summary>A property's name without its family (IDocObject, Text, Shape, ...) if the object has it.</summary>
        private static string ObjectPropertyName(AutomationObject o, int id)
        {
            var name = Enum.GetName(typeof(enumIDocPropertiesID), id).Substring(4);
            var own = o.Kind.Name == "ExtendedObject" ? new[] { "ListField", "RichText", "TextArt", null, "GridField" }[o.Get<short>(ObjType) - 13] : o.Kind.Name;
            var family = new[] { "IDocObject", "TextArt", own }.FirstOrDefault(f => name.StartsWith(f));
            return family == "IDocObject" || family == own ? name.Substring(family.Length) : null;
        }

        /// <summary>The kept member of the object that a property names, whose value the property answers.</summary>
        private static Member PropertyTarget(AutomationObject property)
        {
            var member = property.Parent.Kind.Find(ObjectPropertyName(property.Parent, property.Get<int>(4)));
            return member?.Call == null && member?.ChildKind == null ? member : null;
        }

        private static HostException NoObjectProperty(AutomationObject o, object key)
        {
            return new HostException((int)enumErrorCode.lppxErrorPropertyDependency, o.Kind.Name + " has no property " + key);
        }

        /// <summary>A blank 1 x 1 bitmap file.</summary>
        private static byte[] ObjectPreview()
        {
            var bitmap = new byte[58];
            bitmap[0] = (byte)'B';
            bitmap[1] = (byte)'M';
            foreach (var (at, value) in new[] { (2, 58), (10, 54), (14, 40), (18, 1), (22, 1), (26, 1 | 24 << 16), (34, 4), (54, 0xFFFFFF) })
                BitConverter.GetBytes(value).CopyTo(bitmap, at);
            return bitmap;
        }

        private static bool EmbedOleFile(AutomationObject ole, string path)
        {
            return File.Exists(path) ? KeepValue(ole, 257, Path.GetFullPath(path))
                : ole.App.Fail((int)enumErrorCode.lppxErrorFileNotFoundDat, "Could not find the file " + path);
        }

        private static string ClipboardFile(AutomationObject o)
        {
            return Path.Combine(o.App.Folder("Clipboard"), "clipboard.txt");
        }

        /// <summary>
        /// Objects as lines: "path TAB kind" for an object, "path TAB dispid TAB value" for a kept value.
        /// The n-th object's path is n; a child adds ".dispid", an item "/index".
        /// </summary>
        private static List<string> ObjectLines(IEnumerable<AutomationObject> objects)
        {
            var lines = new List<string>();
            void save(AutomationObject o, string path)
            {
                lines.Add(path + "\t" + o.Kind.Name);
                foreach (var entry in o.Values)
                {
                    if (entry.Value is AutomationObject child)
                        save(child, path + "." + entry.Key);
                    else
                        lines.Add(path + "\t" + entry.Key + "\t" + Uri.EscapeDataString(Convert.ToString(entry.Value, CultureInfo.InvariantCulture)));
                }
                for (int i = 0; i < o.Items.Count; i++)
                    save(o.Items[i], path + "/" + i);
            }
            int n = 0;
            foreach (var o in objects)
                save(o, (n++).ToString());
            return lines;
        }

        /// <summary>The objects of such lines, each made by make from its kind.</summary>
        private static List<AutomationObject> LoadObjects(IEnumerable<string> lines, Func<string, AutomationObject> make)
        {
            var objects = new Dictionary<string, AutomationObject>();
            var made = new List<AutomationObject>();
            foreach (var field in lines.Select(line => line.Split('\t')))
            {
                int cut = field[0].LastIndexOfAny(new[] { '.', '/' });
                if (field.Length == 3)
                    objects[field[0]].Write(int.Parse(field[1]), Uri.UnescapeDataString(field[2]));
                else if (cut < 0)
                    made.Add(objects[field[0]] = make(field[1]));
                else
                {
                    var parent = objects[field[0].Substring(0, cut)];
                    var o = objects[field[0]] = new AutomationObject(field[1], parent);
                    if (field[0][cut] == '/')
                        parent.Items.Add(o);
                    else
                        parent.Values[int.Parse(field[0].Substring(cut + 1))] = o;
                }
            }
            return made;
        }

        /// <summary>Adds the objects of a file to the document under free names; answers [stored name, new name] for each.</summary>
        private static List<string[]> RestoreObjects(AutomationObject docObjects, string path, bool delete)
        {
            if (!File.Exists(path))
                throw new HostException((int)enumErrorCode.lppxErrorFileNotFoundDat, "Could not find the file " + path);
            var restored = AddObjects(docObjects, File.ReadAllLines(path));
            if (delete)
                File.Delete(path);
            return restored;
        }

        /// <summary>Adds the objects of such lines to the document under free names; answers [stored name, new name] for each.</summary>
        private static List<string[]> AddObjects(AutomationObject docObjects, IEnumerable<string> lines)
        {
            return LoadObjects(lines, kind => docObjects.AddItem(kind, "")).Select(o =>
            {
                var stored = o.Name;
                o.Name = "";
                o.Name = FreeObjectName(docObjects, stored);
                return new[] { stored, o.Name };
            }).ToList();
        }
    }
}
