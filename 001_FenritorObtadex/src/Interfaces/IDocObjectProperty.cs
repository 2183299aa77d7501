/*
 * One property of a document object: a name, a short DataType code, an untyped Value, a read-only
 * ID, an Entries string, Locked and Hidden flags, and an untyped Tag.
 */
using System;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IDocObjectProperty
    {
        string Name { get; set; }
        short DataType { get; set; }
        Object Value { get; set; }
        int ID { get; }
        string Entries { get; set; }
        bool Locked { get; set; }
        Object Tag { get; set; }
        bool Hidden { get; set; }
    }
}
