/*
 * A label format description: name and type, page and label sizes, margins, gaps, rows and
 * columns, orientation, support and paper types and background; it is IDisposable.
 */
using System;

namespace Fenritor.Obtadex.Interfaces
{
    public interface ILfmInfos : IDisposable
    {
        string Name { get; set; }
        string Type { get; set; }
        int PageHeight { get; set; }
        int PageWidth { get; set; }
        int LabelHeight { get; set; }
        int LabelWidth { get; set; }
        int MarginLeft { get; set; }
        int MarginTop { get; set; }
        int HorizontalGap { get; set; }
        int VerticalGap { get; set; }
        int RowCount { get; set; }
        int ColumnCount { get; set; }
        bool Portrait { get; set; }
        bool AutoSize { get; set; }
        FormatSupportType SupportType { get; set; }
        int PaperType { get; set; }
        bool AutomaticMargins { get; set; }
        string Background { get; set; }
    }
}
