/*
 * The current printer: its name, resolution, driver and model, margins, tray, and the font and
 * barcode names known to Windows or to the device. SwitchTo and SwitchToEx select another printer
 * by name and port, Send passes an escape sequence string, and DevMode bytes can be read, set and
 * saved.
 */
using System;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IPrinter
    {
        string Name { get; set; }
        int XDPI { get; }
        int YDPI { get; }
        string FullName { get; }
        string[] WindowsFontNames { get; }
        string[] DeviceFontNames { get; }
        string[] WindowsCodeNames { get; }
        string[] DeviceCodeNames { get; }
        string DriverName { get; }
        string ModelName { get; }
        float MarginLeft { get; }
        float MarginTop { get; }
        string InitialPrinterName { get; }
        string Tray { get; set; }
        bool SwitchTo(string strPrinterName, string strPortName = "", bool directAccess = false);
        bool Send(string strEscapeSequence);
        bool IsDevice { get; }
        Byte[] GetDevMode();
        int SetDevMode(byte[] devMode);
        int SetDevModeA(byte[] devMode);
        void SaveDevMode();
        /// <summary>
        /// SwitchToEx takes the same arguments as SwitchTo plus flags, which default to lppxNull.
        /// </summary>
        bool SwitchToEx(string strPrinterName, string strPortName = "", bool bDirectAccess = false, enumSwitchToExFlags flags = enumSwitchToExFlags.lppxNull);
        BarcodeInfos GetBarcodeInfos(Object barcodeID, bool bPrinter);
        FontInfos GetFontInfos(string fontName, bool bPrinter);
        int GetDriverCaps(int nObj, int nCaps);
        string[] GetTrayNames();
    }
}
