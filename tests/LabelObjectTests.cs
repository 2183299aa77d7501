/*
 * Exercises a document's DocObjects and the typed wrappers it hands back. The tests add objects of
 * each type, find them by name or index, copy and paste them, and store them to a file and restore
 * them. They also cover the properties every object shares and the property table behind them,
 * texts built from strings, variables and other texts, linear and 2D barcodes, and images, shapes,
 * OLE objects and extended objects. Which wrapper class comes back follows the type the
 * application reports for the object. A refused edit throws ArgumentException, leaves its error
 * code and keeps the old value.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Fenritor.Obtadex;
using Fenritor.Obtadex.Enums;
using Fenritor.Obtadex.Objects;
using Xunit;

namespace Tests
{
    public class LabelObjectTests
    {
        [Fact]
        public void AddsFindsCopiesStoresAndRestoresALabelsObjects()
        {
            using var host = new Host();
            var app = new Application();
            var objects = app.Documents.Add("objects").DocObjects;
            var types = new[] { DocObjectType.Text, DocObjectType.BarCode, DocObjectType.Image, DocObjectType.Rectangle, DocObjectType.OLEObject, DocObjectType.TextArt };
            // Each object is named after its type, so later lookups can use the enum name.
            foreach (var type in types)
                objects.Add(type, type.ToString());
            // Objects enumerate in the order they were added, and each reports the type it was
            // created with.
            Assert.Equal(types, objects.Select(o => o.Type).ToArray());
            Assert.IsType<Barcode>(objects["BarCode"]);
            // TextArt, at index 5, has no wrapper of its own and comes back as ExtendedObject.
            Assert.IsType<ExtendedObject>(objects[5]);
            Assert.Same(objects["Text"], objects.Texts[0]);
            // Each typed sub-collection holds only objects of its own kind, one of each here.
            Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { objects.Texts.Count, objects.Barcodes.Count, objects.Images.Count, objects.Shapes.Count, objects.OLEObjects.Count });
            // "text" clashes with the existing "Text", so names are matched regardless of case,
            // and the failed creation leaves lppxErrorObjectCantCreate.
            Assert.Throws<ArgumentException>(() => objects.Add(DocObjectType.Text, "text"));
            Assert.Equal((int)enumErrorCode.lppxErrorObjectCantCreate, app.GetLastError());

            // The clipboard starts empty, and Copy fills it.
            Assert.False(objects.ClipboardAvailable);
            objects.Copy(new[] { "Text", "BarCode" });
            Assert.True(objects.ClipboardAvailable);
            // Pasting appends a number to names that are already taken, so Text comes back as
            // Text1.
            Assert.Equal(new[] { "Text1", "BarCode1" }, objects.Paste());
            // Store writes the named objects to a file and returns its path; the Restore call
            // below reads them back and deletes that file.
            var file = objects.Store(new[] { "Image", "Rectangle" });
            objects.Remove("Image");
            objects.Remove(0);
            var restored = (object[,])objects.Restore(file, true);
            // Restore returns pairs of stored and resulting names. Image keeps its name because it
            // was removed, while Rectangle still exists and the restored one becomes Rectangle1.
            // Remove(0) took out Text, the first object.
            Assert.Equal(new object[] { "Image", "Image", "Rectangle", "Rectangle1" }, restored.Cast<object>());
            Assert.False(File.Exists(file));
            // Restored objects are placed at the end of the list.
            Assert.Equal("BarCode Rectangle OLEObject TextArt Text1 BarCode1 Image Rectangle1", string.Join(" ", objects.Select(o => o.Name)));
            Assert.IsType<Shape>(objects["Rectangle1"]);
            app.Quit();
        }

        [Fact]
        public void EditsWhatEveryObjectHas()
        {
            using var host = new Host();
            var app = new Application();
            var objects = app.Documents.Add("common").DocObjects;
            var text = objects.Texts.Add("Title");
            var frame = objects.Shapes.AddRectangle(0, 0, 100, 50);
            // Move sets Left and Top only, so Width and Height are set separately.
            text.Move(10, 20);
            text.Width = 300;
            text.Height = 40;
            frame.Bound(5, 5, 405, 105);
            // Bound takes two corners, so 5,5 to 405,105 gives a width of 400 and a height of 100.
            Assert.Equal(new[] { 10, 20, 300, 40, 5, 5, 400, 100 }, new[] { text.Left, text.Top, text.Width, text.Height, frame.Left, frame.Top, frame.Width, frame.Height });
            text.Name = "Heading";
            (text.Locked, text.Printable, text.Visible, text.AnchorPoint, text.Rotation) = (true, true, true, AnchorPointPosition.Center, RotationAngle.Angle90);
            (text.MarginLeft, text.MarginRight, text.MarginTop, text.MarginBottom) = (1, 2, 3, 4);
            (text.BackColor, text.ForeColor, text.PrintableEx, text.PrintableExVarName) = (Color.Yellow, Color.Navy, enumPrintableEx.Conditional, "SHOW");
            (text.Data, text.DataSourceNames, text.Layers) = ("data", "A;B", enumLayers.lppxLayerBody1);
            Assert.Equal((true, true, true, AnchorPointPosition.Center, RotationAngle.Angle90), (text.Locked, text.Printable, text.Visible, text.AnchorPoint, text.Rotation));
            Assert.Equal((1, 2, 3, 4), (text.MarginLeft, text.MarginRight, text.MarginTop, text.MarginBottom));
            // Colours are compared through ToArgb because a Color read back need not equal a named
            // Color such as Color.Yellow under Equals.
            Assert.Equal((Color.Yellow.ToArgb(), Color.Navy.ToArgb(), enumPrintableEx.Conditional, "SHOW"), (text.BackColor.ToArgb(), text.ForeColor.ToArgb(), text.PrintableEx, text.PrintableExVarName));
            Assert.Equal(("data", "A;B", enumLayers.lppxLayerBody1), (text.Data, text.DataSourceNames, text.Layers));
            Assert.Same(text, objects["Heading"]);

            text.MoveToTop();
            // With two objects, MoveToTop puts the text at index 1, the end of the list, and
            // MoveToBottom moves it to index 0.
            Assert.Same(text, objects[1]);
            text.MoveToBottom();
            Assert.Same(text, objects[0]);
            Assert.True(text.ShowDialog(IntPtr.Zero));
            // GetPreview returns bitmap bytes, and the first two are the BMP signature "BM".
            Assert.Equal("BM", new string(text.GetPreview(true, 100).Take(2).Select(b => (char)b).ToArray()));
            text.Refresh();
            // GetFont hands back a font object whose settings read back exactly as assigned,
            // including the decimal size and the weight as a short.
            var font = frame.GetFont(0);
            (font.Name, font.Size, font.Bold, font.Strikethrough, font.Weight) = ("Arial", 12.5m, true, true, 700);
            Assert.Equal(("Arial", 12.5m, true, true, (short)700), (font.Name, font.Size, font.Bold, font.Strikethrough, font.Weight));

            // A text object exposes 45 properties.
            Assert.Equal(45, text.PropertyCount);
            // GetPropertyID returns a live property: setting its Value renames the object.
            var name = text.GetPropertyID(enumIDocPropertiesID.objsIDocObjectName);
            Assert.Equal(("Name", "Heading"), (name.Name, name.Value));
            name.Value = "Title";
            Assert.Equal("Title", text.Name);
            // Index 3 of the property list is the front colour property, as its ID shows, and each
            // of its fields reads back as set.
            var front = text.GetProperty(3);
            (front.Value, front.Tag, front.Locked, front.Hidden, front.Entries) = (7, "tag", true, true, "1;2");
            Assert.Equal(((object)7, (object)"tag", true, true, "1;2", (int)enumIDocPropertiesID.objsIDocObjectFrontColor), (front.Value, front.Tag, front.Locked, front.Hidden, front.Entries, front.ID));
            // Asking a rectangle for a text-only property throws and leaves
            // lppxErrorPropertyDependency.
            Assert.Throws<ArgumentException>(() => frame.GetPropertyID(enumIDocPropertiesID.objsTextLineCount));
            Assert.Equal((int)enumErrorCode.lppxErrorPropertyDependency, app.GetLastError());
            // An angle outside the enum is refused, and the rotation stays at 90.
            Assert.Throws<ArgumentException>(() => text.Rotation = (RotationAngle)45);
            Assert.Equal(RotationAngle.Angle90, text.Rotation);
            app.Quit();
        }

        [Fact]
        public void WritesATextFromStringsVariablesAndOtherTexts()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Add("text");
            var product = doc.Variables.Add(DataSourceType.Free, "PRODUCT");
            product.Value = "Bolt";
            var texts = doc.DocObjects.Texts;
            var (title, note) = (texts.Add("Title"), texts.Add("Note"));
            (title.Value, title.WordWrap, title.WordHyphenation, title.FitToFrame, title.Alignment, title.LineSpacing) = ("Hello", true, true, true, Alignment.Center, 2);
            (title.FontName, title.FontHeight, title.FontWidth, title.Bold, title.Italic, title.Underline) = ("Arial", 12.5f, 80, true, true, true);
            Assert.Equal(("Hello", true, true, true, Alignment.Center, 2), (title.Value, title.WordWrap, title.WordHyphenation, title.FitToFrame, title.Alignment, title.LineSpacing));
            Assert.Equal(("Arial", 12.5f, 80, true, true, true, true), (title.FontName, title.FontHeight, title.FontWidth, title.Bold, title.Italic, title.Underline, title.IsScalable));

            note.Value = "!";
            // AppendString returns the new string part, whose Data is the appended text.
            Assert.Equal(" new", title.AppendString(" new", null).Data);
            // Insert positions count parts, not characters. "Hello new" gets a line break and
            // PRODUCT at the end; ">" goes in at part 0, PRODUCT at part 1 and a line break at
            // part 2; finally Note is added at the end and at part 0.
            title.AppendCRLF(null);
            title.AppendVariable(product, title.Font);
            title.InsertString(">", 0, title.Font);
            title.InsertVariable(product, 1, null);
            title.InsertCRLF(2, title.Font);
            title.AppendTextObject(note);
            title.InsertTextObject(note, 0);
            Assert.Equal("!>Bolt\r\nHello new\r\nBolt!", title.Value);
            var strings = title.Strings;
            // The nine parts are !, >, Bolt, a line break, Hello, " new", a line break, Bolt and
            // !, so strings[2] is the first PRODUCT part.
            Assert.Equal(9, strings.Count);
            (strings[2].ForeColor, strings[2].BackColor, strings[2].Font.Name) = (Color.Red, Color.White, "Courier");
            // Changing one part's font leaves the neighbouring part in Arial.
            Assert.Equal((Color.Red.ToArgb(), Color.White.ToArgb(), "Courier", "Arial"), (strings[2].ForeColor.ToArgb(), strings[2].BackColor.ToArgb(), strings[2].Font.Name, strings[3].Font.Name));
            Assert.Equal(("PRODUCT", "Bolt"), (strings[2].VariableName, strings[2].Data));
            product.Value = "Nut";
            // Variable parts follow the variable, so both Bolt parts become Nut.
            Assert.Equal("!>Nut\r\nHello new\r\nNut!", title.Value);

            var copy = texts.Add("Copy");
            title.Copy();
            // Paste at 0 into the empty text gives it the same value as the copied one.
            copy.Paste(0);
            Assert.Equal(title.Value, copy.Value);
            // Assigning VariableObject links the text to that variable, and the text takes its
            // name and value.
            note.VariableObject = product;
            Assert.Equal(("PRODUCT", "Nut"), (note.VariableName, note.Value));
            Assert.IsType<Free>(note.VariableObject);
            // Linking to an unknown variable throws, leaves lppxErrorVariableNotFound and keeps
            // PRODUCT as the linked name.
            Assert.Throws<ArgumentException>(() => note.VariableName = "PRICE");
            Assert.Equal((int)enumErrorCode.lppxErrorVariableNotFound, app.GetLastError());
            Assert.Equal("PRODUCT", note.VariableName);
            app.Quit();
        }

        [Fact]
        public void SetsUpLinearAndTwoDimensionalBarcodes()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Add("codes");
            var sku = doc.Variables.Add(DataSourceType.Free, "SKU");
            sku.Value = "400638133393";
            // Barcodes can be added through DocObjects.Add and cast, or through the Barcodes
            // sub-collection.
            var ean = (Barcode)doc.DocObjects.Add(DocObjectType.BarCode, "Ean");
            var qr = doc.DocObjects.Barcodes.Add("Qr");
            (ean.Symbology, ean.Value, ean.BarHeight, ean.NarrowBarWidth, ean.NarrowBarWidthDot, ean.Ratio, ean.CheckMode) = (BarcodeSymbology.EAN13, "400638133393", 300, 3, 2, 25, BarcodeCheckMode.Mod10);
            (ean.HRPosition, ean.HRAlignment, ean.HRCheckCharacter, ean.HRFont.Name, ean.HRFont.Size) = (HumanReadablePosition.Below, Alignment.Center, true, "OCR-B", 8m);
            Assert.Equal((BarcodeSymbology.EAN13, "400638133393", 300, 3, 2, (short)25, BarcodeCheckMode.Mod10), (ean.Symbology, ean.Value, ean.BarHeight, ean.NarrowBarWidth, ean.NarrowBarWidthDot, ean.Ratio, ean.CheckMode));
            Assert.Equal((HumanReadablePosition.Below, Alignment.Center, true, "OCR-B", 8m), (ean.HRPosition, ean.HRAlignment, ean.HRCheckCharacter, ean.HRFont.Name, ean.HRFont.Size));
            // CheckValue is the EAN-13 check digit: the alternating 1 and 3 weighted sum of the 12
            // digits is 89, and 1 brings it to 90. A linear symbology gives Is2D false.
            Assert.Equal(("1", false), (ean.CheckValue, ean.Is2D));

            qr.Symbology = BarcodeSymbology.Qrcode;
            qr.VariableObject = sku;
            // Linking the QR code to SKU gives it the variable's value, and Is2D follows from the
            // 2D symbology.
            Assert.Equal(("SKU", "400638133393", true), (qr.VariableName, qr.Value, qr.Is2D));
            var code = qr.Code2D;
            (code.ModuleX, code.ModuleY, code.Rows, code.Columns, code.ECC) = (4, 4, 21, 21, "M");
            code.SetOption("Mask", 3);
            code.SetOption("Version", 2);
            // GetOption returns what SetOption stored for that name.
            Assert.Equal((4, 4, 21, 21, "M", (object)3), (code.ModuleX, code.ModuleY, code.Rows, code.Columns, code.ECC, code.GetOption("Mask")));
            Assert.Equal(new[] { "Mask", "Version" }, code.OptionsAvailable);
            // An undefined symbology value is refused with lppxErrorBarcodeEnum, and the QR
            // symbology is kept.
            Assert.Throws<ArgumentException>(() => qr.Symbology = (BarcodeSymbology)1);
            Assert.Equal((int)enumErrorCode.lppxErrorBarcodeEnum, app.GetLastError());
            Assert.Equal(BarcodeSymbology.Qrcode, qr.Symbology);
            app.Quit();
        }

        [Fact]
        public void PlacesImagesShapesOleAndExtendedObjects()
        {
            using var host = new Host();
            var app = new Application();
            var objects = app.Documents.Add("graphics").DocObjects;
            var (logo, blank) = (objects.Images.Add("Logo"), objects.Images.Add("Blank"));
            (logo.FileName, logo.VertFlip, logo.HorzFlip, logo.Negative, logo.Brightness, logo.Contrast, logo.NumColors) = (host.Path_("products.csv"), true, true, true, 20, -10, 256);
            // Any existing file is accepted as the image source here, and the flags and levels
            // read back as set.
            Assert.Equal((host.Path_("products.csv"), true, true, true, (short)20, (short)-10, 256), (logo.FileName, logo.VertFlip, logo.HorzFlip, logo.Negative, logo.Brightness, logo.Contrast, logo.NumColors));
            // WriteOriginalFile writes the source file back out with its content unchanged.
            Assert.True(logo.WriteOriginalFile(host.Path_("copy.csv")));
            Assert.Equal(File.ReadAllText(host.Path_("products.csv")), File.ReadAllText(host.Path_("copy.csv")));
            // An image without a file has nothing to write; the call returns false and leaves
            // lppxErrorFileNotFoundDat.
            Assert.False(blank.WriteOriginalFile(host.Path_("blank.bmp")));
            Assert.Equal((int)enumErrorCode.lppxErrorFileNotFoundDat, app.GetLastError());

            var shapes = objects.Shapes;
            var line = shapes.AddLine(0, 0, 100, 0);
            shapes.AddOblique(0, 0, 100, 100);
            shapes.AddRectangle(0, 0, 50, 20);
            shapes.AddRoundRect(0, 0, 50, 20, 5);
            shapes.AddEllipse(0, 0, 50, 20);
            // AddPolygon takes a flat array of x, y pairs: here three points.
            var polygon = shapes.AddPolygon(new[] { 0, 0, 10, 0, 5, 8 });
            Assert.Equal(new[] { DocObjectType.Line, DocObjectType.Oblique, DocObjectType.Rectangle, DocObjectType.RoundRect, DocObjectType.Ellipse, DocObjectType.Polygon }, shapes.Select(s => s.Type).ToArray());
            // Line and oblique are open shapes, and the other four are closed.
            Assert.Equal(new[] { false, false, true, true, true, true }, shapes.Select(s => s.Closed));
            Assert.Equal(new[] { 0, 0, 10, 0, 5, 8 }, polygon.GetPoints().Cast<int>());
            // Polygon bounds come from its points: x runs from 0 to 10 and y from 0 to 8.
            Assert.Equal((0, 0, 10, 8), (polygon.Left, polygon.Top, polygon.Width, polygon.Height));
            line.SetPoints(new[] { 0, 0, 50, 50 });
            line.LineWidth = 3;
            Assert.Equal(new[] { 0, 0, 50, 50 }, line.GetPoints().Cast<int>());
            Assert.Equal((3, 100), (line.LineWidth, line.Width));
            // Removing Shape1 leaves five of the six shapes.
            shapes.Remove("Shape1");
            Assert.Equal(5, shapes.Count);

            var ole = (OLEObject)objects.Add(DocObjectType.OLEObject, "Sheet");
            // EmbedFile records the file path as Object, LinkFile records it as LinkedFileName,
            // and a missing file is refused.
            Assert.True(ole.EmbedFile(host.Path_("products.csv")));
            Assert.Equal(host.Path_("products.csv"), ole.Object);
            Assert.True(ole.LinkFile(host.Path_("products2.csv")));
            Assert.Equal(host.Path_("products2.csv"), ole.LinkedFileName);
            Assert.False(ole.EmbedFile(host.Path_("missing.csv")));
            // ConnectServer takes a program identifier and marks the object as connected.
            Assert.True(ole.ConnectServer("Excel.Application"));
            Assert.True(ole.IsConnectedToServer);
            // Objects added through DocObjects can also be found through the OLEObjects
            // sub-collection.
            Assert.Same(ole, objects.OLEObjects["Sheet"]);

            var art = (ExtendedObject)objects.Add(DocObjectType.TextArt, "Art");
            (art.Width, art.Data) = (80, "curve");
            Assert.Equal((DocObjectType.TextArt, 80, "curve"), (art.Type, art.Width, art.Data));
            // An object's Parent is the DocObjects collection it was added through.
            Assert.Same(objects, art.Parent);
            app.Quit();
        }
    

        [Fact]
        public void ChoosesWrappersByReportedTypeAndPassesStringsColoursAndKeysAsTheApplicationDoes()
        {
            using var host = new Host();
            var app = new Application();
            var objects = app.Documents.Add("rules").DocObjects;
            objects.Shapes.AddEllipse(0, 0, 10, 10);
            objects.Add(DocObjectType.Polyline, "Path");
            objects.Add(DocObjectType.GridField, "Grid");
            var text = objects.Texts.Add("Title");
            // Ellipse and Polyline both get the Shape wrapper, and GridField falls back to
            // ExtendedObject, as the reported type decides.
            Assert.Equal(new[] { typeof(Shape), typeof(Shape), typeof(ExtendedObject), typeof(Text) }, objects.Select(o => o.GetType()).ToArray());

            // Inserting b and then a at index 0 puts a first, so appending c gives abc.
            text.InsertString("b", 0, text.Font);
            text.InsertString("a", 0, text.Font);
            Assert.Equal(("c", "abc"), (text.AppendString("c", null).Data, text.Value));

            text.BackColor = Color.FromArgb(0x12, 0x34, 0x56);
            // The raw BackColor property holds the colour with red in the low byte, so RGB 0x12,
            // 0x34, 0x56 reads 0x563412, and the BackColor wrapper converts it back.
            Assert.Equal(0x563412, text.GetPropertyID(enumIDocPropertiesID.objsIDocObjectBackColor).Value);
            Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56).ToArgb(), text.BackColor.ToArgb());

            // Copy accepts the names in an object array as well as in a string array.
            objects.Copy(new object[] { "Title", "Path", "Grid" });
            Assert.Equal(new[] { "Title1", "Path1", "Grid1" }, objects.Paste());
            // Copying with a missing name throws and leaves lppxErrorObjectNotFound without
            // changing the clipboard, so the next paste repeats the three objects with the suffix
            // 2.
            Assert.Throws<ArgumentException>(() => objects.Copy(new[] { "Title", "Nothing" }));
            Assert.Equal((int)enumErrorCode.lppxErrorObjectNotFound, app.GetLastError());
            Assert.Equal(new[] { "Title2", "Path2", "Grid2" }, objects.Paste());
            app.Quit();
        }
    }
}
