/*
 * Builds RFID tags on an opened label and checks block layout, data conversion, stored snapshots,
 * EPC field structures and property entry lists. Block objects stay live, so values and shifted
 * indexes show through older references.
 */
using Fenritor.Obtadex;
using Xunit;

namespace Tests
{
    public class RfTagTests
    {
        private const RfTagBlockAttribute ReadWrite = RfTagBlockAttribute.Read | RfTagBlockAttribute.Write;

        [Fact]
        public void BuildsAnRfidTagWithBlocksAndProperties()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            Assert.Null(doc.RfTag());
            Assert.True(doc.NewRfTag(RfTagType.ICodeSli15693));
            Assert.StartsWith("Custom,ICode,TagIt,", doc.RFTagList);
            var tag = doc.RfTag();
            tag.Name = "Pallet";
            Assert.Equal(("Pallet", RfTagType.ICodeSli15693, 112, 13560, "ISO 15693"), (tag.Name, tag.ID, tag.Memory, tag.Frequency, tag.ISO));

            // AppendBlock adds three blocks of size 8 and returns the new block count.
            Assert.Equal(3, tag.AppendBlock("Data", 8, ReadWrite, RfTagBlockDataType.Ansi | RfTagBlockDataType.Hex, 3));
            tag.GetBlock(1);
            var last = tag.GetBlock(2);
            // Deleting index 1 leaves 2 blocks; the old index 2 block becomes Index 1 and, of
            // Ansi|Hex, keeps Ansi.
            Assert.Equal(2, tag.DeleteBlock(1, 1));
            last.Value = "Z";
            Assert.Equal((2, "Z", 1, 8, RfTagBlockDataType.Ansi, ReadWrite), (tag.BlockCount, tag.GetBlock(1).Value, last.Index, last.Size, last.DataType, last.Attributes));
            var block = tag.GetBlock(0);
            block.Value = "LOT-42-XYZ";
            // Write stores only the block's 8 bytes while the hex view covers all ten characters,
            // so reading back after clearing gives "LOT-42-X".
            Assert.Equal((8, "4C4F542D34322D58595A"), (block.Write(0), block[RfTagBlockDataType.Hex]));
            block.Value = "";
            Assert.Equal((8, "LOT-42-X", 1), (block.Read(0), block.Value, tag.LastDataBlock));
            string hex = "";
            // Four hex digits are two bytes, so WriteHexa and ReadHexa both return 2.
            Assert.Equal((2, 2, "4142"), (block.WriteHexa("4142"), block.ReadHexa(ref hex), hex));

            // AppendProperty and DeleteProperty return the property count; the indexer reads entry
            // 1 of "1|2|3", which is "2".
            Assert.Equal(1, tag.AppendProperty("Retries", (int)RfTagPropertyType.BlocksRetries, 3, RfTagCtrlType.ComboList, "1|2|3", 0, 1));
            var retries = tag.GetPropertyID(RfTagPropertyType.BlocksRetries);
            retries.Value = "2";
            Assert.Equal(("Retries", 1, "2", "2", 3), (tag.GetProperty(0).Name, tag.PropertyCount, retries[1], retries.Value, retries.Type));
            Assert.Equal(0, tag.DeleteProperty(0, 1));
            app.Quit();
        }

        [Fact]
        public void StoresBlockValuesReadsFieldsAndManagesEntries()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            Assert.False(doc.NewRfTag((RfTagType)42));
            Assert.Equal((int)enumErrorCode.lppxErrorObjectCantCreate, app.GetLastError());
            doc.NewRfTag(RfTagType.Epc);
            var tag = doc.RfTag();
            // An EPC tag refuses a block of size 16 but takes 12; deleting from a missing index
            // returns -1.
            Assert.Equal(-1, tag.AppendBlock("Big", 16, ReadWrite, RfTagBlockDataType.Hex, 1));
            Assert.Equal(1, tag.AppendBlock("Epc", 12, RfTagBlockAttribute.Read, RfTagBlockDataType.Hex, 1));
            Assert.Equal(-1, tag.DeleteBlock(4, 1));
            var block = tag.GetBlock(0);
            block.Value = "3039";
            // A block with only the Read attribute fails Write with the property dependency error.
            Assert.Equal((-1, (int)enumErrorCode.lppxErrorPropertyDependency), (block.Write(0), app.GetLastError()));
            // Slot 0 holds a snapshot that survives Reset; slot 1 was never stored, and clearing
            // drops the snapshots without touching current values.
            Assert.True(tag.StoreBlocksValues(0));
            Assert.True(block.Reset());
            Assert.True(block.IsEmpty);
            Assert.True(tag.RestoreBlocksValues(0));
            Assert.False(tag.RestoreBlocksValues(1));
            tag.ClearAllBlocksStoredValues();
            Assert.Equal(("3039", 0), (block.Value, tag.BlocksStoredValuesCount));

            // SGTIN-96 gives six fields totalling 96 bits; the 8-bit header holds decimal 48,
            // which the hex view shows as 30.
            block.FieldsStructure = RfTagFieldsStructures.SGTIN_96;
            var header = block.GetField(0);
            Assert.Equal((6, 96, "Header", 8, "48", RfTagFieldFlags.Lock, "30"), (block.FieldCount, block.FieldsStructureSize, header.Name, header.Size, header.Value, header.Flags, header[RfTagBlockDataType.Hex]));
            Assert.Equal(("Serial", 38), (block.GetField(5).Name, block.GetField(5).Size));

            tag.AppendProperty("Mode", (int)RfTagPropertyType.MotionMode, 0, RfTagCtrlType.ComboList, "a|b|c", 0, 1);
            var mode = tag.GetProperty(0);
            // From "a|b|c", adding at 3 gives "a|b|c|d", deleting position 0 gives "b|c|d" and
            // deleting "c" gives "b|d"; position 5 is out of range.
            Assert.True(mode.AddEntry(3, "d") && mode.DelEntry(0) && mode.DelEntryByVal("c"));
            Assert.False(mode.DelEntry(5));
            Assert.Equal("b|d", mode.Entries);
            Assert.True(mode.ManageEntries("d", 1, 1));
            Assert.Equal("d", mode.Entries);
            Assert.True(mode.Reset());
            Assert.Equal("a|b|c", mode.Entries);
            // Kill was never appended, so the lookup gives null.
            Assert.Null(tag.GetPropertyID(RfTagPropertyType.Kill));
            app.Quit();
        }
    }
}
