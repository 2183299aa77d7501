/*
 * The open documents of the application: enumerable, indexed by name or position, with a default
 * extension; documents are added, opened (from a file, a stream or the cloud), imported or chosen
 * in a dialog, and saved or closed all at once.
 */
using System;
using System.Collections.Generic;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IDocuments : IEnumerable<Document>
    {
        string DefaultExt { get; }
        short Count { get; }
        Document this[string name] { get; }
        Document this[int index] { get; }
        Document Add(string docName);
        Document Open(string fileName, bool readOnly = false);
        void SaveAll(bool promptSave = false);
        void CloseAll(bool bSave = false);
        Document Import(string docName, string fileExt);
        Document SelectOpen(string docName, IntPtr hParent);
        Document OpenFromStream(object stream, string strDocName, bool bReadOnly = false);
        Document OpenFromCloud(CloudPluginDriveId id, string accountEmail, string labPath, bool bReadOnly = false);
    }
}
