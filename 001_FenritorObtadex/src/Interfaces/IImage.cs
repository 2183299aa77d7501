/*
 * An image object on a document: a source file or linked variable, flips, negative, brightness and
 * contrast, ratio mode, folder choice, and colour reduction set by NumColors and Method, with a
 * read-only NumMaxColors.
 */
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IImage : IDocObject, IDrawPlugin, IDrawObject
    {
        string FileName { get; set; }
        bool VertFlip { get; set; }
        bool HorzFlip { get; set; }
        bool Negative { get; set; }
        short Brightness { get; set; }
        Variable VariableObject { get; set; }
        string VariableName { get; set; }
        ImageRatio Ratio { get; set; }
        short Contrast { get; set; }
        bool DefaultFolder { get; set; }
        string FolderName { get; set; }
        int NumColors { get; set; }
        ReductionAlgorithm Method { get; set; }
        int NumMaxColors { get; }
        string DefaultFormat { get; set; }
        /// <summary>
        /// WriteOriginalFile takes a target file name and reports success as a bool.
        /// </summary>
        bool WriteOriginalFile(string pszfileName);
    }
}
