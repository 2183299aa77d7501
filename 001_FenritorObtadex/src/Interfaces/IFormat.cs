/*
 * The page and label layout of a document: page and label sizes, margins, corner, gaps between
 * labels, a grid of rows and columns, orientation, automatic sizing and margins, and the stock,
 * paper and support names it uses.
 */
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IFormat
    {
        int PageHeight { get; set; }
        int PageWidth { get; set; }
        int LabelHeight { get; set; }
        int LabelWidth { get; set; }
        int MarginLeft { get; set; }
        int MarginTop { get; set; }
        int Corner { get; set; }
        int HorizontalGap { get; set; }
        int VerticalGap { get; set; }
        int RowCount { get; set; }
        int ColumnCount { get; set; }
        bool Portrait { get; set; }
        bool AutoSize { get; set; }
        string StockType { get; set; }
        string StockName { get; set; }
        FormatSupportType SupportType { get; set; }
        int PaperType { get; set; }
        string PaperName { get; set; }
        string SupportName { get; set; }
        bool AutomaticMargins { get; set; }
        string Background { get; set; }
        void SaveStock();
        /// <summary>
        /// Check returns a short code and may write text back into the caller's error variable,
        /// which is passed by ref.
        /// </summary>
        short Check(ref string error);
    }
}
