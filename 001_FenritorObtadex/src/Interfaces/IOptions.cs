/*
 * Application-wide settings: what to load when a document opens, backup and read-only opening,
 * default folders for images, queries, print output, shared variables, data, documents, templates
 * and LFMs, measure system, language, font and animation, timeouts, and print switches such as
 * test printing, date updates and GS1 use.
 */
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IOptions
    {
        bool LoadPrinterSetup { get; set; }
        bool LoadPrinter { get; set; }
        bool OpenMergeDatabase { get; set; }
        bool CreateBackup { get; set; }
        bool OpenReadOnly { get; set; }
        enumMeasureSystem MeasureSystem { get; set; }
        string DefaultImagePath { get; set; }
        string DefaultQueryPath { get; set; }
        string DefaultDescriberPath { get; set; }
        string DefaultPrintOutPath { get; set; }
        string DefaultSharedVarPath { get; set; }
        bool TrayNotification { get; set; }
        Language Language { get; set; }
        /// <summary>
        /// EuroConversionRate is a float, so stored rates carry binary floating-point rounding.
        /// </summary>
        float EuroConversionRate { get; set; }
        string DefaultUserSettingsPath { get; set; }
        int SharedFileAccessTimeout { get; set; }
        SettingsMode SettingsMode { get; set; }
        string DefaultDataPath { get; set; }
        bool DoNotDisplayWarning { get; set; }
        Font Font { get; set; }
        int AutoSaveTimeout { get; set; }
        string DefaultDocumentPath { get; set; }
        bool EnableTestPrinting { get; set; }
        bool UpdateDateDuringPrinting { get; set; }
        bool PrintEvalMode { get; set; }
        bool UseGS1Norm { get; set; }
        string DefaultTemplatesPath { get; set; }
        string DefaultLFMsPath { get; set; }
        bool AnimateUI { get; set; }
        bool KeepPrintDialogBoxOpen { get; set; }
    }
}
