/*
 * Access to a label archive: Connect with user name, password and client name, check out a
 * document by name and version, read-only if wanted, list categories, and Disconnect.
 */
using System;

namespace Fenritor.Obtadex.Interfaces
{
    public interface ILabelArchive
    {
        bool Connected { get; }
        int Version { get; }
        bool Available { get; }
        int HistoryMask { get; set; }
        bool WorksOnlyWithLabelArchive { get; }
        bool Connect(string userName, string password, string clientName, int reserved);
        bool Disconnect();
        Document CheckOut(string name, int version, bool readOnly);
        string[] GetCategories(string categories, string parentCategory);
    }
}
