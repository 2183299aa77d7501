/*
 * Adds to the counter contract the settings for a value entered in a form: display order and
 * prompt, input mask, minimum length and required flag, an optional pick list, file or port input,
 * and what happens to the value after printing.
 */
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IFree : ICounter
    {
        short FormOrder { get; set; }
        string FormPrompt { get; set; }
        bool DisplayInForm { get; set; }
        string InputMask { get; set; }
        bool Shared { get; set; }
        bool FromAFile { get; set; }
        string FileName { get; set; }
        bool ClearAfterPrint { get; set; }
        bool RestoreAfterPrinting { get; set; }
        bool UpdateAfterPrinting { get; set; }
        short InputMiniLength { get; set; }
        bool Required { get; set; }
        /// <summary>
        /// PickListUse and ValueFromPickList are two separate flags, kept alongside the read-only
        /// PickList object.
        /// </summary>
        bool PickListUse { get; set; }
        bool ValueFromPickList { get; set; }
        bool SkipSpaces { get; set; }
        string RestoreValue { get; set; }
        string PortWatch { get; set; }
        string PortWatchDevicesPath { get;}
        PickList PickList { get; }
    }
}
