/*
 * One configurable property of an RFID tag: name, index, untyped value, read-only ID, type,
 * control type and entries, with an indexer and methods to add, delete, manage and reset entries.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IRfTagProperty
    {
        string Name { get; set; }
        int Index { get; set; }
        object Value { get; set; }
        int ID { get; }
        int Type { get; set; }
        string Entries { get; set; }
        RfTagCtrlType CtrlType { get; set; }
        Object Tag { get; set; }
        object this[object index] { get; }
        bool AddEntry(object index, object value);
        bool DelEntry(object index);
        bool DelEntryByVal(object value);
        /// <summary>
        /// ManageEntries takes its byVal and keep switches as ints.
        /// </summary>
        bool ManageEntries(string list, int byVal, int keep);
        bool Reset();
    }
}
