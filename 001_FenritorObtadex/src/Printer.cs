using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Wrapper for the 'Printer' COM/OLE Dispatch class
    /// </summary>
    public class Printer : Fenritor.Obtadex.Interfaces.IPrinter, IDisposableDispatcher, IDispatcher
    {
        private IDispatch _iPrinter;
        /// <summary>
        /// Wraps a printer
        /// </summary>
        /// <param name="obj">printer COM/OLE dispatch obj</param>
        public Printer(IDispatch obj)
        {
            this._iPrinter = obj;
        }
        /// <summary>
        /// Whether this instance has been disposed and the printer COM object released
        /// </summary>
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// referenced printer COM object as IDispatch
        /// </summary>
        public IDispatch Dispatcher
        {
            get { return this._iPrinter; }
        }

        private static int _dispName = 1;
        /// <summary>
        /// Printer name/printing method. Set the printer by assigning the name of a printer as a string or by assigning 
        /// one of the predefined printing methods 
        /// </summary>
        public string Name
        {
            get
            {
                return DispatchUtility.GetProperty<string>(this._iPrinter, _dispName);
            }
            set
            {
                DispatchUtility.SetProperty(this._iPrinter, _dispName, value);
            }
        }

        private static int _dispXDPI = 2;
        /// <summary>
        /// Printer's horizontal resolution in dots per inch
        /// </summary>
        public int XDPI
        {
            get
            {
                return DispatchUtility.GetProperty<int>(this._iPrinter, _dispXDPI);
            }
        }

        private static int _dispYDPI = 3;
        /// <summary>
        /// Printer's vertical resolution in dots per inch.
        /// </summary>
        public int YDPI
        {
            get
            {
                return DispatchUtility.GetProperty<int>(this._iPrinter, _dispYDPI);
            }
        }

        private static int _dispFullName = 4;
        /// <summary>
        /// This property exposes the real name of the 
        /// printer that is selected.
        /// This can be different from the printername that is 
        /// passed to this control. 
        /// This is because the user is allowed to specify a 
        /// different printername on the printer settings dialog,
        /// or use the printer default.
        /// If the user does either on the dialog, this property
        /// will hold either the printerdefault or any custum
        /// printername that the user selected.
        /// </summary>
        public string FullName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(this._iPrinter, _dispFullName);
            }
        }

        private static int _dispWindowsFontNames = 7;
        /// <summary>
        /// Retrieves an array of printer font names
        /// </summary>
        public string[] WindowsFontNames
        {
            get
            {
                return DispatchUtility.StringsToArray(DispatchUtility.InvokeMember<IDispatch>(this._iPrinter, _dispWindowsFontNames));
            }
        }

        private static int _dispDeviceFontNames = 8;
        /// <summary>
        /// Property returns an array of the device fonts available for
        /// the current printer driver.
        /// <para>The device fonts print speedily and offers a large choice of
        /// fonts sizes. All printers compatible with the OBTADEX Printer
        /// control offers a standard set of device fonts.
        /// These include Swiss721 BT and Triumvirate fonts.
        /// The Xerox 9700 comes with numerous device fonts.
        /// </para>
        /// </summary>
        public string[] DeviceFontNames
        {
            get
            {
                return DispatchUtility.StringsToArray(DispatchUtility.InvokeMember<IDispatch>(this._iPrinter, _dispDeviceFontNames));
            }
        }

        private static int _dispWindowsCodeNames = 9;
        /// <summary>
        /// Property returns an array containing the ISO code page values
        /// for the printer windows fonts.
        /// </summary>
        public string[] WindowsCodeNames
        {
            get
            {
                return DispatchUtility.StringsToArray(DispatchUtility.InvokeMember<IDispatch>(this._iPrinter, _dispWindowsCodeNames));

            }
        }
        private static int _dispDeviceCodeNames = 10;
        /// <summary>
        /// Property returns an array containing the device
        /// names for each device font and the corresponding index 
        /// of the font in the DeviceFonts property.
        /// </summary>
        public string[] DeviceCodeNames
        {
            get
            {
                return DispatchUtility.StringsToArray(DispatchUtility.InvokeMember<IDispatch>(this._iPrinter, _dispDeviceCodeNames));
            }
        }

        private static int _dispDriverName = 15;
        /// <summary>
        /// Property returns the printer driver name for the current printer
        /// </summary>
        public string DriverName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(this._iPrinter, _dispDriverName);
            }
        }

        private static int _dispModelName = 16;
        /// <summary>
        /// Property returns the printer model name for the current printer
        /// </summary>
        public string ModelName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(this._iPrinter, _dispModelName);
            }
        }

        private static int _dispMarginLeft = 25;
        /// <summary>
        /// This property returns the left horizontal margin of the hardware 
        /// printable area. The hard margin is the printer's difference between
        /// the total coordinate space and the printable area.
        /// The margin is expressed in points (1 point = 1/72 inch)
        /// </summary>
        public float MarginLeft
        {
            get
            {
                return DispatchUtility.GetProperty<float>(this._iPrinter, _dispMarginLeft);
            }
        }

        private static int _dispMarginTop = 26;
        /// <summary>
        /// This property returns the top vertical margin of the hardware 
        /// printable area. The hard margin is the printer's difference between
        /// the total coordinate space and the printable area.
        /// The margin is expressed in points (1 point = 1/72 inch)
        /// </summary>
        public float MarginTop
        {
            get
            {
                return DispatchUtility.GetProperty<float>(this._iPrinter, _dispMarginTop);
            }
        }

        private static int _dispInitialPrinterName = 30;
        /// <summary>
        /// Operating system's default printer name
        /// </summary>
        public string InitialPrinterName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(this._iPrinter, _dispInitialPrinterName);
            }
        }


        private static int _dispShowSetup = 11;
        private static int _dispSetParameter = 12;
        /// <summary>
        /// set parameter by name
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns>true if set succeeded false if not</returns>
        public bool SetParameter<T>(string name, T value) where T : struct
        {
            return DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispSetParameter, name, value);
        }
        /// <summary>
        /// set parameter by enum. 
        /// note: You could use the enum int as the param name
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">new value</param>
        /// <returns>true if set, false if not.</returns>
        public bool SetParameter<T>(PrinterSettings name, T value) where T : struct
        {
            return DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispSetParameter, (int)name, value);
        }
        public bool SetParameter(PrinterSettings name, object value)
        {
            return DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispSetParameter, (int)name, value);
        }
        /// <summary>
        /// set parameter by name or enum value
        /// </summary>
        /// <param name="parameter">parameter name</param>
        /// <param name="value">new value</param>
        /// <returns>true if set, false if not.</returns>
        public bool SetParameter(object parameter, object value)
        {
            return DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispSetParameter, parameter, value);
        }

        private static int _dispSwitchTo = 13;
        /// <summary>
        /// Opens a printer's port so as to be able to send some raw data using Send()
        /// </summary>
        /// <param name="strPrinterName">Name of the printer</param>
        /// <param name="strPortName">Name of the printer's port</param>
        /// <returns>true if the operation succeeded false if not.</returns>
        public bool SwitchTo(string strPrinterName, string strPortName = "", bool directAccess = false)
        {
            return DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispSwitchTo, strPrinterName, strPortName, directAccess);
        }

        private static int _dispSend = 14;
        /// <summary>
        /// Sends procedural data to the printer
        /// </summary>
        /// <param name="strEscapeSequence">The string containing the data to print.</param>
        /// <returns>
        /// true if the data were sent successfully
        /// false if an error occured (ex: the printer is not line.)
        /// </returns>
        public bool Send(string strEscapeSequence)
        {
            return DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispSend, strEscapeSequence);
        }
        private static int _dispIsDevice = 17;
        /// <summary>
        /// Returns true if the current printer is a device (true printer handled by the OS).
        /// Returns false if the current printer is not a device. In this case the selected
        /// printer is a FILE: or a TCPIP:
        /// </summary>
        public bool IsDevice
        {
            get
            {
                return DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispIsDevice);
            }
        }

        private static int _dispGetDevMode = 18;
        /// <summary>
        /// Retrieves the current device mode for the printer
        /// </summary>
        /// <returns>byte[] representing the current device mode or null</returns>
        public byte[] GetDevMode()
        {
            byte[] bytes = null;
            Object[] parms = new Object[] { new VariantWrapper(null) };
            int size = DispatchUtility.InvokeMember<int>(this._iPrinter, _dispGetDevMode, parms);
            if (size > 0)
            {
                parms = new Object[] { new VariantWrapper(new byte[size]) };
                if (DispatchUtility.InvokeMember<int>(this._iPrinter, _dispGetDevMode, parms) > 0)
                {
                    bytes = parms[0] as byte[];
                }
            }
            return bytes;
        }

        private static int _dispSetDevMode = 19;
        /// <summary>
        /// Sets device mode for the printer
        /// </summary>
        /// <param name="devMode">byte[] representing the new device mode values</param>
        /// <returns>0 if the operation succeeded</returns>
        public int SetDevMode(byte[] devMode)
        {
            Object[] parms = new Object[] { new VariantWrapper(devMode) };
            return DispatchUtility.InvokeMember<int>(this._iPrinter, _dispSetDevMode, parms);
        }

        private static int _dispSetDevModeA = 31;
        /// <summary>
        /// sets a printer's DEVMODEA
        /// </summary>
        /// <param name="devMode">printer DEVMODEA as byte[]</param>
        /// <returns>0 if the operation succeeded.</returns>
        public int SetDevModeA(byte[] devMode)
        {
            Object[] parms = new Object[] { new VariantWrapper(devMode) };
            return DispatchUtility.InvokeMember<int>(this._iPrinter, _dispSetDevModeA, parms);
        }

        private static int _dispSaveDevMode = 50;
        /// <summary>
        /// Stores the modified printer devMode in memory 
        /// until Cutter, Reprint or other property calls this automatically to apply the devMode settings.
        /// </summary>
        public void SaveDevMode()
        {
            DispatchUtility.InvokeMember(this._iPrinter, _dispSaveDevMode);
        }

        private static int _dispSwitchToEx = 20;
        /// <summary>
        /// Switches and/or opens the printer from its printer name and optional printer port
        /// </summary>
        /// <param name="strPrinterName">the name of the printer</param>
        /// <param name="strPortName">the name of the printer's port</param>
        /// <param name="bDirectAccess">true for direct access mode, suppressing conversion to text</param>
        /// <param name="flags">special flags for this operation</param>
        public bool SwitchToEx(string strPrinterName, string strPortName = "", bool bDirectAccess = false, Fenritor.Obtadex.enumSwitchToExFlags flags = enumSwitchToExFlags.lppxNull)
        {
            return DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispSwitchToEx, strPrinterName, strPortName, bDirectAccess, (int)flags);
        }

        private static int _dispGetParameter = 21;
        /// <summary>
        /// Gets parameter value for a certain printer setting. Use this method to retrieve a value since the varient 
        /// return the returntype (int, bool, etc..) need not match the variable this result will be assigned to in managed code 
        /// User the generic params to make this mach the retun type. i.e. the following should work for dynamic or myvariable.
        /// 
        /// <para>
        /// myvariable = Printer.GetParameter lppxCutPos
        /// sombool = Printer.GetParameter "CUT_FINAL_PIECE"
        /// otherbool = printer.GetParameter printer.CUT_FINAL_PIECE
        /// </para>
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <returns>isn the value of the parameter</returns>
        public T? GetParameter<T>(Fenritor.Obtadex.PrinterSettings name) where T : struct
        {
            Object[] parms = new Object[] { (int)name, new VariantWrapper(new Object()) };
            if (!DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispGetParameter, parms)) return null;
            return (T)parms[1];
        }
        /// <summary>
        /// Gets parameter value for a certain printer setting
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <returns>the value of the parameter</returns>
        public T? GetParameter<T>(string name) where T : struct
        {
            Object[] parms = new Object[] { name, new VariantWrapper(new Object()) };
            if (!DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispGetParameter, parms)) return null;
            return (T)parms[1];
        }
        public bool GetParameter(Object parameter, ref object value)
        {
            Object[] parms = new Object[] { parameter, new VariantWrapper(value) };
            bool good = DispatchUtility.InvokeMember<bool>(this._iPrinter, _dispGetParameter, parms);
            value = parms[1];
            return good;
        }
        

        private static int _dispGetBarcodeInfos = 22;
        /// <summary>
        /// Gets the list of available barcodes. As new barcodes are update, your application will gain access
        /// to them without any required update necessary.
        /// <para>
        /// Note: The barcodes you can print on a certain printer depends on the printer's
        /// hardware capabilities and firmware level. For example, To print PDF417 barcodes, the printer must have
        /// a PDF417 cartridge installed. Similarly, PostNet and Intelligent Mail barcodes are only available on 
        /// printer driver featuring the Postal Interface added to the OpenPrinter control.
        /// </para>
        /// </summary>
        public BarcodeInfos GetBarcodeInfos(Object barcodeID, bool bPrinter)
        {
            return new BarcodeInfos(DispatchUtility.InvokeMember<IDispatch>(this._iPrinter, _dispGetBarcodeInfos, barcodeID, bPrinter));
        }

        private static int _dispGetFontInfos = 27;
        /// <summary>
        /// Gets the list of available fonts for the printer. 
        /// </summary>
        public FontInfos GetFontInfos(string fontName, bool bPrinter)
        {
            return new FontInfos(DispatchUtility.InvokeMember<IDispatch>(this._iPrinter, _dispGetFontInfos, fontName, bPrinter));
        }

        private static int _dispPapers = 23;

        private static int _dispSupports = 24;

        private static int _dispGetDriverCaps = 28;
        public int GetDriverCaps(int nObj, int nCaps)
        {
            return DispatchUtility.InvokeMember<int>(this._iPrinter, _dispGetDriverCaps, nObj, nCaps);
        }

        private static int _dispGetSubstituteFontName = 29;

        private static int _dispGetTrayNames = 32;
        /// <summary>
        /// Gets all the names of the trays avilable on the printer.
        /// </summary>
        public string[] GetTrayNames()
        {
            System.Array data =
            DispatchUtility.InvokeMember<object>(this._iPrinter, _dispGetTrayNames) as System.Array;
            string[] trays = new string[data.Length];
            int i = 0;
            foreach (object value in data)
                trays[i++] = value.ToString();
            return trays;
        }

        /// <summary>
        /// Printer tray on which paper will be positionned
        /// </summary>
        private static int _dispTray = 33;
        public string Tray
        {
            get
            {
                return DispatchUtility.GetProperty<string>(this._iPrinter, _dispTray);
            }
            set
            {
                DispatchUtility.SetProperty(this._iPrinter, _dispTray, value);
            }
        }
        private static int _dispMaxColors = 34;
        private static int _dispGetDeviceCaps = 35;
        private static int _dispUpdateRfTagInterface = 36;
        private static int _dispUpdateFontSubstitude = 37;
        private static int _dispNewDocument = 38;
        private static int _dispGetBackground = 39;
        private static int _dispDriverHeads = 40;
        private static int _dispGridStep = 41;
        private static int _dispSuperimposingMode = 42;
        private static int _dispMaxPageCopies = 43;
        private static int _dispGetStatus = 44;
        private static int _dispIsEmptyPagesSupported = 45;
        private static int _dispCurrentPagecpy = 46;
        private static int _dispGetStatusAsync = 47;


#region The Parameter propery API


        /// <summary>
        /// This property allows to perform a backfeed of the media
        /// before the next print. For continuous roll media only.
        /// Minimum value is 0 (zero). 
        /// Maximum depends on the printer hardware: 
        /// 42mm for Single Section Sensing (SSS)
        /// 255mm (geared drive)
        /// 1023mm (stepped drive).
        /// Default value 0 (zero).
        /// </summary>
        public int? BackFeedPos
        {
            get
            {
                return GetParameter<int>("BackFeedPos");
            }
            set
            {
                if (value != null)
                    SetParameter<int>("BackFeedPos", value.Value);
            }
        }
        /// <summary>
        /// If TRUE, detects if the printer physically supports the specified roll media
        /// </summary>
        public bool? CheckPrinter
        {
            get
            {
                return GetParameter<bool>("CHECK_PRINTER");
            }
            set
            {
                if (value.HasValue)
                    SetParameter<bool>("CHECK_PRINTER", value.Value);
            }
        }

        /// <summary>
        /// Retrieves the actual ISO3166 country code (Alpha-2 format) for printers supporting the
        /// countrycode property.
        /// </summary>
        public short? CountryCode
        {
            get { return GetParameter<short>("CountryCode"); }
            set
            {
                if (value != null)
                    SetParameter<short>("CountryCode", value.Value);
            }
        }
        /// <summary>
        /// If True, forces the cut after each printed package. For history reasons. Use the InterCut property instead. 
        /// </summary>
        public bool? CutFinalPiece
        {
            get { return GetParameter<bool>("CUT_FINAL_PIECE"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("CUT_FINAL_PIECE", value.Value);
            }
        }
        /// <summary>
        /// This property allows you to adjust the cutting perforation location with respect to the 
        /// printing position. In the Driver Optimized configuration the setting CutPos
        /// is automatically provided. For continuous roll media, 
        /// if the perforation needs to occur closer to the printing zone, give CutPos a negative value.
        /// If the perforation needs to occur further from the printing zone, 
        /// give CutPos a positive value. 
        /// Minimum value depends on the printer hardware: 
        /// 42mm for Single Section Sensing (SSS) 
        /// 255m (geared drive) 
        /// 1023mm (stepped drive) 
        /// Maximum value depends on the printer hardware: 
        /// 42mm for Single Section Sensing (SSS) 
        /// 255m (geared drive) 
        /// 1023mm (stepped drive) 
        /// Default value 0 (zero) which is used in the Driver Optimized configuration.
        /// </summary>
        public int? CutPos
        {
            get { return GetParameter<int>("CutPos"); }
            set
            {
                if (value != null)
                    SetParameter<int>("CutPos", value.Value);
            }
        }
        /// <summary>
        /// Activates the media cutting unit to cut the media between printed packages.
        /// To activate the cutter you must select either a roll of media which does not have 
        /// perforation along its width to allow continuous printing, or an unperforated fan fold media.
        /// Check with the Xerox Mailing Reference ( table 1) for cutter support.
        /// </summary>
        /// <remarks>
        /// TRUE ignores the printer special settings and forces a cut after each printed package.
        /// </remarks>
        public bool? Cutter
        {
            get { return GetParameter<bool>("CUTTER"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("CUTTER", value.Value);
            }
        }
        /// <summary>
        /// If True, the printer will be set to direct thermal printing. 
        /// Printing requires special media types (type:CT or DT).
        /// </summary>
        public bool? DirectThermal
        {
            get { return GetParameter<bool>("DIRECT_THERMAL"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("DIRECT_THERMAL", value.Value);
            }
        }
        /// <summary>
        /// This property allows to perform a deattach of the media after the next print 
        /// (for roll fanfold media). Minimum value is 0 (zero). 
        /// Maximum depends on the printer hardware: 
        /// 42mm for Single Section Sensing (SSS) 
        /// 255mm (geared drive) 
        /// 1023mm (stepped drive) 
        /// Default value 0 (zero).
        /// </summary>
        public int? FeedAfterPrint
        {
            get { return GetParameter<int>("FeedAfterPrint"); }
            set
            {
                if (value != null)
                    SetParameter<int>("FeedAfterPrint", value.Value);
            }
        }
        /// <summary>
        /// This property allows you to avance a few millimeters of the media before printing the first label.
        /// For roll fold fanfold media only. Two possible values:
        /// 8 for a small advance 16 for a large advance. 
        /// Default value 0 (zero).
        /// </summary>
        public int? FeedBeforePrint
        {
            get { return GetParameter<int>("FeedBeforePrint"); }
            set
            {
                if (value != null)
                    SetParameter<int>("FeedBeforePrint", value.Value);
            }
        }

        /// <summary>
        /// This property allows you to change the printer thermal head temperature.
        /// The higher the temperature the blacker and wider the printed bars will be.
        /// Minimum value: 1. Maximum value: 19 or 23 (depending on the printer hardware). 
        /// Default value: 10.
        /// </summary>
        public int? HeadTemperature
        {
            get
            {
                Object temp = 0;
                if (this.GetParameter("HeadTemp", ref temp))
                    return Convert.ToInt32(temp);
                return null;
            }
            set
            {
                if (value != null)
                {
                    Object temp = 0;
                    if (this.GetParameter("HeadTemp", ref temp) && temp is short)
                        this.SetParameter<short>("HeadTemp", Convert.ToInt16(value.Value));
                    else
                        this.SetParameter<int>("HeadTemp", value.Value);
                }
            }
        }
        /// <summary>
        /// This property determines where the print will be hozizontally located 
        /// in the printable area. The Dispense operations are affected. This must be 
        /// a positive value. Minimum value: 0 Maximum value is printed paper width 
        /// divided by millimeter/inch factor. Default value 0 (zero).
        /// </summary>
        public int? HorizontalPos
        {
            get { return GetParameter<int>("HorizontalPos"); }
            set
            {
                if (value != null)
                    SetParameter<int>("HorizontalPos", value.Value);
            }
        }

        /// <summary>
        /// This property sets at what interval the media supplied needs to be cut between 
        /// the printed labels. If this value is set higher than 1, "intelligent spacing" is performed to use the 
        /// available media in the middle of the printable area while still physically cutting it 
        /// before and after the package. Minimum value: 1. Maximum value: 32767.
        /// The InterCut value will not work if the value of PrintingWay or PrintingWay2 is set to "de"
        /// </summary>
        public int? InterCut
        {
            get { return GetParameter<int>("InterCut"); }
            set
            {
                if (value != null)
                    SetParameter<int>("InterCut", value.Value);
            }
        }

        /// <summary>
        /// Mirror printing from left to right.
        /// </summary>
        public bool? Mirror
        {
            get { return GetParameter<bool>("MIRROR"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("MIRROR", value.Value);
            }
        }

        /// <summary>
        /// If True you can overlay any label.
        /// </summary>
        public bool? OverlayInverted
        {
            get { return GetParameter<bool>("OVERLAY_INVERTED"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("OVERLAY_INVERTED", value.Value);
            }
        }
        /// <summary>
        /// Sets the feeding mode: 0:normal, 1:fast, 2:jam.
        /// The Free Mail Sensor has to be physically and logically enabled to use this setting.
        /// The printer can accept three values:
        /// </summary>
        /// <remarks>
        /// 0 for normal debate in a "Stop/Start" mode
        /// Default value:false
        /// 1 for a non stop, fast debate based on the previous label length
        /// 2 for the same than 1 but stop and warn the user as soon as a jam 
        /// is detected through the Free Mail Sensor.
        /// Note: Currently this setting is only supported on the EX2750 printer.
        /// </remarks>
        public short? PaperFeedMode
        {
            get { return GetParameter<short>("PaperFeedMode"); }
            set
            {
                if (value != null)
                    SetParameter<short>("PaperFeedMode", value.Value);
            }
        }
        /// <summary>
        /// if True, peels off the media once printed. Driver Optimized setting
        /// provides use the TEAR_OFF property instead as the default setting.
        /// </summary>
        public bool? PeelOff
        {
            get { return GetParameter<bool>("PEEL_OFF"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("PEEL_OFF", value.Value);
            }
        }
        /// <summary>
        /// This property allows you to adjust the printing speed of the printer.
        /// Minimum value: 0 Maximum value: 63 or 127, depending on printer hardware.
        /// If no speed is chosen by the application, a printer controller will 
        /// automatically use its Default Speed value. This Default Speed setting can be
        /// found for all supported printers in the Xerox Laser and Ink-jet Mailing Systems 
        /// Reference Guide on the Printronix web site.
        /// </summary>
        public short? PrintSpeed
        {
            get { return GetParameter<short>("PrintSpeed"); }
            set
            {
                if (value != null)
                    SetParameter<short>("PrintSpeed", value.Value);
            }
        }
        /// <summary>
        /// Prints with some ribbons in order to save ribbon usage.
        /// Your application should always make use of this setting.
        /// </summary>
        public bool? RibbonSaver
        {
            get { return GetParameter<bool>("RIBBON_SAVER"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("RIBBON_SAVER", value.Value);
            }
        }

        /// <summary>
        /// Rotate the image so that the packages are printed coming out at the bottom.
        /// </summary>
        public bool? Rotate180
        {
            get { return GetParameter<bool>("ROT180"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("ROT180", value.Value);
            }
        }

        /// <summary>
        /// This setting may conflict with the value of SUPPRESS_BACKFEED as if the printer 
        /// does not support backfeed it might incur an error during the setting for Printing. 
        /// This property allows you choose the way the printer positions the media for the 
        /// first print after power-up. If True, positions the media between BOT+ and scanner 
        /// line in order to save media It will be locked to True if the printer does not 
        /// support backfeeding + default setting. 
        /// Overides the value of SUPPRESS_BACKFEED.
        /// You can query this value.
        /// </summary>
        public bool? SupportType
        {
            get { return GetParameter<bool>("SUPPRESS_BACKFEED"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("SUPPRESS_BACKFEED", value.Value);
            }
        }
        /// <summary>
        /// This setting may conflict with the value of SUPPRESS_BACKFEED as if the printer 
        /// does not support backfeed it might incur an error during the setting for Printing. 
        /// This property allows you choose the way the printer positions the media for the 
        /// first print after power-up. If True, positions the media between BOT+ and scanner 
        /// line in order to save media It will be locked to True if the printer does not 
        /// support backfeeding + default setting. 
        /// Overides the value of SUPPRESS_BACKFEED.
        /// You can query this value.
        /// </summary>
        public bool? SuppressBackFeed
        {
            get { return GetParameter<bool>("SUPPRESS_BACKFEED"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("SUPPRESS_BACKFEED", value.Value);
            }
        }
        /// <summary>
        /// A True makes the job the last printed to wait for the tear/off peeling 
        /// of its last package. With fan-folded media or with a continuous roll media 
        /// this may save up to half of the original distance between two packages. 
        /// If the next job to be lauched is different than the current printing job, 
        /// your application should use CurrentJob property and determine if he previous
        /// job is TEAR_OFF = True to close it by calling again the Cutter or 
        /// ${Printer.Cutter = Printer.Cutter} method. Not supported on printers that don't have a TearOff feature.
        /// </summary>
        /// <remarks>Note: on some printers such the Xerox 4850, the printer displays the 
        /// message No Job if no other job as been launched. The Operator needs to close 
        /// the cover of the printer if he needs to print.
        /// DefaultValue True
        /// </remarks>
        public bool? TearOff
        {
            get { return GetParameter<bool>("TEAR_OFF"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("TEAR_OFF", value.Value);
            }
        }
        /// <summary>
        /// Translates all UNICODE data into Symbol set 850 to 
        /// keep compatibility with non-UNICODE printers.
        /// </summary>
        public bool? UseUnicode
        {
            get { return GetParameter<bool>("UseUnicode"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("UseUnicode", value.Value);
            }
        }
        /// <summary>
        /// Allows printing only the fields of a format without the format.
        /// </summary>
        public bool? VarFieldsOnly
        {
            get { return GetParameter<bool>("VAR_FIELDS_ONLY"); }
            set
            {
                if (value != null)
                    SetParameter<bool>("VAR_FIELDS_ONLY", value.Value);
            }
        }

        /// <summary>
        /// This property determines where the print will be vertically located.
        /// It may be different from the margin TOP property. This value must be positive.
        /// Minimum value: 0, Maximum value: length of PageDefault (LINT factor).
        /// Default value: 0.
        /// </summary>
        public int? VerticalPos
        {
            get { return GetParameter<int>("VerticalPos"); }
            set
            {
                if (value != null)
                    SetParameter<int>("VerticalPos", value.Value);
            }
        }



#endregion

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }
        internal void Dispose()
        {
            if (this.IsDisposed) return;
            if (this._iPrinter != null)
            {
                if (Marshal.IsComObject(this._iPrinter)) Marshal.ReleaseComObject(this._iPrinter);
                this._iPrinter = null;
            }
            this.IsDisposed = true;
        }
    }
}
