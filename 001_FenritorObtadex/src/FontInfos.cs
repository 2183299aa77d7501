/*
 * Wraps the font information the printer returns for one font: its name, the heights it offers
 * and the styles available for a width ratio and height. Every member forwards to the held
 * dispatch by a fixed dispatch ID through DispatchUtility.
 */
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class FontInfos : IFontInfos
    {
        private static int _dispFontName = 1;
        private static int _dispHeightsAvailable = 2;
        private static int _dispGetStylesAvailable = 3;
        private IDispatch _iFontInfos;

        internal FontInfos(IDispatch obj)
        {
            _iFontInfos = obj;
        }

        public string FontName => DispatchUtility.GetProperty<string>(_iFontInfos, _dispFontName);

        public uint[] HeightsAvailable => DispatchUtility.GetProperty<uint[]>(_iFontInfos, _dispHeightsAvailable);

        public enumFontStyle GetStylesAvailable(int widthRatio, int height)
        {
            return (enumFontStyle)DispatchUtility.InvokeMember<int>(_iFontInfos, _dispGetStylesAvailable, widthRatio, height);
        }

        public void Dispose()
        {
            if (_iFontInfos != null)
            {
                if (Marshal.IsComObject(_iFontInfos)) Marshal.ReleaseComObject(_iFontInfos);
                _iFontInfos = null;
            }
        }
    }
}
