/*
 * A date or time variable: display format, DateType, and an offset given as a value and unit or
 * taken from a named variable or variable object.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IDateTime : IVariable
    {
        bool Device { get; set; }
        string Format { get; set; }
        int OffsetValue { get; set; }
        OffsetUnit OffsetUnit { get; set; }
        string OffsetVariableName { get; set; }
        Object OffsetVariableObject { get; set; }
        DateType Type { get; set; }
    }
}
