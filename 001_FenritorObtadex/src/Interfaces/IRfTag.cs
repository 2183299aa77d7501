/*
 * Describes an RFID tag definition: a type ID, frequency, memory and ISO string, data blocks and
 * properties reached by index, and the document objects linked to blocks. Blocks and properties
 * are appended or deleted with a range argument, and block values can be stored, restored or
 * cleared by index. The tag can also render itself, serialize to a stream or file, and run its own
 * dialogs.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IRfTag
    {
        string Name { get; set; }
        RfTagType ID { get; }
        int PropertyCount { get; set; }
        int BlockCount { get; set; }
        int LastDataBlock { get; }
        string LinkedObjectNames { get; }
        Language Language { get; set; }
        enumMeasureSystem MeasureSystem { get; set; }
        bool BlocksAreWriteOnly { get; }
        int BlocksStoredValuesCount { get; }
        int Frequency { get; }
        int Memory { get; }
        string ISO { get; }
        RfTagBlock GetBlock(int index);
        RfTagProperty GetProperty(int index);
        int ShowDialog(RfTagDialog type, int options, IntPtr parent);
        RfTagProperty GetPropertyID(RfTagPropertyType index);
        /// <summary>
        /// Render draws into a Win32 device context handle at x, y with size cx, cy and the given
        /// rotation.
        /// </summary>
        bool Render(IntPtr hdc, int x, int y, int cx, int cy, int rotation);
        /// <summary>
        /// Serialize and SourceFile take an int named storing rather than a bool.
        /// </summary>
        bool Serialize(Object stream, int storing);
        /// <summary>
        /// GetHwnd and EndDialog both address a dialog by RfTagDialog, returning its window handle
        /// or ending it with an int result.
        /// </summary>
        int GetHwnd(RfTagDialog dialog);
        bool EndDialog(RfTagDialog dialog, int result);
        void BoundingRect(int rect);
        string this[string linkedObjectName] { get; }
        bool SourceFile(string fileName, int storing);
        void RenameLinkedObject(string oldName, string newName);
        int AppendBlock(string name, int size, RfTagBlockAttribute supportedAttributes, RfTagBlockDataType supportedDataTypes, int range);
        int DeleteBlock(int index, int range);
        int AppendProperty(string name, int id, int dataType, RfTagCtrlType ctrlType, string entries, int flags, int range);
        int DeleteProperty(int index, int range);
        void ClearAllBlocksStoredValues();
        bool StoreBlocksValues(int index);
        bool RestoreBlocksValues(int index);
        void UpdateData(int retrieve);
        string GetLinkedObjectInfo(object item, string format);
    }
}
