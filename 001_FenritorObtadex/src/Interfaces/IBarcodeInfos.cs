/*
 * Read-only facts about one barcode symbology (checks and human readable texts available,
 * category, ID, name, sub types, ratio use), with data checks and a settable symbology property.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IBarcodeInfos
    {
        BarcodeChecksAvailable ChecksAvailable { get; }
        bool HasCompositeData { get; }
        BarcodeHumansAvailable HumansAvailable { get; }
        BarcodeCategory SymbologyCategory { get; }
        int SymbologyID { get; }
        string SymbologyName { get; }
        string[] SymbologySubTypes { get; }
        bool UseRatio { get; }
        string GetDataCheck(string data, BarcodeCheckMode checkUsed);
        int GetRatiosAvailable(int width);
        BarcodeError IsValidData(string data);
        void SetProperty(string name, object value);
    }
}
