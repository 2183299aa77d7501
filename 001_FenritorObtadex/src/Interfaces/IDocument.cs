/*
 * An open label document: its names, view and window state, print settings and offsets, layers,
 * and its sub-objects (properties, background, printer, objects, variables, format, database);
 * it is saved, printed, merged, checked in, copied as an image, closed and protected by
 * passwords.
 */
using System.Collections.Specialized;
using System.Drawing;

namespace Fenritor.Obtadex.Interfaces
{
    /// <summary>
    /// Each sub-object getter returns a concrete wrapper class, not an interface, so callers reach
    /// the class's own members, such as the internal Dispose of DocumentProperties.
    /// </summary>
    public interface IDocument
    {
        string FullName { get; }
        bool ReadOnly { get; }
        ViewModeType ViewMode { get; set; }
        enumWindowState WindowState { get; set; }
        string Name { get; }
        /// <summary>
        /// The returned collection indexes by name or by zero-based position and returns null for a
        /// position outside its count.
        /// </summary>
        DocumentProperties BuiltInDocumentProperties { get; }
        TriggerFormType TriggerForm { get; set; }
        RotationType ViewOrientation { get; set; }
        int HorzPrintOffset { get; set; }
        int VertPrintOffset { get; set; }
        string RFTagList { get; }
        int ViewZoom { get; }
        bool Visible { get; set; }
        bool WindowsGraphicalEmulation { get; set; }
        bool IsResolutionIndependentWysiwyg { get; set; }
        Background Background { get; }
        bool RefreshDatabaseBeforePrinting { get; set; }
        PrintingOptimizationMode PrintingOptimizationMode { get; set; }
        int Version { get; set; }
        bool FullClippingMode { get; set; }
        string PrintName { get; set; }
        Printer Printer { get; }
        DocObjects DocObjects { get; }
        Variables Variables { get; }
        Format Format { get; }
        Database Database { get; }
        bool IsModified { get; }
        bool AutoPageIncrement { get; set; }
        enumLayers LayersShown { get; set; }
        enumLayers LayersPrinted { get; set; }
        int Save();
        int SaveAs(string strPathName);
        /// <summary>
        /// With no argument one copy is printed; the short result is the application's return code.
        /// </summary>
        short PrintDocument(int quantity = 1);
        /// <summary>
        /// Merge defaults noFrom to 1 while PrintLabel and PrintLabelToPDF default it to 0, so
        /// leaving it out gives different starting values.
        /// </summary>
        short Merge(int quantity, int labelCopy = 1, int interCut = 1, int pageCopy = 1, int noFrom = 1, string fileName = "");
        short Insert(string strPathName);
        short PrintLabel(int quantity, int labelCopy = 1, int interCut = 1, int pageCopy = 1, int noFrom = 0, string fileName = "");
        /// <summary>
        /// Unlike the short results of PrintLabel and Merge, this returns only success or failure.
        /// </summary>
        bool PrintLabelToPDF(string fileName, int quantity, int labelCopy = 1, int pageCopy = 1, int noFrom = 0, int percent = 100, int printMode = 0, string jobName = "", long tcArchivelabelId = 0);
        short FormFeed();
        /// <summary>
        /// The name goes by reference, so an implementation can hand a different name back to the
        /// caller.
        /// </summary>
        bool CheckIn(ref string name, CheckInMode nMode, DocState nState, string comment);
        bool AddHistory(HistoryEventType nType, string comment, object histData = null);
        bool NewRfTag(RfTagType IdRfTag, int reserved = 0);
        RfTag RfTag(int reserved = 0);
        bool SelectDatabase(string dbName);
        bool CopyToClipboard();
        /// <summary>
        /// The parameterless overload leaves every image setting to the implementation; this one
        /// states border, reduction, colours, rotation and scaling.
        /// </summary>
        bool CopyToClipboard(bool border, ReductionAlgorithm method, BitsPerPixel colors, int rotation, int scaling);
        Image GetPreview(bool drawBorder, bool color, int percent);
        /// <summary>
        /// ReadVariables and WriteVariables both exchange variables as name and value pairs in a
        /// NameValueCollection.
        /// </summary>
        NameValueCollection ReadVariables(DataSourceType type);
        short WriteVariables(NameValueCollection vars);
        /// <summary>
        /// Close saves by default, whereas IDocuments.CloseAll defaults to not saving.
        /// </summary>
        void Close(bool bSave = true);
        void Activate();
        /// <summary>
        /// Both CopyImageToFile overloads take only optional parameters, so a caller must give the
        /// format argument, as a string or an ImageFormat, for the compiler to choose between them.
        /// </summary>
        string CopyImageToFile(BitsPerPixel colors = BitsPerPixel.Bits8, string extension = "BMP", short rotation = 0, short percent = 100, string fileName = "");
        string CopyImageToFile(BitsPerPixel colors = BitsPerPixel.Bits8, ImageFormat format = ImageFormat.Bmp, short rotation = 0, short percent = 100, string fileName = "");
        void Rotate(int lRotate);
        void Passwords(string strOwnerPassword, string strPrintPassword);
        /// <summary>
        /// This is the only print call that takes every quantity, start, loop and record setting at
        /// once, with no defaults but the output file name.
        /// </summary>
        bool PrintDocumentEx(int serialQty, int labelQty, int pageQty, int interCutQty, int startLabel, int emptyPages, int databaseLoops, enumPrintMode printMode, string records, string outFileName = "");
    }
}
