/*
 * A font description that can also be reached through COM dispatch: name, decimal size, style
 * flags, a numeric weight and a character set.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IFont : IDispatcher
    {
        string Name { get; set; }
        decimal Size { get; set; }
        bool Bold { get; set; }
        bool Italic { get; set; }
        bool Underline { get; set; }
        bool Strikethrough { get; set; }
        short Weight { get; set; }
        short Charset { get; set; }
    }
}
