using System;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Object for handling bar codes
    /// </summary>
    public class Barcode : DocObject, IBarcode
    {
        static int _dispBarHeight = 257, _dispNarrowBarWidth = 258, _dispRatio = 259, _dispCheckMode = 260, _dispDevice = 261,
                   _dispCode2D = 262, _dispValue = 263, _dispVariableName = 264, _dispSymbology = 265, _dispVariableObject = 266,
                   _dispHRGap = 267, _dispHRAlignment = 268, _dispHRPosition = 269, _dispHRCheckCharacter = 270, 
                   _dispHRFont = 271, _dispHRFreeTextObject = 272, _dispHRDevice = 273,
                   _dispCheckValue = 274,
                   _dispIs2D = 275, _dispHROutputMask = 276, _dispNarrowBarWidthDot = 277, _dispExtendedDescenders = 278, _dispShape = 279,
                   _dispInnerRadius = 280, _dispBeginAngle = 281, _dispAngle = 282, _dispBackMode = 283, _dispOption = 284, _dispHRGS1Norm = 285,
                   _dispDataFormat = 286, _dispSpaceCorrection = 287, _dispOption2 = 288, _dispCodeCpi = 289,
                   _dispStrings = 291, _dispIsValidData = 292, _dispShapeForeColor = 293, _dispShapeBackColor = 294,
                   _dispIncHeight = 295, _dispDecHeight = 296, _dispIncWidth = 297, _dispDecWidth = 298, _dispIncRatio = 299,
                   _dispBarHeightExt = 301, _dispDecRatio = 300, _dispHRGS1Stackable = 302, _dispIsGenerateByPrinterEnabled = 303, _dispTypeInputData = 304,
                   _dispLinkToHRText = 305, _dispIsAutoSize = 306, _dispMaxWidth = 307, _dispMinNarrowBar = 308, _dispMaxNarrowBar = 309,
                   _dispModuleXAvailableRange = 310;

        private readonly Barcodes _parent;
        private Document _doc;
        private Code2D _code;
        private FontDisp _hrFontDisp;
                   
        internal Barcode(Barcodes parent, Document doc, IDispatch obj)
            : base(obj)
        {
            _parent = parent;
            _doc = doc;
        }

        /// <summary>
        /// parent object
        ///  </summary>
        public Barcodes Parent { get { return _parent; } }

        /// <summary>
        /// Is barcode set 2D
        /// </summary>
        public bool Is2D { get { return DispatchUtility.InvokeMember<bool>(Dispatcher, _dispIs2D); } }

        /// <summary>
        /// Source variable name
        ///  </summary>
        public string VariableName { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispVariableName); } set { DispatchUtility.SetProperty(Dispatcher, _dispVariableName, value); } }
        /// <summary>
        /// Barcode Identifier
        /// </summary>
        public BarcodeSymbology Symbology { get { return (BarcodeSymbology)DispatchUtility.GetProperty<short>(Dispatcher, _dispSymbology); } set { DispatchUtility.SetProperty(Dispatcher, _dispSymbology, (short)value); } }
        /// <summary>
        /// Source variable object
        ///  </summary>
        public Variable VariableObject { get { return _doc.Variables.ResolveByDispatch(DispatchUtility.GetProperty<IDispatch>(Dispatcher, _dispVariableObject)); } set { DispatchUtility.SetProperty(Dispatcher, _dispVariableObject, value.Dispatcher); } }
        /// <summary>
        /// Distance between the barcodeand the text
        /// </summary>
        public int HRGap { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispHRGap); } set { DispatchUtility.SetProperty(Dispatcher, _dispHRGap, value); } }
        /// <summary>
        /// Alignment of the human readable text
        /// </summary>
        public Alignment HRAlignment { get { return (Alignment)DispatchUtility.GetProperty<short>(Dispatcher, _dispHRAlignment); } set { DispatchUtility.SetProperty(Dispatcher, _dispHRAlignment, (short)value); } }
        /// <summary>
        /// Position of the human readable text
        /// </summary>
        public HumanReadablePosition HRPosition { get { return (HumanReadablePosition)DispatchUtility.GetProperty<short>(Dispatcher, _dispHRPosition); } set { DispatchUtility.SetProperty(Dispatcher, _dispHRPosition, (short)value); } }
        /// <summary>
        /// Barcode has mod10 integrated
        /// </summary>
        public bool HRCheckCharacter { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispHRCheckCharacter); } set { DispatchUtility.SetProperty(Dispatcher, _dispHRCheckCharacter, value); } }
        /// <summary>
        /// Font of the human readable text
        /// </summary>
        public FontDisp HRFont { get { var font = DispatchUtility.GetProperty<IDispatch>(Dispatcher, _dispHRFont); return (_hrFontDisp != null && _hrFontDisp.Dispatcher == font ? _hrFontDisp : (_hrFontDisp = new FontDisp(font))); } set { DispatchUtility.SetProperty(Dispatcher, _dispHRFont, value.Dispatcher); } }
        /// <summary>
        /// Reference to Text object
        /// </summary>
        public Text HRFreeTextObject { get { var text = DispatchUtility.GetProperty<IDispatch>(Dispatcher, _dispHRFreeTextObject); return text != null ? new Text(null, _doc, text) : null; } }
        /// <summary>
        /// Device setting
        /// </summary>
        public bool HRDevice { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispHRDevice); } set { DispatchUtility.SetProperty(Dispatcher, _dispHRDevice, value); } }
        /// <summary>
        /// Return value
        /// </summary>
        public string CheckValue { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispCheckValue); } }
        /// <summary>
        /// Description on how to change the text
        /// </summary>
        public string HROutputMask { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispHROutputMask); } set { DispatchUtility.SetProperty(Dispatcher, _dispHROutputMask, value); } }

        /// <summary>
        /// Height of the bars in Pixel
        /// </summary>
        public int BarHeight { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispBarHeight); } set { DispatchUtility.SetProperty(Dispatcher, _dispBarHeight, value); } }
        /// <summary>
        /// 1 Bar width in Pixel
        /// </summary>
        public int NarrowBarWidth { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispNarrowBarWidth); } set { DispatchUtility.SetProperty(Dispatcher, _dispNarrowBarWidth, value); } }
        /// <summary>
        /// Multiplication factor
        /// </summary>
        public short Ratio { get { return DispatchUtility.GetProperty<short>(Dispatcher, _dispRatio); } set { DispatchUtility.SetProperty(Dispatcher, _dispRatio, value); } }
        /// <summary>
        /// Forced mode in Calculate CheckValue
        /// </summary>
        public BarcodeCheckMode CheckMode { get { return (BarcodeCheckMode)DispatchUtility.GetProperty<short>(Dispatcher, _dispCheckMode); } set { DispatchUtility.SetProperty(Dispatcher, _dispCheckMode, (short)value); } }
        /// <summary>
        /// Device setting
        /// </summary>
        public bool Device { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispDevice); } set { DispatchUtility.SetProperty(Dispatcher, _dispDevice, value); } }
        /// <summary>
        /// Barcode value
        /// </summary>
        public string Value { get { return DispatchUtility.GetProperty<string>(Dispatcher, _dispValue); } set { DispatchUtility.SetProperty(Dispatcher, _dispValue, value); } }
        
        /// <summary>
        /// Narrow Bar width in Dot
        /// </summary>
        public int NarrowBarWidthDot { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispNarrowBarWidthDot); } set { DispatchUtility.SetProperty(Dispatcher, _dispNarrowBarWidthDot, value); } }
        /// <summary>
        /// HR Text extended descenders
        /// </summary>
        public bool ExtendedDescenders { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispExtendedDescenders); } set { DispatchUtility.SetProperty(Dispatcher, _dispExtendedDescenders, value); } }
        /// <summary>
        /// Shape of Barcode
        /// </summary>
        public int Shape { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispShape); } set { DispatchUtility.SetProperty(Dispatcher, _dispShape, value); } }
        /// <summary>
        /// InnerRadius of Pista barcode
        /// </summary>
        public int InnerRadius { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispInnerRadius); } set { DispatchUtility.SetProperty(Dispatcher, _dispInnerRadius, value); } }
        /// <summary>
        /// Angle begin of Pista barcode
        /// </summary>
        public int BeginAngle { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispBeginAngle); } set { DispatchUtility.SetProperty(Dispatcher, _dispBeginAngle, value); } }
        /// <summary>
        /// Angle of rotation of the GozintoBar (counter clockwise)
        /// </summary>
        public int Angle { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispAngle); } set { DispatchUtility.SetProperty(Dispatcher, _dispAngle, value); } }
        /// <summary>
        /// Background mode
        /// </summary>
        public BackgroundMode BackMode { get { return (BackgroundMode)DispatchUtility.GetProperty<int>(Dispatcher, _dispBackMode); } set { DispatchUtility.SetProperty(Dispatcher, _dispBackMode, (int)value); } }
        /// <summary>
        /// Options depending upon barcode symbology;
        /// Option using to pass "o-parameter" in method call for RSS barcodes
        /// </summary>
        public int Option { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispOption); } set { DispatchUtility.SetProperty(Dispatcher, _dispOption, value); } }
        /// <summary>
        /// HRText MUST start with (01) GS "Def"
        /// </summary>
        public bool HRGS1Norm { get { return DispatchUtility.GetProperty<bool>(Dispatcher, _dispHRGS1Norm); } set { DispatchUtility.SetProperty(Dispatcher, _dispHRGS1Norm, value); } }
        /// <summary>
        /// Encoding method used for 2D barcodes
        /// </summary>
        public int DataFormat { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispDataFormat); } set { DispatchUtility.SetProperty(Dispatcher, _dispDataFormat, value); } }
        /// <summary>
        /// User space correction on Y-axis (mm)
        /// </summary>
        public int SpaceCorrection { get { return DispatchUtility.GetProperty<int>(Dispatcher, _dispSpaceCorrection); } set { DispatchUtility.SetProperty(Dispatcher, _dispSpaceCorrection, value); } }

        /// <summary>
        /// Two dimensional barcode object
        /// </summary>
        public Code2D Code2D { get { return _code ?? (_code = new Code2D(this, DispatchUtility.GetProperty<IDispatch>(Dispatcher, _dispCode2D))); } }

        protected override void Dispose(bool disposing)
        {
            _doc = null;
            if (_code != null) { _code.Dispose(); _code = null; }
            if (_hrFontDisp != null) { _hrFontDisp.Dispose(); _hrFontDisp = null;}
            base.Dispose(disposing);
        }
    }
}
