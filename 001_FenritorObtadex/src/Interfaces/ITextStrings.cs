/*
 * The strings of a text object, a keyed collection.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface ITextStrings : IObjectCollection<TextString>
    {
    }
}
