/*
 * The collection of objects on a document. It enumerates them, indexes them by key or position,
 * exposes typed sub-collections for texts, barcodes, images, shapes and OLE objects, and creates
 * objects through Add with a DocObjectType and a key.
 */
using System;
using System.Collections.Generic;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IDocObjects : IEnumerable<DocObject>
    {
        short Count { get; }
        Texts Texts { get; }
        Barcodes Barcodes { get; }
        Images Images { get; }
        Shapes Shapes { get; }
        OLEObjects OLEObjects { get; }
        bool ClipboardAvailable { get; }
        DocObject this[string key] { get; }
        DocObject this[int index] { get; }
        DocObject Add(DocObjectType type, string key);
        void Remove(string key);
        /// <summary>
        /// Copy and Store take an untyped Array of keys; Paste returns a string array, Store
        /// returns a single string, and Restore's delTmpFile argument defaults to false.
        /// </summary>
        void Copy(Array keys);
        string [] Paste();
        string Store(Array keys);
        object Restore(string fileName, bool delTmpFile = false);
    }
}
