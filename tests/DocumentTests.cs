/*
 * Covers the Documents collection and single documents. The first test opens, imports, streams,
 * indexes, saves and closes labels. The second sets document properties, saves with SaveAs and
 * reads them back from the reopened copy. The third prints: each print call appends a block to the
 * port's spool file, and previews and images come out as blank pictures whose size follows the
 * label format. Every test works in its own Host folder and ends with Quit.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Fenritor.Obtadex;
using Fenritor.Obtadex.Enums;
using Xunit;

namespace Tests
{
    public class DocumentTests
    {
        [Fact]
        public void DocumentsOpenAddAndCloseLabels()
        {
            using var host = new Host();
            var app = new Application();
            var docs = app.Documents;
            docs.Add("New");
            // Opening with readOnly set is reflected in the document's ReadOnly property.
            Assert.True(docs.Open(host.Path_("sample.lab"), readOnly: true).ReadOnly);
            docs.Import(host.Path_("products.lab"), "lab");
            docs.SelectOpen(host.Path_("sample.lab"), IntPtr.Zero);
            var streamed = docs.OpenFromStream(new MemoryStream(File.ReadAllBytes(host.Path_("sample.lab"))), "streamed.lab");
            Assert.Equal("Widget", streamed.Variables["PRODUCT"].Value);
            Assert.Throws<ArgumentException>(() => docs.OpenFromCloud(CloudPluginDriveId.OneDrive, "me@example.com", "labels/sample.lab"));
            Assert.Equal((int)enumErrorCode.lppxErrorFileNotFoundLab, app.GetLastError());
            // There are five documents because Add, Open, Import, SelectOpen and OpenFromStream
            // each add one; the failed cloud open adds none.
            Assert.Equal(5, docs.Count);
            Assert.Equal("New", docs[0].Name);
            Assert.Same(streamed, docs["streamed.lab"]);
            // The most recently opened document becomes the active one.
            Assert.Same(streamed, app.ActiveDocument);
            Assert.Equal("New sample.lab products.lab sample.lab streamed.lab", string.Join(" ", docs.Select(d => d.Name)));
            // An index past the end gives null, while an unknown name throws.
            Assert.Null(docs[5]);
            Assert.Throws<ArgumentException>(() => docs["other.lab"]);
            docs.SaveAll();
            // SaveAll writes the untitled New document into the host folder as New.lab.
            Assert.True(File.Exists(host.Path_("New.lab")));
            docs.CloseAll();
            Assert.Equal(0, docs.Count);
            // CloseAll also clears the active document.
            Assert.Null(app.ActiveDocument);
            app.Quit();
        }
    
        [Fact]
        public void DocumentSavesWhatWasSetAndOpensItAgain()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            Assert.False(doc.IsModified);
            doc.ViewMode = ViewModeType.Value;
            doc.WindowState = enumWindowState.lppxMaximized;
            doc.TriggerForm = TriggerFormType.ForEachLabel;
            doc.ViewOrientation = RotationType.UpsideDown;
            doc.HorzPrintOffset = 12;
            doc.LayersPrinted = enumLayers.lppxLayerBody1;
            doc.PrintName = "job";
            doc.Database.QueryFileName = "products.qry";
            // Rotate(90) turns the UpsideDown orientation into NinetyDegreesLeft, as the reopened
            // copy shows.
            doc.Rotate(90);
            doc.Passwords("owner", "print");
            // Insert merges products.lab into this label, returns 0 and brings the variable count
            // to 4.
            Assert.Equal(0, doc.Insert(host.Path_("products.lab")));
            Assert.Equal(4, doc.Variables.Count);
            ((Free)doc.Variables["PRODUCT"]).FormPrompt = "Product?";
            var caption = doc.DocObjects.Texts.Add("Caption");
            (caption.Value, caption.FontName) = ("Lot ", "Arial");
            // AppendVariable links LOT into the caption, so the caption text follows the variable:
            // Lot A100 now, and Lot B1 once LOT changes.
            caption.AppendVariable(doc.Variables["LOT"], caption.Font);
            doc.BuiltInDocumentProperties["Title"].Value = "Copy";
            Assert.True(doc.IsModified);
            // SaveAs renames the document to the new file name and clears IsModified.
            Assert.Equal(0, doc.SaveAs(host.Path_("copy.lab")));
            Assert.Equal(("copy.lab", false), (doc.Name, doc.IsModified));
            doc.Close(false);
            var other = app.Documents.Add("Other");
            var copy = app.Documents.Open(host.Path_("copy.lab"), readOnly: true);
            Assert.Equal(0, app.GetLastError());
            // Every property set before saving survives the round trip through copy.lab.
            Assert.Equal((ViewModeType.Value, enumWindowState.lppxMaximized, TriggerFormType.ForEachLabel, RotationType.NinetyDegreesLeft, 12, enumLayers.lppxLayerBody1, "job"),
                (copy.ViewMode, copy.WindowState, copy.TriggerForm, copy.ViewOrientation, copy.HorzPrintOffset, copy.LayersPrinted, copy.PrintName));
            Assert.Equal("Product?", ((Free)copy.Variables["PRODUCT"]).FormPrompt);
            Assert.Equal("Name=Products", copy.Database.ConnectionString);
            var text = copy.DocObjects.Texts["Caption"];
            Assert.Equal(((short)1, "Lot A100", "Arial", (object)"Copy", (object)0), (copy.DocObjects.Count, text.Value, text.FontName, copy.BuiltInDocumentProperties["Title"].Value, copy.BuiltInDocumentProperties["Revision Number"].Value));
            copy.Variables["LOT"].Value = "B1";
            Assert.Equal(("Lot B1", true), (text.Value, copy.IsModified));
            // Saving a read-only document returns lppxErrorReadonlyOpenDismissed.
            Assert.Equal((int)enumErrorCode.lppxErrorReadonlyOpenDismissed, copy.Save());
            other.Activate();
            Assert.Same(other, app.ActiveDocument);
            // Close(true) on a never-saved document saves it into DefaultFilePath, and the
            // property reads back as it was set.
            app.DefaultFilePath = Directory.CreateDirectory(host.Path_("saved")).FullName;
            other.Close(true);
            Assert.True(File.Exists(host.Path_("saved/Other.lab")));
            Assert.Equal(host.Path_("saved"), app.DefaultFilePath);
            Assert.Throws<ArgumentException>(() => copy.Insert(host.Path_("missing.lab")));
            app.Quit();
        }

        [Fact]
        public void PrintingAppendsToThePortAndImagesAreBlankLabels()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            doc.Format.LabelWidth = 400;
            doc.Format.LabelHeight = 200;
            // PrintLabel(2, 2) puts four labels in the spool.
            Assert.Equal(0, doc.PrintLabel(2, 2));
            Assert.Equal(0, doc.PrintDocument(1));
            Assert.True(doc.PrintDocumentEx(1, 1, 1, 1, 1, 0, 1, enumPrintMode.PrintModeDirect, ""));
            Assert.Equal(0, doc.FormFeed());
            Assert.True(doc.PrintLabelToPDF(host.Path_("out.pdf"), 3));
            var merged = app.Documents.Open(host.Path_("products.lab"));
            // RefreshDatabaseBeforePrinting makes Merge reread products.csv, so the row appended
            // after the label was opened is printed too.
            merged.RefreshDatabaseBeforePrinting = true;
            File.AppendAllText(host.Path_("products.csv"), "1004,Grey widget\n");
            Assert.Equal(0, merged.Merge(1));
            var spool = host.Spool("LPT1:");
            // Each call writes a header line that starts with its name, followed by indented lines
            // carrying the label's variables.
            Assert.Equal(new[] { "PrintLabel", "PrintDocument", "PrintDocumentEx", "FormFeed", "Merge" }, spool.Split('\n').Where(l => !l.StartsWith(" ") && l != "").Select(l => l.Split(' ')[0]));
            // LOT=A100 appears once per printed label: 4 from PrintLabel(2, 2), one each from
            // PrintDocument and PrintDocumentEx, none from FormFeed, and 4 from the merge, whose
            // data now includes the appended row.
            Assert.Equal(4 + 1 + 1 + 4, spool.Split(new[] { "LOT=A100" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("  SKU=1004", spool);
            Assert.Equal(3, File.ReadAllText(host.Path_("out.pdf")).Split(new[] { "PRODUCT=Widget" }, StringSplitOptions.None).Length - 1);
            // Picture sizes follow the 400 by 200 label: the preview at 100 is 4 by 2, and
            // CopyImageToFile with 200 gives 8 by 4.
            Assert.Equal(new Size(4, 2), doc.GetPreview(true, true, 100).Size);
            Assert.True(doc.CopyToClipboard());
            Assert.Equal(new Size(8, 4), Image.FromFile(doc.CopyImageToFile(BitsPerPixel.Bits8, ImageFormat.Png, 0, 200, host.Path_("label.png"))).Size);
            doc.Printer.Name = "Nowhere";
            // An unknown printer name makes PrintLabel return lppxErrorPrinterNotFound instead of
            // throwing.
            Assert.Equal((short)enumErrorCode.lppxErrorPrinterNotFound, doc.PrintLabel(1));
            app.Quit();
        }
    }
}
