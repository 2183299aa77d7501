/*
 * Lists label format types and names, and fetches the LfmInfos for one type and name; both
 * parameters default to empty strings.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IFormatSystem
    {
        string[] TypesList { get; }
        string[] NamesList(string type = "");
        LfmInfos GetLFM(string type = "", string name = "");
    }
}
