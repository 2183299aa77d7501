/*
 * Describes one field of an RFID tag block: its name, position, size, data type, linked object
 * name, value and rules, with an indexer that returns a string for a requested RfTagBlockDataType.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IBlockField
    {
        string Name { get; set; }
        int Index { get; set; }
        int Size { get; set; }
        RfTagBlockDataType DataType { get; set; }
        string LinkedObjectName { get; set; }
        string Value { get; set; }
        RfTagBlockDataType SupportedDataTypes { get; set; }
        RfTagFieldFlags Flags { get; set; }
        string Rules { get; set; }
        int MaxDataLength { get; }
        string this[RfTagBlockDataType dataType] { get; }
    }
}
