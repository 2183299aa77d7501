/*
 * An enumerable list of recent files with a settable Maximum; Add takes a key, optionally
 * read-only, and returns its entry, and entries are removed by key or index.
 */
using System.Collections;
using System.Collections.Generic;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IRecentFiles : IEnumerable<RecentFile>
    {
        int Maximum { get; set; }
        int Count { get; }
        RecentFile Add(string key, bool readOnly = false);
        RecentFile this[int key] { get; }
        void Remove(string key);
        void Remove(int index);
    }
}
