/*
 * One data block of an RFID tag: name, index, size, data type and attributes with their supported
 * sets, an untyped value, a retry count, and a field structure whose fields GetField returns.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IRfTagBlock
    {
        string Name { get; set; }
        int Index { get; set; }
        int Size { get; set; }
        RfTagBlockDataType DataType { get; set; }
        RfTagBlockAttribute Attributes { get; set; }
        string LinkedObjectName { get; set; }
        Object Value { get; set; }
        int Retries { get; set; }
        RfTagBlockDataType SupportedDataTypes { get; set; }
        RfTagBlockAttribute SupportedAttributes { get; set; }
        bool IsEmpty { get; }
        int FieldCount { get; }
        RfTagFieldsStructures FieldsStructure { get; set; }
        string Rules { get; set; }
        int FieldsStructureSize { get; }
        int MaxDataLength { get; }
        /// <summary>
        /// Write and Read take an int byte count, while WriteHexa takes a hex string and ReadHexa
        /// returns one through its ref argument.
        /// </summary>
        int Write(int bytes);
        int Read(int bytes);
        int WriteHexa(string value);
        int ReadHexa(ref string value);
        bool Reset();
        BlockField GetField(int index);
        string this[RfTagBlockDataType dataType] { get;}

    }
}
