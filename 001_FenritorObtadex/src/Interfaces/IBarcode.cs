/*
 * Declares the contract for a barcode placed on a document. It combines the document-object,
 * drawing-plugin and placed-object contracts with symbology, bar sizes, the encoded value or
 * linked variable, and the HR text settings. Two-dimensional parameters are reached through the
 * read-only Code2D property.
 */
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    /// <summary>
    /// IDrawPlugin already extends IDrawObject, so listing IDrawObject again adds no members, and
    /// one implementation satisfies both.
    /// </summary>
    public interface IBarcode : IDocObject, IDrawPlugin, IDrawObject
    {
        int BarHeight { get; set; }
        int NarrowBarWidth { get; set; }
        short Ratio { get; set; }
        BarcodeCheckMode CheckMode { get; set; }
        bool Device { get; set; }
        Code2D Code2D { get; }
        string Value { get; set; }
        string VariableName { get; set; }
        BarcodeSymbology Symbology { get; set; }
        Variable VariableObject { get; set; }
        int HRGap { get; set; }
        Alignment HRAlignment { get; set; }
        HumanReadablePosition HRPosition { get; set; }
        bool HRCheckCharacter { get; set; }
        FontDisp HRFont { get; set; }
        Text HRFreeTextObject { get;}
        bool HRDevice { get; set; }
        string CheckValue { get;}
        string HROutputMask { get; set; }
        int NarrowBarWidthDot { get; set; }
        bool ExtendedDescenders { get; set; }
        int Shape { get; set; }
        int InnerRadius { get; set; }
        int BeginAngle { get; set; }
        int Angle { get; set; }
        BackgroundMode BackMode { get; set; }
        int Option { get; set; }
        bool HRGS1Norm { get; set; }
        int DataFormat { get; set; }
        int SpaceCorrection { get; set; }
        bool Is2D { get; }
    }
}
