/*
 * Font details for one font: the heights it offers and, for a width ratio and height, the
 * available styles; it is IDisposable, so callers should dispose it after use.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IFontInfos : IDisposable
    {
        string FontName { get; }
        uint[] HeightsAvailable { get; }
        enumFontStyle GetStylesAvailable(int widthRatio, int height);
    }
}
