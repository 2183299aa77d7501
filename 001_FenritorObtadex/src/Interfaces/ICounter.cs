/*
 * Extends the variable contract with counting settings: the increment, base type and custom
 * character set, when the counter advances, limits and reset value, and output formatting through
 * prefix, suffix, padding, decimals and separators.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface ICounter : IVariable
    {
        /// <summary>
        /// Increment, MaxValue and ResetToValue are typed as strings, not numbers.
        /// </summary>
        string Increment { get; set; }
        bool ISO { get; set; }
        CounterType BaseType { get; set; }
        TriggerMode TriggerMode { get; set; }
        /// <summary>
        /// TriggerParameter is untyped, so what it must hold depends on the chosen TriggerMode.
        /// </summary>
        Object TriggerParameter { get; set; }
        string CustomSet { get; set; }
        string MaxValue { get; set; }
        string ResetToValue { get; set; }
        string Prefix { get; set; }
        string Suffix { get; set; }
        string PadCharacter { get; set; }
        bool DecimalUse { get; set; }
        short NumberOfDecimals { get; set; }
        string DecimalSeparator { get; set; }
        string ThousandSeparator { get; set; }
        int LabelCopies { get; set; }
        string OutputMask { get; set; }
        string AccumulatorFile { get; set; }
        bool SharedCounter { get; set; }
        bool ValuesInDecimalBase { get; set; }
        int PadLength { get; set; }
    }
}
