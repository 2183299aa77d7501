/*
 * Log file settings: an enable flag, a file name or the document's name, editor, date format and
 * calculation, data source mode, file format, and boolean options keyed by LogFileOptions.
 */
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface ILogFile
    {
        bool Enable { get; set; }
        bool UseDocumentName { get; set; }
        string PathName { get; }
        string FileName { get; set; }
        string Editor { get; set; }
        string DateFormat { get; set; }
        string DateCalcul { get; set; }
        LogFileDataSourceMode DataSourceMode { get; set; }
        LogFileFormat FileFormat { get; set; }
        void SetOption(LogFileOptions option, bool bValue);
        bool GetOption(LogFileOptions option);
    }
}
