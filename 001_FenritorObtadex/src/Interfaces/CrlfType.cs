namespace Fenritor.Obtadex.Interfaces
{
    /// <summary>
    /// Provides the available types of line break
    /// </summary>
    public enum CrlfType
    {
        User,
        Wrap,
        Variable,
        None
    }

}
