/*
 * One document property: a read-only name and DocumentPropertyType, with a settable, untyped
 * Value.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IDocumentProperty
    {
        object Value { get; set; }
        DocumentPropertyType Type { get; }
        string Name { get; }
    }
}
