/*
 * A named list of string choices, optionally shared, with a default entry id; entries are added by
 * value, removed by short id or by string, and ShowDialog returns an int.
 */
using System;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IPickList
    {
        string Name { get; set; }
        bool Shared { get; set; }
        int DefaultId { get; set; }
        bool Add(string sValue);
        bool Remove(short iId);
        bool Remove(string iId);
        int Count { get; }
        int ShowDialog(IntPtr hParent);
    }
}
