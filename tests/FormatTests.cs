/*
 * Tests label formats. A document's format can be saved as a named stock under a type, which
 * FormatSystem then lists and returns with values such as its column count. A stock can be loaded
 * into a format by type and name. The second test covers Check's messages about fit, SaveStock
 * refusing a stock without a name, and background images loaded from bytes.
 */
using Fenritor.Obtadex;
using Xunit;

namespace Tests
{
    public class FormatTests
    {
        [Fact]
        public void SavesTheFormatAsAStockThatTheFormatSystemLists()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            var format = doc.Format;
            format.StockType = "Shop";
            format.StockName = "Shelf";
            format.PageWidth = 210000;
            format.LabelWidth = 100000;
            format.HorizontalGap = 2000;
            format.Portrait = true;
            format.SupportType = FormatSupportType.LabelGap;
            // SaveStock stores the format under its StockType and StockName, which adds Shop to
            // TypesList.
            format.SaveStock();
            Assert.Equal(new[] { "Avery", "Roll", "Shop" }, app.FormatSystem.TypesList);
            Assert.Equal(new[] { "L7160", "L7163" }, app.FormatSystem.NamesList("Avery"));
            var stock = app.FormatSystem.GetLFM("Shop", "Shelf");
            Assert.Equal(100000, stock.LabelWidth);
            // The returned stock carries the values set above, and its ColumnCount is read back as
            // 3.
            Assert.Equal(3, stock.ColumnCount);
            Assert.True(stock.Portrait);
            Assert.Equal(FormatSupportType.LabelGap, stock.SupportType);
            // With an empty type, a stock is still found by its name alone.
            Assert.Equal(38100, app.FormatSystem.GetLFM("", "L7163").LabelHeight);
            (format.StockType, format.StockName) = ("Avery", "L7163");
            // Assigning the type and name loads that stock's size and layout into the format.
            Assert.Equal((99100, 38100, 2, 7), (format.LabelWidth, format.LabelHeight, format.ColumnCount, format.RowCount));

            doc.Background.FileName = "logo.png";
            // LoadFromStream accepts these image bytes and leaves FileName as it was set.
            Assert.True(doc.Background.LoadFromStream(new byte[] { 0x89, 0x50, 0x4E, 0x47 }));
            Assert.Equal("logo.png", doc.Background.FileName);
            app.Quit();
        }

        [Fact]
        public void CheckTellsWhyTheLabelsDoNotFitAndStocksMustBeNamed()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            var format = doc.Format;
            string error = "unset";
            // Check returns 1 and puts the reason in the ref string, or returns 0 with an empty
            // string once the labels fit.
            Assert.Equal(1, format.Check(ref error));
            Assert.Equal("The label has no size", error);
            format.PageWidth = 210000;
            format.LabelWidth = 60000;
            format.LabelHeight = 30000;
            Assert.Equal(0, format.Check(ref error));
            Assert.Equal("", error);
            // Four 60000-wide columns need 240000, which is more than the 210000 page.
            format.ColumnCount = 4;
            Assert.Equal(1, format.Check(ref error));
            Assert.Equal("The labels are wider than the page", error);

            // This format has no stock type or name, so SaveStock fails with
            // lppxErrorCollectionName and stores nothing.
            format.SaveStock();
            Assert.Equal((int)enumErrorCode.lppxErrorCollectionName, app.GetLastError());
            Assert.Null(app.FormatSystem.GetLFM("Avery", "Shelf"));
            Assert.Empty(app.FormatSystem.NamesList("Shop"));
            // An empty byte array is refused by LoadFromStream.
            Assert.False(doc.Background.LoadFromStream(new byte[0]));
            app.Quit();
        }
    }
}
