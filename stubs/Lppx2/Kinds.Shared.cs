/*
 * Stand-in for the label application (see README): shared variables and RFID tags. The shared
 * counters, free and form variables and lists belong to the application; Write saves a collection
 * to its template file in the shared-variables folder (Options.SharedVar when written, else the
 * SharedVar folder of the settings) and Refresh reads it back. A document holds one RFID tag, made
 * by NewRFTag: its blocks (GetBlock takes a 0-based index, DeleteBlock a 1-based one), properties
 * and stored block values. A block keeps what is "written to the chip" (there is no device), and
 * its fields follow its FieldsStructure.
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
        private const int SharedValue = 258, SharedListName = 261, SharedListDefault = 516;
        private const int RfSize = 3, RfDataType = 4, RfAttributes = 5, RfLinked = 6, RfValue = 7, RfEntriesId = 6, RfMemory = 34;

        /// <summary>Each tag type: its frequency (kHz), memory (bytes, 0 = no limit) and ISO standard.</summary>
        private static readonly Dictionary<RfTagType, (int Frequency, int Memory, string Iso)> RfTagTypes = new Dictionary<RfTagType, (int, int, string)>
        {
            [RfTagType.Custom] = (0, 0, ""), [RfTagType.ICode] = (13560, 64, ""), [RfTagType.TagIt] = (13560, 256, "ISO 15693"),
            [RfTagType.PicoTag] = (13560, 256, "ISO 15693"), [RfTagType.Infineon15693] = (13560, 1024, "ISO 15693"),
            [RfTagType.Philips15693] = (13560, 128, "ISO 15693"), [RfTagType.TI15693] = (13560, 256, "ISO 15693"),
            [RfTagType.Epc] = (915000, 12, "EPC"), [RfTagType.TagSys] = (13560, 256, ""), [RfTagType.Mifare14443] = (13560, 1024, "ISO 14443"),
            [RfTagType.ICodeSli15693] = (13560, 112, "ISO 15693"), [RfTagType.UCodeHsl18000] = (915000, 216, "ISO 18000"),
        };

        /// <summary>The fields of a block structure: name and size in bits; a Header holds the structure's EPC header.</summary>
        private static readonly Dictionary<RfTagFieldsStructures, string> RfStructures = new Dictionary<RfTagFieldsStructures, string>
        {
            [RfTagFieldsStructures.RAW_64] = "Data 64", [RfTagFieldsStructures.RAW_96] = "Data 96",
            [RfTagFieldsStructures.SGTIN_96] = "Header 8 Filter 3 Partition 3 CompanyPrefix 24 ItemReference 20 Serial 38",
            [RfTagFieldsStructures.SSCC_96] = "Header 8 Filter 3 Partition 3 CompanyPrefix 24 SerialReference 34 Unallocated 24",
            [RfTagFieldsStructures.GID_96] = "Header 8 GeneralManager 28 ObjectClass 24 Serial 36",
        };

        /// <summary>A tag's properties and the block values stored by StoreBlocksValues (its blocks are its items).</summary>
        private sealed class RfTagState
        {
            public readonly List<AutomationObject> Properties = new List<AutomationObject>();
            public readonly List<object[]> Stored = new List<object[]>();
        }

        static partial void Shared()
        {
            Kind.Get("Application").Child(30, "SharedOwner");
            Kind.Declare("SharedOwner").Child(513, "SharedCounters").Child(514, "SharedListsCollection").Child(515, "SharedFrees").Child(516, "SharedForms");
            foreach (var name in new[] { "SharedCounters", "SharedFrees", "SharedForms" })
                SharedCollection(Kind.Declare(name), 258, 259, 260, "SharedVariable").Method(262, "ShowDialog", SharedAsked(262, true))
                    .Method(263, "Refresh", (o, a) => SharedRefresh(o)).Method(264, "Write", (o, a) => SharedWrite(o));
            Kind.Declare("SharedVariable").Named(257).Props("257 Name S; 258 Value S");
            // The lists' collection has Refresh, Write and ShowDialog one dispid lower than the others.
            SharedCollection(Kind.Declare("SharedListsCollection"), 258, 259, 260, "SharedLists")
                .Method(261, "Refresh", (o, a) => SharedRefresh(o)).Method(262, "Write", (o, a) => SharedWrite(o)).Method(263, "ShowDialog", SharedAsked(263, true));
            SharedCollection(Kind.Declare("SharedLists").Named(SharedListName).Props("261 Name S; 516 DefaultValue S"), 515, 513, 514, "SharedList")
                .Method(262, "ShowDialog", SharedAsked(262, true))
                .Method(263, "Refresh", (o, a) => SharedRefresh(o.Parent)).Method(264, "Write", (o, a) => SharedWrite(o.Parent));
            Kind.Declare("SharedList").Named(SharedValue).Props("258 Value S");

            // RFTagList: the tag types NewRFTag takes, in the order of their ids. A document holds one tag.
            Kind.Get("Document")
                .Method(36, "RFTagList", (o, a) => string.Join(",", RfTagTypes.Keys))
                .Method(37, "NewRFTag", (o, a) => NewRfTag(o, Convert.ToInt32(a[0])))
                .Method(38, "RfTag", (o, a) => o.Values.TryGetValue(38, out var tag) ? tag : null);

            Kind.Declare("RfTag")
                .Props("1 Name S; 2 ID i; 19 Language i; 20 MeasureSystem i; 26 BlocksAreWriteOnly b; 33 Frequency i; 34 Memory i; 35 ISO S")
                .Method(3, "PropertyCount", (o, a) => RfState(o).Properties.Count)
                .OnPut(3, (o, v) => RfResize(RfState(o).Properties, Convert.ToInt32(v), n => RfAppendProperties(o, "", 0, 0, 0, "", n)))
                .Method(4, "BlockCount", (o, a) => o.Items.Count)
                .OnPut(4, (o, v) => RfResize(o.Items, Convert.ToInt32(v), n => RfAppendBlocks(o, "", 0, 0, 0, n)))
                .Method(5, "GetBlock", (o, a) => o.Items.ElementAtOrDefault(Convert.ToInt32(a[0]))
                    ?? throw new HostException((int)enumErrorCode.lppxErrorObjectNotFound, "The RFID tag has no block " + a[0]))
                .Method(6, "GetProperty", (o, a) => RfState(o).Properties.ElementAtOrDefault(Convert.ToInt32(a[0])))
                .Method(7, "ShowDialog", SharedAsked(7, 1))
                .Method(8, "GetPropertyID", (o, a) => RfState(o).Properties.FirstOrDefault(p => p.Get<int>(4) == Convert.ToInt32(a[0])))
                .Method(9, "Render", (o, a) => true)
                .Method(10, "Serialize", (o, a) => o.App.Fail(1, "The stand-in keeps no RFID tag streams"))
                .Method(11, "hWnd", (o, a) => 0)
                .Method(12, "EndDialog", (o, a) => true)
                .Method(13, "BoundingRect", (o, a) => null)
                .Method(14, "LastDataBlock", (o, a) => o.Items.FindLastIndex(b => RfText(b.Get<object>(RfValue)) != ""))
                .Method(15, "LinkedObjectNames", (o, a) => string.Join(",", o.Items.Select(b => b.Get<string>(RfLinked)).Where(n => n != "").Distinct()))
                .Method(16, "BlocksValueWithLinkedObject", (o, a) => RfText(o.Items.FirstOrDefault(b => b.Get<string>(RfLinked) == (string)a[0])?.Get<object>(RfValue)))
                .Method(17, "SourceFile", (o, a) => o.App.Fail(1, "The stand-in keeps no RFID tag files"))
                .Method(18, "RenameLinkedObject", (o, a) => { o.Items.Where(b => b.Get<string>(RfLinked) == (string)a[0]).ToList().ForEach(b => b.Write(RfLinked, a[1])); return null; })
                .Method(21, "AppendBlock", (o, a) => RfAppendBlocks(o, (string)a[0], Convert.ToInt32(a[1]), Convert.ToInt32(a[2]), Convert.ToInt32(a[3]), Convert.ToInt32(a[4])))
                .Method(22, "DeleteBlock", (o, a) => RfDelete(o, o.Items, Convert.ToInt32(a[0]), Convert.ToInt32(a[1])))
                .Method(23, "AppendProperty", (o, a) => RfAppendProperties(o, (string)a[0], Convert.ToInt32(a[1]), Convert.ToInt32(a[2]), Convert.ToInt32(a[3]), (string)a[4], Convert.ToInt32(a[6])))
                .Method(24, "DeleteProperty", (o, a) => RfDelete(o, RfState(o).Properties, Convert.ToInt32(a[0]), Convert.ToInt32(a[1])))
                .Method(27, "BlocksStoredValuesCount", (o, a) => RfState(o).Stored.Count)
                .Method(28, "ClearAllBlocksStoredValues", (o, a) => { RfState(o).Stored.Clear(); return null; })
                .Method(29, "StoreBlocksValues", (o, a) => RfStore(o, Convert.ToInt32(a[0])))
                .Method(30, "RestoreBlocksValues", (o, a) => RfRestore(o, Convert.ToInt32(a[0])))
                .Method(31, "UpdateData", (o, a) => null)
                .Method(32, "GetLinkedObjectInfo", (o, a) => "");

            Kind.Declare("RfTagBlock").Named(1)
                .Props("1 Name S; 2 Index i; 3 Size i; 4 DataType i; 5 Attributes i; 6 LinkedObjectName S; 7 Value o; 8 Retries i; "
                    + "9 SupportedDataTypes i; 10 SupportedAttributes i; 19 FieldsStructure i; 20 Rules S; 23 MaxDataLength i")
                .OnPut(19, (o, v) => RfStructure(o, Convert.ToInt32(v)))
                .Method(11, "Write", (o, a) => RfWrite(o, RfEncode(o.Get<object>(RfValue), o.Get<int>(RfDataType)), Convert.ToInt32(a[0])))
                .Method(12, "Read", (o, a) => RfRead(o, Convert.ToInt32(a[0]), data => o.Write(RfValue, RfDecode(data, o.Get<int>(RfDataType)))))
                .Method(13, "IsEmpty", (o, a) => RfText(o.Get<object>(RfValue)) == "")
                .Method(14, "WriteHexa", (o, a) => RfWrite(o, RfEncode(a[0], (int)RfTagBlockDataType.Hex), 0))
                .Method(15, "ReadHexa", (o, a) => RfRead(o, 0, data => a[0] = RfDecode(data, (int)RfTagBlockDataType.Hex)))
                .Method(16, "Reset", (o, a) => { o.Values.Remove(RfValue); o.Data = null; return true; })
                .Method(17, "FieldCount", (o, a) => o.Items.Count)
                .Method(18, "GetField", (o, a) => o.Item(Convert.ToInt32(a[0])))
                .Method(21, "ValueEx", (o, a) => RfDecode(RfEncode(o.Get<object>(RfValue), o.Get<int>(RfDataType)), Convert.ToInt32(a[0])))
                .Method(22, "FieldsStructureSize", (o, a) => o.Items.Sum(f => f.Get<int>(RfSize)));

            Kind.Declare("BlockField").Named(1)
                .Props("1 Name S; 2 Index i; 3 Size i; 4 DataType i; 5 LinkedObjectName S; 6 Value S; 7 SupportedDataTypes i; 8 Flags i; 10 Rules S; 11 MaxDataLength i")
                .Method(9, "ValueEx", (o, a) => RfDecode(RfEncode(o.Get<string>(6), o.Get<int>(RfDataType)), Convert.ToInt32(a[0])));

            // Entries are kept as one string, "|" between them; entry indexes are 0-based.
            Kind.Declare("RfTagProperty")
                .Props("1 Name S; 2 Index i; 3 Value o; 4 ID i; 5 Type i; 6 Entries S; 8 CtrlType i; 9 Tag o")
                .Method(7, "Entry", (o, a) => RfEntryList(o)[Convert.ToInt32(a[0])])
                .Method(10, "AddEntry", (o, a) => RfEntries(o, e =>
                {
                    int i = Convert.ToInt32(a[0]);
                    if (i < 0 || i > e.Count)
                        return false;
                    e.Insert(i, Convert.ToString(a[1]));
                    return true;
                }))
                .Method(11, "DelEntry", (o, a) => RfEntries(o, e =>
                {
                    int i = Convert.ToInt32(a[0]);
                    if (i < 0 || i >= e.Count)
                        return false;
                    e.RemoveAt(i);
                    return true;
                }))
                .Method(12, "DelEntryByVal", (o, a) => RfEntries(o, e => e.Remove(Convert.ToString(a[0]))))
                .Method(13, "ManageEntries", (o, a) => RfEntries(o, e =>
                {
                    // The listed entries (values, or indexes) are kept and the others deleted, or the other way round.
                    var listed = ((string)a[0]).Split('|');
                    var kept = e.Where((entry, i) => listed.Contains(Convert.ToInt32(a[1]) != 0 ? entry : i.ToString()) == (Convert.ToInt32(a[2]) != 0)).ToList();
                    e.Clear();
                    e.AddRange(kept);
                    return true;
                }))
                .Method(14, "Reset", (o, a) => { o.Values.Remove(3); o.Write(RfEntriesId, o.Data); return true; });
        }

        private static Kind SharedCollection(Kind kind, int itemId, int addId, int removeId, string itemKind)
        {
            return kind.Collection(257, typeof(int), itemId, 0, removeId)
                .ItemsByName(itemId, itemKind == "SharedVariable" ? enumErrorCode.lppxErrorVariableNotFound : enumErrorCode.lppxErrorObjectNotFound).Method(addId, "Add", (o, a) => !string.IsNullOrEmpty(a[0] as string)
                && o.Items.Any(i => string.Equals(i.Name, (string)a[0], StringComparison.OrdinalIgnoreCase))
                ? throw new HostException((int)enumErrorCode.lppxErrorSharedVariableViolation, o.Kind.Name + " already holds " + a[0])
                : o.AddItem(itemKind, a[0] as string));
        }

        /// <summary>A dialog: records that it was asked (under its dispid) and answers OK.</summary>
        private static Call SharedAsked(int id, object ok)
        {
            return (o, a) => { o.Values[id] = true; return ok; };
        }

        /// <summary>A shared collection's template file: a line per item, its name and value (a list's: its default value, then its values).</summary>
        private static string SharedFile(AutomationObject collection)
        {
            var folder = collection.App.Get<AutomationObject>(12).Values.TryGetValue(11, out var path) && !string.IsNullOrEmpty(path as string)
                ? (string)path : collection.App.Folder("SharedVar");
            return Path.Combine(folder, collection.Kind.Name + ".txt");
        }

        private static bool SharedWrite(AutomationObject collection)
        {
            File.WriteAllLines(SharedFile(collection), collection.Items.Select(item => string.Join("\t",
                new[] { item.Name, item.Get<string>(item.Kind.Name == "SharedLists" ? SharedListDefault : SharedValue) }.Concat(item.Items.Select(v => v.Name)))));
            return true;
        }

        /// <summary>Reads the template file back, in its order: items still there keep their objects.</summary>
        private static bool SharedRefresh(AutomationObject collection)
        {
            var path = SharedFile(collection);
            bool lists = collection.Kind.Name == "SharedListsCollection";
            if (!File.Exists(path))
                return collection.App.Fail((int)(lists ? enumErrorCode.lppxErrorCantOpenGlobListFile : enumErrorCode.lppxErrorCantOpenGlobVarFile), "Could not open shared variables file " + path);
            var items = new List<AutomationObject>();
            foreach (var fields in File.ReadAllLines(path).Select(l => l.Split('\t')))
            {
                var item = collection.Items.FirstOrDefault(i => i.Name == fields[0]) ?? new AutomationObject(lists ? "SharedLists" : "SharedVariable", collection) { Name = fields[0] };
                item.Write(lists ? SharedListDefault : SharedValue, fields[1]);
                item.Items.Clear();
                foreach (var value in fields.Skip(2))
                    item.AddItem("SharedList", value);
                items.Add(item);
            }
            collection.Items.Clear();
            collection.Items.AddRange(items);
            return true;
        }

        private static bool NewRfTag(AutomationObject document, int type)
        {
            if (!RfTagTypes.TryGetValue((RfTagType)type, out var info))
                return document.App.Fail((int)enumErrorCode.lppxErrorObjectCantCreate, "Unknown RFID tag type " + type);
            var tag = new AutomationObject("RfTag", document) { Data = new RfTagState() };
            tag.Write(1, ((RfTagType)type).ToString());
            tag.Write(2, type);
            tag.Write(33, info.Frequency);
            tag.Write(RfMemory, info.Memory);
            tag.Write(35, info.Iso);
            document.Values[38] = tag;
            return true;
        }

        private static RfTagState RfState(AutomationObject tag)
        {
            return (RfTagState)tag.Data;
        }

        private static int RfFail(AutomationObject o, int code, string message)
        {
            o.App.Fail(code, message);
            return -1;
        }

        /// <summary>Appends blocks (range of them, at least one) and answers the block count, or -1 past the tag's memory.</summary>
        private static int RfAppendBlocks(AutomationObject tag, string name, int size, int attributes, int dataTypes, int range)
        {
            int memory = tag.Get<int>(RfMemory), count = Math.Max(1, range);
            if (memory > 0 && tag.Items.Sum(b => b.Get<int>(RfSize)) + size * count > memory)
                return RfFail(tag, (int)enumErrorCode.lppxErrorObjectCantCreate, $"The RFID tag's {memory} bytes cannot hold {count} more block(s) of {size} bytes");
            for (int i = 0; i < count; i++)
            {
                var block = tag.AddItem("RfTagBlock", name);
                block.Write(RfSize, size);
                block.Write(RfAttributes, attributes);
                block.Write(10, attributes);
                block.Write(9, dataTypes);
                block.Write(RfDataType, dataTypes == 0 ? (int)RfTagBlockDataType.Ansi : dataTypes & -dataTypes);
            }
            RfRenumber(tag.Items);
            return tag.Items.Count;
        }

        private static int RfAppendProperties(AutomationObject tag, string name, int id, int dataType, int ctrlType, string entries, int range)
        {
            var properties = RfState(tag).Properties;
            for (int i = 0; i < Math.Max(1, range); i++)
            {
                var property = new AutomationObject("RfTagProperty", tag) { Data = entries };
                property.Write(1, name);
                property.Write(4, id);
                property.Write(5, dataType);
                property.Write(8, ctrlType);
                property.Write(RfEntriesId, entries);
                properties.Add(property);
            }
            RfRenumber(properties);
            return properties.Count;
        }

        /// <summary>Deletes range items (at least one) from a 1-based index and answers the count left, or -1.</summary>
        private static int RfDelete(AutomationObject tag, List<AutomationObject> list, int index, int range)
        {
            if (index < 1 || index - 1 + Math.Max(1, range) > list.Count)
                return RfFail(tag, (int)enumErrorCode.lppxErrorObjectNotFound, $"The RFID tag has no {(list == tag.Items ? "block" : "property")} {index}");
            list.RemoveRange(index - 1, Math.Max(1, range));
            RfRenumber(list);
            return list.Count;
        }

        private static void RfResize(List<AutomationObject> list, int count, Func<int, int> append)
        {
            if (count < list.Count)
                list.RemoveRange(count, list.Count - count);
            else if (count > list.Count)
                append(count - list.Count);
        }

        private static void RfRenumber(List<AutomationObject> list)
        {
            for (int i = 0; i < list.Count; i++)
                list[i].Write(2, i);
        }

        /// <summary>Keeps the blocks' values in a 1-based slot: an existing one, or the next.</summary>
        private static bool RfStore(AutomationObject tag, int slot)
        {
            var stored = RfState(tag).Stored;
            if (slot < 1 || slot > stored.Count + 1)
                return tag.App.Fail((int)enumErrorCode.lppxErrorObjectNotFound, "No stored block values " + slot);
            var values = tag.Items.Select(b => b.Get<object>(RfValue)).ToArray();
            if (slot > stored.Count)
                stored.Add(values);
            else
                stored[slot - 1] = values;
            return true;
        }

        private static bool RfRestore(AutomationObject tag, int slot)
        {
            var stored = RfState(tag).Stored;
            if (slot < 1 || slot > stored.Count)
                return tag.App.Fail((int)enumErrorCode.lppxErrorObjectNotFound, "No stored block values " + slot);
            for (int i = 0; i < Math.Min(tag.Items.Count, stored[slot - 1].Length); i++)
                tag.Items[i].Write(RfValue, stored[slot - 1][i]);
            return true;
        }

        /// <summary>Puts data on the "chip" (at most the block's size, and bytes when above 0) and answers how many bytes.</summary>
        private static int RfWrite(AutomationObject block, byte[] data, int bytes)
        {
            if ((block.Get<int>(RfAttributes) & (int)RfTagBlockAttribute.Write) == 0)
                return RfFail(block, (int)enumErrorCode.lppxErrorPropertyDependency, "RFID block " + block.Name + " cannot be written");
            block.Data = data.Take(Math.Min(block.Get<int>(RfSize), bytes > 0 ? bytes : int.MaxValue)).ToArray();
            return ((byte[])block.Data).Length;
        }

        private static int RfRead(AutomationObject block, int bytes, Action<byte[]> read)
        {
            if ((block.Get<int>(RfAttributes) & (int)RfTagBlockAttribute.Read) == 0)
                return RfFail(block, (int)enumErrorCode.lppxErrorPropertyDependency, "RFID block " + block.Name + " cannot be read");
            var data = ((byte[])block.Data ?? new byte[0]).Take(bytes > 0 ? bytes : int.MaxValue).ToArray();
            read(data);
            return data.Length;
        }

        private static void RfStructure(AutomationObject block, int structure)
        {
            block.Write(19, structure);
            block.Items.Clear();
            var layout = RfStructures.TryGetValue((RfTagFieldsStructures)structure, out var fields) ? fields.Split(' ') : new string[0];
            for (int i = 0; i < layout.Length; i += 2)
            {
                var field = block.AddItem("BlockField", layout[i]);
                field.Write(2, i / 2 + 1);
                field.Write(RfSize, layout[i + 1]);
                field.Write(RfDataType, (int)RfTagBlockDataType.Integer);
                field.Write(7, (int)(RfTagBlockDataType.Integer | RfTagBlockDataType.Hex));
                if (layout[i] == "Header")
                {
                    field.Write(6, structure);
                    field.Write(8, (int)RfTagFieldFlags.Lock);
                }
            }
        }

        private static string RfText(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        /// <summary>A value's bytes in a data type: text (ANSI or Unicode), a hexadecimal string or an integer.</summary>
        private static byte[] RfEncode(object value, int dataType)
        {
            var text = RfText(value);
            if (text == "")
                return new byte[0];
            switch ((RfTagBlockDataType)dataType)
            {
                case RfTagBlockDataType.Unicode: return Encoding.Unicode.GetBytes(text);
                case RfTagBlockDataType.Hex: return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(2 * i, 2), 16)).ToArray();
                case RfTagBlockDataType.Integer: return Enumerable.Reverse(BitConverter.GetBytes(long.Parse(text, CultureInfo.InvariantCulture))).SkipWhile(b => b == 0).ToArray();
                default: return Encoding.ASCII.GetBytes(text);
            }
        }

        private static string RfDecode(byte[] data, int dataType)
        {
            switch ((RfTagBlockDataType)dataType)
            {
                case RfTagBlockDataType.Unicode: return Encoding.Unicode.GetString(data);
                case RfTagBlockDataType.Hex: return string.Concat(data.Select(b => b.ToString("X2")));
                case RfTagBlockDataType.Integer: return data.Aggregate(0L, (n, b) => n * 256 + b).ToString(CultureInfo.InvariantCulture);
                default: return Encoding.ASCII.GetString(data);
            }
        }

        private static List<string> RfEntryList(AutomationObject property)
        {
            return property.Get<string>(RfEntriesId).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>Changes a property's entries and answers whether the change was made.</summary>
        private static bool RfEntries(AutomationObject property, Func<List<string>, bool> change)
        {
            var entries = RfEntryList(property);
            bool done = change(entries);
            property.Write(RfEntriesId, string.Join("|", entries));
            return done;
        }

    }
}
