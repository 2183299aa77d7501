/*
 * Holds the settings of a two-dimensional barcode: ModuleX and ModuleY with their Dot variants,
 * rows, columns and ECC, plus a string-keyed option set whose names OptionsAvailable lists.
 */
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface ICode2D
    {
        int ModuleX { get; set; }
        int ModuleY { get; set; }
        int Columns { get; set; }
        int Rows { get; set; }
        string ECC { get; set; }
        int ModuleXDot { get; set; }
        int ModuleYDot { get; set; }
        string[] OptionsAvailable { get; }
        void SetOption(string strOptionName, object varValue);
        object GetOption(string strOptionName);
    }
}
