/*
 * A counter variant with an Expression string and a FormulaType, plus a Test method that returns a
 * bool.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IFormula : ICounter
    {
        string Expression { get; set; }
        FormulaType Type { get; set; }
        bool Test();
    }
}
