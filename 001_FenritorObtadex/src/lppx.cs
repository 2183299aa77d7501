/*
 * Declares the named constants shared across the label-printing code. They cover document objects,
 * barcodes, data sources, dialogs, printers, databases and RFID tags, the result codes in
 * enumErrorCode, and a struct of printer-setting key strings. A second namespace holds a DEVMODEW
 * struct for printer device settings exchanged with Win32. No type here has methods, so what
 * matters is each member's numeric value. A member with no initializer takes the previous value
 * plus one (or 0 when first), so inserting or reordering members changes every later value. Some
 * enums are bit sets combined with |, and two of them pair with a plain enum whose value picks one
 * of their bits.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Fenritor.Obtadex;

namespace Fenritor.Obtadex
{
    #region ENUMERATORS


    #region " LabelMatrix.Font.Alignment "

    /// <summary>
    /// Members take 0 through 4 in declaration order, so Left is the default (0) and Justify is 3;
    /// a member inserted before the end shifts the values after it.
    /// </summary>
    public enum Alignment
    {
        Left,
        Center,
        Right,
        Justify,
        Distributed
    }
    #endregion

    #region " LabelMatrix.AnchorPoint.Position "
    /// <summary>
    /// Numbering starts at 1, so the nine positions run 1 to 9 in row order over a three-by-three
    /// grid: TopLeft 1, Center 5, BottomRight 9. A default-initialized value of 0 matches no
    /// member.
    /// </summary>
    public enum AnchorPointPosition
    {
        TopLeft = 1,
        TopCenter,
        TopRight,
        CenterLeft,
        Center,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
    #endregion

    #region "LabelMatrix.PictureBox.backgroundAlignment Property"
    /// <summary>
    /// Values are 0 to 2, so a field left at its default reads as LeftTop.
    /// </summary>
    public enum BackgroundAlignment
    {
        LeftTop,
        Centered,
        RightBottom
    }


    #endregion

    #region "LabelMatrix.PictureBox.backgroundMode Property"
    /// <summary>
    /// Starts at 1, so Opaque is 2, and a zero value matches neither member.
    /// </summary>
    public enum BackgroundMode
    {
        Transparent = 1, // Transparent backColor
        Opaque     // BackColor is used to compute dithering.
    }
    #endregion

    #region "LabelMatrix.Result.ErrorCode Property"

    /// <summary>
    /// Codes are written in hex but grouped by the decimal ranges named in the comments. For
    /// example, 0x44c is 1100, 0x4b0 is 1200 and 0x514 is 1300, so each block begins on a hundred
    /// and codes inside it rise by one.
    /// </summary>
    public enum enumErrorCode
    {
        /// <summary>
        /// Zero is the single success value; every other member, lppxDebugError (1) included,
        /// reports a failure.
        /// </summary>
        lppxErrorNoError = 0x00000000,     /* No error. */
        lppxDebugError = 0x00000001,     /* An error occurred in debug state. */
        lppxErrorInitInstance = 0x00000002,     /* Initialization of LabelMatrix instance failed. */

        /* 1100-1199: No such file. */
        lppxErrorFileNotFoundDat = 0x0000044c,     /* Could not find specified data file. */
        lppxErrorFileNotFoundQry = 0x0000044d,     /* Could not find specified database query file. */
        lppxErrorFileNotFoundDcs = 0x0000044e,     /* Could not find specified dataset document file. */
        lppxErrorFileNotFoundLab = 0x0000044f,     /* Could not find specified label document file. */
        lppxErrorFileNotFoundPoc = 0x00000450,     /* Could not find specified batch file. */
        lppxErrorFileNotFoundLog = 0x00000451,     /* Could not find specified log file. */

        /* 1200-1299: Access denied. */
        lppxErrorCantOpenDatFile = 0x000004b0,     /* Could not open specified data file. */
        lppxErrorCantOpenQryFile = 0x000004b1,     /* Could not open specified database query file. */
        lppxErrorCantOpenDscFile = 0x000004b2,     /* Could not open specified dataset document file. */
        lppxErrorCantOpenLabFile = 0x000004b3,     /* Could not open specified label document file. */
        lppxErrorCantOpenPocFile = 0x000004b4,     /* Could not open specified batch file. */
        lppxErrorCantOpenLogFile = 0x000004b5,     /* Could not open specified log file. */
        lppxErrorCantOpenGlobVarFile = 0x000004b6,     /* Could not open global variables file. */
        lppxErrorCantOpenGlobListFile = 0x000004b7,     /* Could not open global lists file. */
        lppxErrorCantOpenBkgdFile = 0x000004b8,     /* Could not open background file. */
        lppxErrorReadonlyOpenDismissed = 0x000004b9,     /* Could not open label in read / write mode. */
        lppxErrorCantOpenDocMismatch = 0x000004ba,     /* Target dataset document (.DCS) is incompatible with host number of printer (.LAB). */
        lppxErrorCantOpenDocCorrupted = 0x000004bb,     /* Could not open label file because it contents unreadable data (corrupted). */
        /* 1300-1399: Printing */
        lppxErrorPrinterNotFound = 0x00000514,     /* Required printer is not installed on recipient system. */
        lppxErrorDriverNotFound = 0x00000515,     /* Required driver is not installed on recipient system. */
        lppxErrorPrintLabel = 0x00000516,     /* Cannot perform full printing. */
        lppxErrorPrinterNotLicensed = 0x00000517,     /* Required printer licence is not installed on recipient system. */

        /* 1400-1499: Object property */
        lppxErrorDataSourceEnum = 0x00000578,     /* Incorrect enumerator passed to LppxText.DataSource method. */
        lppxErrorRotationEnum = 0x00000579,     /* Incorrect enumerator passed to LppxText.Rotation method. */
        lppxErrorHREnum = 0x0000057a,     /* Incorrect enumerator passed to LppxBarcode.HumanReadable method. */
        lppxErrorHRPositionEnum = 0x0000057b,     /* Incorrect enumerator passed to LppxBarcode.HRPosition method. */
        lppxErrorHRChecDigitEnum = 0x0000057c,     /* Incorrect enumerator passed to LppxBarcode.CheckDigitMode method. */
        lppxErrorAnchorPointEnum = 0x0000057d,     /* Incorrect enumerator passed to LppxObject.AnchorPointPosition method. */
        lppxErrorCounterBaseEnum = 0x0000057e,     /* Incorrect enumerator passed to LppxVariable.CounterBase method. */
        lppxErrorDrawObjectEnum = 0x0000057f,     /* Incorrect enumerator passed to LppxObject.CreateObject method. */
        lppxErrorViewSizeEnum = 0x00000580,     /* Incorrect enumerator passed to LppxDARDialog.ViewSize property. */
        lppxErrorViewModeEnum = 0x00000581,     /* Incorrect enumerator passed to LppxDARDialog.DisplayMode property. */
        lppxErrorMeasureUnitEnum = 0x00000582,     /* Incorrect enumerator used for a measure method. */
        lppxErrorDialogTypeEnum = 0x00000583,     /* Incorrect enumerator passed to LppxDocument.ShowDialog property. */
        lppxErrorLanguageEnum = 0x00000584,     /* Incorrect enumerator used for a language method. */
        lppxErrorBarcodeEnum = 0x00000585,     /* Incorrect enumerator passed to LppxBarcode.Symbology  method. */
        lppxErrorBuildInPropertyEnum = 0x00000586,     /* Incorrect enumerator passed to LppxObject.BuildInProperty method. */
        lppxErrorViewOrientationEnum = 0x00000587,	  /* Incorrect enumerator passed to LppxDAR.ViewOrientation property. */
        lppxErrorFormPromptModeEnum = 0x00000588,	  /* Incorrect enumerator passed to LppxObject.FormPrompt property. */

        /* 1500-1599: Object existence */
        lppxErrorObjectNotFound = 0x000005DC,     /* Could not find specified object in label. */
        lppxErrorObjectCantCreate = 0x000005DD,     /* Specified object creation is impossible. */
        lppxErrorVariableNotFound = 0x000005DE,     /* Could not find specified variable in label. */
        lppxErrorVariableCantCreate = 0x000005DF,     /* Specified variable creation is impossible. */
        lppxErrorFontObject = 0x000005E0,     /* Unexpected pointer. Expected: LppxFont */
        lppxErrorVariableObject = 0x000005E1,     /* Unexpected pointer. Expected: LppxVariable */
        lppxErrorCollectionName = 0x000005E2,     /* Unexpected item name. */
        lppxErrorPropertyDependency = 0x000005E3,     /* Specified object does not support this property. */

        /* 1600-1699: Database */
        lppxErrorDbNotConnected = 0x00000640,     /* Object is not connected to a database. */
        lppxErrorDbConnectFailed = 0x00000641,     /* Could not connect to the database server. */
        lppxErrorDbTableLookup = 0x00000642,     /* Table lookup error. */
        lppxErrorDbConnectionNotFound = 0x00000643,     /* Specified connection name was not found in active connections. */
        lppxErrorDbAuthFailed = 0x00000644,     /* Database authentification failed. */

        /* 1700-1799: Object or variable value */
        lppxErrorInputMaskNotEmpty = 0x000006A4,     /* Text data entered must match the criteria. */
        lppxErrorMinimumLength = 0x000006A5,     /* Text data entered is too short. */
        lppxErrorCounterValue = 0x000006A6,     /* Counter data entered does not match the counter type. */
        lppxErrorSuperimposingObjects = 0x000006A7,     /* Label layout is design with superimposing objects. */
        lppxErrorCounterBase = 0x000006A8,     /* Value does not match Base criteria. */

        /* 1800 - Shared Variable */
        lppxErrorSharedVariableViolation = 0x00000708,     /* Shared variable violation. */

        /* 1900 - POC File */
        lppxErrorCantGeneratePocFile = 0x0000076C,     /* Cannot generate batch file. */

        /* 2000-2099: Input error: for methods. */
        lppxErrorNumberNegative = 0x000007d0,     /* Number format is negative. */
        /// <summary>
        /// 0x7d1 is 2001, one past lppxErrorNumberNegative at 2000.
        /// </summary>
        lppxErrorBoolean = 0x000007d1,     /* Expected boolean value was different. */
        lppxErrorPath = 0x000007d2,     /* Expected path was not found. */
        lppxErrorFileAlreadyExist = 0x000007d3,     /* File already exist. */

        /* 2100 - Prompt dialog */
        lppxErrorCantPromptDialog = 0x00000834,     /* Cannot prompt dialog. */

        /* 3000 Security */
        lppxErrorSecurity = 0x00000BB8,     /* Access denied */

        /* 3001 License */
        lppxErrorNoLicense = 0x00000BB9,     /* No Label Matrix License */
        /// <summary>
        /// 0xBBA is 3002; the security and license codes sit together at 3000 to 3003.
        /// </summary>
        lppxErrorSDPNoLicense = 0x00000BBA,     /* No SDP License */
        lppxErrorLostLasConnection = 0x00000BBB,     /* Lost Connection to LAS Server */

        /* 4000 - Data for printing */
        lppxErrorNoValidForPrint = 0x00000FA0     /* No data for printing */
    }

    #endregion

    #region "LabelMatrix.PictureBox.ImageFormat Property"
    /// <summary>
    /// Implicit values 0 to 6 in declaration order, so Png is 5.
    /// </summary>
    public enum ImageFormat { Bmp, Dcx, Epc, Jpg, Pcx, Png, Tiff }
    #endregion

    #region "LabelMatrix.BarCode/2D.CheckedMode Property"
    /// <summary>
    /// Values 0 to 5; each has a matching bit in BarcodeChecksAvailable equal to 1 shifted left by
    /// this value, e.g. Mod10 (4) pairs with 0x10.
    /// </summary>
    public enum BarcodeCheckMode
    {
        None,
        OneDigit,
        TwoDigits,
        Mod11Mod10,
        Mod10,
        Mod16
    }
    #endregion

    #region "LabelMatrix.Language Constants"
    /// <summary>
    /// Neutral is 0 and the languages count up from English at 1 to Serbian at 32, so the order of
    /// the list is the numbering.
    /// </summary>
    public enum Language
    {
        Neutral,
        English,
        French,
        German,
        Italian,
        Spanish,
        Danish,
        Swedish,
        Japanese,
        Hungarian,
        Dutch,
        Czech,
        Norwegian,
        Finnish,
        Portuguese,
        SimplifiedChinese,
        TraditionalChinese,
        Korean,
        Polish,
        Turkish,
        Arabic,
        Hebrew,
        Russian,
        PortugueseBrazil,
        Estonian,
        Latvian,
        Lithuanian,
        Romanian,
        Thai,
        Vietnamese,
        Croatian,
        Slovene,
        Serbian
    }

    #endregion

    #region "LabelMatrix.Display.PrintMode Property"
    /// <summary>
    /// Direct is 0 and Infinite is 5; the default value reads as Direct.
    /// </summary>
    public enum enumDisplayPrintMode
    {
        Direct,
        Simple,
        Expanded,
        DatabaseSearch,
        DatabaseQuery,
        Infinite
    }
    #endregion

    #region "LabelMatrix.Dialog.Type Property"
    /// <summary>
    /// None is 0 and each later dialog is one higher in declaration order, so adding a member
    /// anywhere but the end renumbers every dialog after it.
    /// </summary>
    public enum DialogType
    {
        None,
        PrinterSelect,
        Options,
        Form,
        PrinterSetup,
        PageSetup,
        DocumentProperties,
        Print,
        AddPrinter,
        LasLogin,
        LasCheckout,
        lppxObjectPropertiesDialog,
        lppxVariablePropertiesDialog,
        lppxImportFromFTPDialog,
        lppxExportToImageDialog,
        lppxTaggedTextsDialog,
        lppxImageConverterDialog,
        lppxNetworkAdminDialog,
        lppxTrackingReportDialog,
        lppxObjectsOrderDialog,
        lppxASCIIDatabaseDialog,
        lppxGS1WizardDialog,
        lppxSQLQueryBuilderDialog,
        lppxRFTagPropertiesDialog,
        lppxLabelComparatorDialog,
        lppxUsersManagementDialog,
        lppxSetPasswordDialog,
        lppxGetPasswordDialog,
        lppxFormCustomizationDialog,
        lppxLasHistoryDialog,
        lppxLasReprintDialog,
        lppxLasVersionsDialog,
        lppxLasActionsDialog,
        lppxAboutDialog,
        lppxRFTagBlocksDialog,
        lppxSharedCountersDialog,
        lppxSharedFormsDialog,
        lppxSharedFreesDialog,
        lppxSharedListsDialog,
        lppxFormDesigner,
        lppxFormDesignerOrder,
        lppxPrintCodeDialog,
        lppxWebLicenseAdminDialog,
        lppxVBSManagerDialog
    }
    #endregion

    #region "LabelMatrix.Variable.Counter.Base Property"

    /// <summary>
    /// Each value equals the number of distinct digits of that counter base: 2, 8, 10, 16, 26 for
    /// the letters and 36 for 10 digits plus 26 letters.
    /// </summary>
    public enum CounterType
    {
        Binary = 2,
        Octal = 8,
        Decimal = 10,
        Hexadecimal = 16,
        Alphabetic = 26,
        AlphaNumeric = 36,
        /// <summary>
        /// Custom sits at 255, outside the run of real bases, so arithmetic that treats the value
        /// as a radix does not fit it.
        /// </summary>
        Custom = 255
    }
    #endregion

    #region "LabelMatrix.Object.Type Property"
    /// <summary>
    /// Values are explicit from 1 to 17 with 12 and 16 left unassigned, so those numbers match no
    /// object type.
    /// </summary>
    public enum DocObjectType
    {
        Text = 1,
        BarCode = 2,
        Image = 3,
        Line = 4,
        Rectangle = 5,
        Ellipse = 6,
        Polygon = 7,
        Oblique = 8,
        RoundRect = 9,
        OLEObject = 10,
        Polyline = 11,
        ListField = 13,
        RichTextField = 14,
        TextArt = 15,
        GridField = 17
    }
    #endregion

    #region "LabelMatrix.Text.DataSource Property"
    /// <summary>
    /// Types 1 to 8 are contiguous and Barcode jumps to 255; values 9 to 254 and 0 match no member.
    /// </summary>
    public enum DataSourceType
    {
        Counter = 1,
        TableLookup = 2,
        Date = 3,
        Formula = 4,
        Free = 5,
        Form = 6,
        Database = 7,
        Category = 8,
        Barcode = 255,
    }
    #endregion

    #region "LabelMatrix.Barcode/2D.Symbology Property"
    /// <summary>
    /// Only a few members carry explicit values; the rest count up from the nearest one above.
    /// Code11 is 0x31, so MicroPDF ends that first run at 0x3B.
    /// </summary>
    public enum BarcodeSymbology
    {
        Code11 = 0x31,
        Code25Interleaved,
        Code39,
        Code49,
        Maxicode,
        Code16K,
        GermanPostcode,
        EAN8,
        UPCE,
        BC412,
        MicroPDF,
        /// <summary>
        /// Restarts at 0x41, leaving 0x3C to 0x40 unassigned; the run reaches Code128SSCC at 0x51,
        /// with Code128 at 0x43.
        /// </summary>
        Code93 = 0x41,
        Code25Beared,
        Code128,
        EAN128,
        EAN13,
        Code39Full,
        Code128Auto,
        CodablockF,
        Code25Industrial,
        Code25Standard,
        Codabar,
        Logmars,
        Msi,
        CodablockA,
        Postnet,
        Plessey,
        Code128SSCC,
        /// <summary>
        /// Fixed at 0x53, so 0x52 is not a member; UPCA below likewise skips 0x54.
        /// </summary>
        UPCExtended = 0x53,
        UPCA = 0x55,
        UPCEXT2,
        UPCEXT5,
        Code25PRDG,
        UPCWEIGHT,
        /// <summary>
        /// Restarts at 0x61 after UPCWEIGHT ended at 0x59; the run ends with Code25MatrixJapan at
        /// 0x6B.
        /// </summary>
        UPCEPLUS2 = 0x61,
        UPCEPLUS5,
        UPCAPLUS2,
        UPCAPLUS5,
        EAN8PLUS2,
        EAN8PLUS5,
        EAN13PLUS2,
        EAN13PLUS5,
        ITF,
        Code25MatrixEuropean,
        Code25MatrixJapan,
        /// <summary>
        /// From 0x78 the values rise by one through DotCode at 0x99, e.g. Aztec is 0x80, so a
        /// member appended after DotCode would be 0x9A.
        /// </summary>
        Datamatrix = 0x78,
        Itf14,
        Pdf,
        Qrcode,
        Rss,
        Composite,
        TLC39,
        CIP,
        Aztec,
        AztecMesa,
        EAN14,
        Bookland,
        Planet,
        Pharmacode,
        Itf16,
        Vericode,
        Code93i,
        RM4SCC,
        FIM,
        IntelligentMail,
        ISBN13,
        ChineseSencible,
        MicroQR,
        ISBT128,
        GS1128_CC_UPCA,
        GS1128_CC_EAN13,
        JapanPost,
        KixCode,
        AustralianPost,
        KoreanPost,
        Telepen,
        Code1,
        GridMatrix,
        DotCode
    }
    #endregion

    #region "LabelMatrix.Date.DateType Property"
    public enum DateType
    {
        SoftwareDate,
        PrinterDate,
        OptimizedDate
    }
    #endregion

    #region "LabelMatrix.Document.FormulaType Property"
    public enum FormulaType
    {
        SoftwareFormula,
        PrinterFormula,
        OptimizedFormula
    }
    #endregion

    #region "LabelMatrix.Variable.DataSource Property"
    /// <summary>
    /// Values 0 to 4, Saved being the default.
    /// </summary>
    public enum ViewModeType
    {
        Saved,
        Name,
        Size,
        Value,
        Form
    }
    #endregion

    #region "LabelMatrix.Barcode/2D.HRPosition Property"
    /// <summary>
    /// Values 0 to 3; each has a matching bit in BarcodeHumansAvailable equal to 1 shifted left by
    /// this value, e.g. Above (2) pairs with 0x04.
    /// </summary>
    public enum HumanReadablePosition
    {
        None,
        Below,
        Above,
        Free
    }

    #endregion

    #region "LabelMatrix.Form.Trigger.Type Property"
    /// <summary>
    /// Starts at 1, so ForEachLabel is 3 and zero matches no member.
    /// </summary>
    public enum TriggerFormType
    {
        Never = 1,
        ForEachSerie,
        ForEachLabel
    }
    #endregion

    #region "LabelMatrix.Form.Trigger.Mode Property"
    /// <summary>
    /// NumberOfPrintedLabels is 1 and ResetOfAnotherCounter is 2.
    /// </summary>
    public enum TriggerMode
    {
        NumberOfPrintedLabels = 1,
        ResetOfAnotherCounter
    }
    #endregion


    #region "LabelMatrix.BarCode/2D.Category Property"
    /// <summary>
    /// Each category is its own bit, but without the Flags attribute a combined value such as
    /// Linear | EanUpc (0x09) prints as a plain number from ToString.
    /// </summary>
    public enum BarcodeCategory
    {
        Linear = 0x01,
        Code2D = 0x02,
        Composite = 0x04,
        EanUpc = 0x08,
        Postal = 0x10
    }
    #endregion

    #region "LabelMatrix.Document.State Property"
    /// <summary>
    /// All is 0x07, the OR of Draft, Approval and Final, while Active is a separate bit 0x08 that
    /// All leaves out.
    /// </summary>
    public enum DocState
    {
        Draft = 0x01,
        Approval = 0x02,
        Final = 0x04,
        All = 0x07,
        Active = 0x08
    }
    #endregion

    #region "LabelMatrix.PictureBox.Ratio Property"
    public enum ImageRatio
    {
        NonResizable,
        Strechable,
        Fixed
    }
    #endregion

    #region "LabelMatrix.Database.Type Property"
    /// <summary>
    /// Unknown is 0, the default, and REST is 5.
    /// </summary>
    public enum DatabaseType
    {
        Unknown,
        OLEDB,
        ODBC,
        ASCII,
        CLOUD,
        REST
    }
    #endregion

    #region "LabelMatrix.Database.ASCII.FileFormat Property"
    /// <summary>
    /// FileFormatNone is 0, so the default value selects no format.
    /// </summary>
    public enum LogFileFormat
    {
        FileFormatNone,
        FileFormatTab,
        FileFormatComma
    }
    #endregion

    #region "LabelMatrix.Database.ASCII.DataSource Property"
    public enum LogFileDataSourceMode
    {
        DataSourceNone,
        DataSourceSelected,
        DataSourceAll
    }
    #endregion

    #region "LabelMatrix.Database.ASCII.Find Property"
    /// <summary>
    /// With Flags, the implicit values are 0, 1 and 2, and lppxAll is 3, the OR of lppxMatchCase
    /// and lppxMatchWholeOnly. A further member without an initializer would take 4, so any new bit
    /// needs an explicit power of two.
    /// </summary>
    [Flags]
    public enum enumDatabaseFindOption
    {
        lppxNone,
        lppxMatchCase,
        lppxMatchWholeOnly,
        lppxAll = 1 | 2
    }
    #endregion

    #region "LabelMatrix.Database.ASCII.FindMode Property"
    /// <summary>
    /// Starts at 1, so FindLast is 4 and zero matches no direction.
    /// </summary>
    public enum DatabaseFindMode
    {
        FindFirst = 1,
        FindPrevious,
        FindNext,
        FindLast
    }
    #endregion

    #region "LabelMatrix.Database.ASCII.DesignTime Options"
    /// <summary>
    /// Values are consecutive integers 1 to 13, not bits, so each option stands alone: OR-ing
    /// IncludeFile (1) with IncludePrinter (2) gives 3, which is IncludeCOM.
    /// </summary>
    public enum LogFileOptions
    {
        IncludeFile = 1,
        IncludePrinter,
        IncludeCOM,
        IncludeQuantity,
        IncludeLabelCopy,
        IncludePageCopy,
        IncludeTotal,
        IncludeHeight,
        IncludeWidth,
        IncludeHeader,
        IncludeUser,
        IncludeEachLabel,
        IncludeDate
    }
    #endregion

    #region "LabelMatrix.Barcode/2D.HumanReadable.Style Property"
    /// <summary>
    /// None is a bit here (0x01) rather than zero, so a mask can say a no-text style is allowed; a
    /// mask of 0 allows no style at all.
    /// </summary>
    [Flags]
    public enum BarcodeHumansAvailable
    {
        None = 0x01,
        Below = 0x02,
        Above = 0x04,
        Free = 0x08
    }
    #endregion

    #region "LabelMatrix.Barcode/2D.CheckedMode.Style Property"
    /// <summary>
    /// The digit bits 0x01 to 0x20 follow BarcodeCheckMode one for one, and None again takes a real
    /// bit.
    /// </summary>
    [Flags]
    public enum BarcodeChecksAvailable
    {
        None = 0x01,
        OneDigit = 0x02,
        TwoDigits = 0x04,
        Mod11Mod10 = 0x08,
        Mod10 = 0x10,
        Mod16 = 0x20,
        /// <summary>
        /// The two placement bits sit far above the digit bits, so they combine without overlap,
        /// e.g. Mod10 | InHR is 0x4010.
        /// </summary>
        InHR = 0x4000,
        NotInHR = 0x8000
    }
    #endregion

    #region "LabelMatrix.Document.Property.Type"

    /// <summary>
    /// Starts at 1, so Float is 5 and zero matches no property type.
    /// </summary>
    public enum DocumentPropertyType
    {
        Number = 1,
        Boolean,
        Date,
        String,
        Float
    }

    #endregion

    #region "LabelMatrix.LasServer.History.Type"
    /// <summary>
    /// Each event type is its own bit; all five together OR to 0x1F.
    /// </summary>
    public enum HistoryEventType
    {
        Printing = 0x00000001,
        Modification = 0x00000002,
        Error = 0x00000004,
        Warning = 0x00000008,
        Information = 0x00000010
    }
    #endregion

    #region "LabelMatrix.Document.Dialog.Option"
    /// <summary>
    /// Values are bits meant to be OR-ed; the window bits start at 0x0100, so ShowCenterScreen |
    /// NeedSave is 0x0500.
    /// </summary>
    [Flags]
    public enum DialogAttributes
    {
        None = 0,
        ReadOnly = 0x0001,
        LockReadOnly = 0x0002,
        CopyToClipboard = 0x0001,
        ShowCenterScreen = 0x0100,
        DontRunVbsScript = 0x0200,
        NeedSave = 0x0400,
        ShowInTaskBar = 0x0800
    }
    #endregion

    #region "LabelMatrix.Form.Criteria."
    /// <summary>
    /// The check-in choices use the low values 0 to 3, and CheckInPrompt at 0x1000 lies well above
    /// them, so CheckInSaveAs | CheckInPrompt is 0x1002 and still carries 2 in its low bits.
    /// </summary>
    [Flags]
    public enum CheckInMode
    {
        CheckIn = 0,
        CheckInSave = 1,
        CheckInSaveAs = 2,
        CheckInNewVersion = 3,
        CheckInPrompt = 0x1000
    }
    #endregion

    #region "LabelMatrix.Print.EndCondition Property"
    /// <summary>
    /// Starts at 1, so SystemFailure is 3.
    /// </summary>
    public enum EndPrintingReason
    {
        EndOfJob = 1,
        Cancelled,
        SystemFailure
    }
    #endregion

    #region "LabelMatrix.Print.PausedErrorCondition"
    /// <summary>
    /// GenericError is 0 and NoPaper is set to 2, leaving 1 unassigned; the rest count on to
    /// HeadLifted at 7.
    /// </summary>
    public enum PausedPrintingReason
    {
        GenericError,
        NoPaper = 2,
        NoRibbon,
        PortNotAvailable,
        PrinterNotReady,
        CommunicationError,
        HeadLifted
    }
    #endregion

    #region "LabelMatrix.BarCode/2D.CheckValue Property"
    /// <summary>
    /// Every member is negative, from -1 down to -16, so any value of zero or more is outside this
    /// set.
    /// </summary>
    public enum BarcodeError
    {
        BadData = -1,
        TooLongData = -2,
        TooShortData = -3,
        BadLengthData = -4,
        IncompleteData = -5,
        InvalidCheckData = -6,
        MissBraceData = -7,
        TooSmallSize = -8,
        TooBigSize = -9,
        InvalidSize = -10,
        DataForSize = -11,
        Encode = -12,
        StructAppend = -13,
        TooManyMode = -14,
        ISBT13BadData = -15,
        BadCodePage = -16
    }
    #endregion

    #region "LabelMatrix.Barcode.Rotation Property"
    /// <summary>
    /// Values count quarter turns from 0 to 3; multiplying by 900 gives the RotationAngle value of
    /// the same position, e.g. UpsideDown 2 and Angle180 1800.
    /// </summary>
    public enum RotationType
    {
        NoRotation = 0,
        NinetyDegreesRight,
        UpsideDown,
        NinetyDegreesLeft
    }
    #endregion

    #region "LabelMatrix.Dialog.Result Constants"
    /// <summary>
    /// OK is 1 and Cancel 2, so zero matches neither.
    /// </summary>
    public enum DialogResult
    {
        OK = 1,
        Cancel
    }

    #endregion

    #region "LabelMatrix.Format.BackSupport.Style Property"
    /// <summary>
    /// NoSupport is 0 and AdvancedNotch is 16, counting in declaration order.
    /// </summary>
    public enum FormatSupportType
    {
        NoSupport,
        LabelGap,
        Continuous,
        LabelMark,
        LabelHole,
        VarLength,
        LabelMarkAbove,
        LabelMarkBelow,
        LabelNotch,
        FanfoldInto,
        FanfoldOver,
        LowerDown,
        LowerUp,
        UpperDown,
        UpperUp,
        AdvancedGap,
        AdvancedNotch
    }
    #endregion

    #region "LabelMatrix.Font.Text.Orientation Property"
    /// <summary>
    /// Each value is the angle times ten, so Angle270 is 2700; values are whole quarter turns only.
    /// </summary>
    public enum RotationAngle
    {
        Angle0 = 0,
        Angle90 = 900,
        Angle180 = 1800,
        Angle270 = 2700
    }
    #endregion

    #region "LabelMatrix.Printer.Settings.Mode Property"
    /// <summary>
    /// Generic is 0, the default.
    /// </summary>
    public enum SettingsMode
    {
        Generic,
        User,
        Station
    }
    #endregion

    #region "LabelMatrix.Printer.BitMapDepth Property"

    /// <summary>
    /// Each value equals its bit count, so a pixel of Bits8 holds 2^8 = 256 levels.
    /// </summary>
    public enum BitsPerPixel
    {
        Bits1 = 1,
        Bits2 = 2,
        Bits4 = 4,
        Bits8 = 8,
        Bits16 = 16,
        Bits24 = 24
    }

    #endregion

    #region "LabelMatrix.Printer.Optimization Property"
    /// <summary>
    /// OptimizationNone is 0, and the two modes follow at 1 and 2.
    /// </summary>
    public enum PrintingOptimizationMode
    {
        OptimizationNone = 0,
        OptimizationThermalPrintersOnly,
        OptimizationAllPrinters
    }
    #endregion

    #region LabelMatrix.Printer.Reduction.Method Property"

    /// <summary>
    /// Each algorithm is its own bit with None at 0, but there is no Flags attribute, so a combined
    /// value prints as a number.
    /// </summary>
    public enum ReductionAlgorithm
    {
        None = 0,
        Bayer = 0x01,
        Burkes = 0x02,
        Floyd = 0x04,
        Grayscale = 0x08
    }
    #endregion

    /// <summary>
    /// AllPrinters is 3, numerically the same as InternalPrinters | WindowsPrinters.
    /// </summary>
    public enum KindOfPrinters
    {
        InternalPrinters = 1,
        WindowsPrinters,
        AllPrinters
    }

    /// <summary>
    /// Top is 0, the default, and Bottom is 2.
    /// </summary>
    public enum VerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    #endregion

    #region RFID

    #region "LabelMatrix.RFID.Tag properties" "LabelMatrix.SerialPort.Property" "LabelMatrix.RFID.Tag.Properties Property"
    /// <summary>
    /// Values are not in declaration order, so read each from its nearest explicit value. After Tag
    /// (2), Password and Kill take 35 and 36, PictureName goes back to 3, and Top to
    /// BlocksOutputFormat run 17 to 34.
    /// </summary>
    public enum RfTagPropertyType
    {
        None,
        LinkedObjectList,
        Tag,
        /// <summary>
        /// 35 is one past BlocksOutputFormat (34), so the two runs meet without sharing a value.
        /// </summary>
        Password = 35,
        Kill,
        /// <summary>
        /// Restarts at 3 right after Tag (2); the picture members run 3 to 7.
        /// </summary>
        PictureName = 3,
        PictureBrightness,
        PictureContrast,
        PictureFlip,
        VisibleBlockColumns,
        Top = 0x11,
        Left,
        Height,
        Width,
        AntennaGap,
        BlocksRetries,
        WriteEmptyBlocks,
        UniqueID,
        ErrorHandling,
        MotionMode,
        LabelRetries,
        VerticalChipOffset,
        BlocksLocked,
        BlocksAccess,
        UniqueIDRetries,
        LabelVoidPrintoutLength,
        LabelVoidPrintoutText,
        BlocksOutputFormat,
        /// <summary>
        /// 0x101 begins a separate block; ClassObject is 0x102 and FieldsStructuresFilters 0x103.
        /// </summary>
        ReservedBlocks = 0x101,
        ClassObject,
        FieldsStructuresFilters,
        /// <summary>
        /// 0x300 begins another block that counts up to UseDefaultChipOffset at 0x309.
        /// </summary>
        EASBit = 0x300,
        EASBitRetries,
        UniqueIDFormat,
        ReadSpecialMode,
        ReadBlockRetries,
        ReadBlockFormat,
        WriteBlockRetries,
        WriteBlockFormat,
        ReadSpecialModeAlien,
        UseDefaultChipOffset,
        /// <summary>
        /// Set to 0x310, so 0x30A to 0x30F are unassigned; UHFLockCode follows at 0x311.
        /// </summary>
        UseDefaultVoidLength = 0x310,
        UHFLockCode = 0x311,
    }

    #endregion

    #region "LabelMatrix.RFID.Tag Properties" "LabelMatrix.SerialPort.Property.value"
    /// <summary>
    /// Declared order differs from value order: CheckComboList is 5 while SpinButton and
    /// CheckButton are 3 and 4. The dialog controls start at 0x10, so DlgFont is 0x13.
    /// </summary>
    public enum RfTagCtrlType
    {
        None,
        EditBox = 1,
        ComboList = 2,
        CheckComboList = 5,
        SpinButton = 3,
        CheckButton = 4,
        DlgColor = 0x10,
        DlgOpenFile,
        DlgPathName,
        DlgFont,
        /// <summary>
        /// Hidden takes the high bit 0x8000, clear of all other values, so EditBox | Hidden is
        /// 0x8001.
        /// </summary>
        Hidden = 0x8000
    }
    #endregion

    #region "LabelMatrix.RFID.Tag.Type" "LabelMatrix.SerialPort.Property.TagType"
    /// <summary>
    /// Custom is 0 and the named tag types count up to UCodeHsl18000 at 11.
    /// </summary>
    public enum RfTagType
    {
        Custom = 0,
        ICode,
        TagIt,
        PicoTag,
        Infineon15693,
        Philips15693,
        TI15693,
        Epc,
        TagSys,
        Mifare14443,
        ICodeSli15693,
        UCodeHsl18000
    }
    #endregion

    #region "LabelMatrix.RFID.Tag.Structure Property"
    /// <summary>
    /// Every member has an explicit value, so reordering is harmless, but the values are not
    /// ascending. For example, SGLN_195 is 0x39 while GRAI_170 is 0x37, and the raw and
    /// chip-specific forms sit apart at 0xf000 and above.
    /// </summary>
    public enum RfTagFieldsStructures
    {
        None = 0,
        RAW_64 = 0xf100,
        RAW_96 = 0xf101,
        SGTIN_64 = 0x02,
        SSCC_64 = 0x08,
        SGLN_64 = 0x09,
        GRAI_64 = 0x0a,
        GIAI_64 = 0x0b,
        DOD_64 = 0xce,
        SGTIN_96 = 0x30,
        SSCC_96 = 0x31,
        SGLN_96 = 0x32,
        GRAI_96 = 0x33,
        GIAI_96 = 0x34,
        GID_96 = 0x35,
        DOD_96 = 0x2f,
        UCodeHsl = 0xf000,
        PicoTag = 0xf001,
        SGTIN_198 = 0x36,
        SGLN_195 = 0x39,
        GRAI_170 = 0x37,
        GIAI_202 = 0x38
    }
    #endregion

    #region "LabelMatrix.RFID.Tag.Block.Attribute" "LabelMatrix.SerialPort.Property.value.blocks.attribute"
    /// <summary>
    /// Attribute bits combine with |, e.g. Read | Write | Lock is 0x07; Null at 0 means no
    /// attribute.
    /// </summary>
    [Flags]
    public enum RfTagBlockAttribute
    {
        Null = 0,
        Read = 0x01,
        Write = 0x02,
        Lock = 0x04,
        Retry = 0x08,
        VerifyData = 0x10
    }
    #endregion

    #region "LabelMatrix.RFID.Tag.Block.Data Type" "LabelMatrix.SerialPort.Property.value.blocks.datatype"
    /// <summary>
    /// Each data type is its own bit from 0x01 to 0x40, with None at 0.
    /// </summary>
    [Flags]
    public enum RfTagBlockDataType
    {
        None = 0,
        Ansi = 0x01,
        Unicode = 0x02,
        Integer = 0x04,
        Real = 0x08,
        Date = 0x10,
        Hex = 0x20,
        Structured = 0x40
    }

    #endregion

    #region "LabelMatrix.RFID.Tag.Flags" "LabelMatrix.SerialPort.Property.value.blocks.flags"
    /// <summary>
    /// Lock, Master and Slave are separate bits, so a field can carry Lock together with one role,
    /// e.g. 0x05 for Lock | Slave.
    /// </summary>
    [Flags]
    public enum RfTagFieldFlags
    {
        None = 0,
        Lock = 0x01,
        Master = 0x02,
        Slave = 0x04
    }
    #endregion

    #region "LabelMatrix.RFID.Tag.PropertySheet.Dialog" "LabelMatrix.SerialPort.Property.value.dialog"
    /// <summary>
    /// None is 0 and PropertiesEdit is 4.
    /// </summary>
    public enum RfTagDialog
    {
        None = 0,
        Blocks = 1,
        Properties,
        BlocksEdit,
        PropertiesEdit
    }
    #endregion

    #endregion



    #region Settings

    /// <summary>
    /// Holds only constants, so no instance is needed; each key is read by type name, e.g.
    /// PrinterSettingsStrings.PeelOff.
    /// </summary>
    public struct PrinterSettingsStrings
    {
        /// <summary>
        /// These twelve keys are upper-case with underscores and line up in order with
        /// PrinterSettings members 1 to 12.
        /// </summary>
        public const string VarFieldsOnly = "VAR_FIELDS_ONLY";
        public const string DirectThermal = "DIRECT_THERMAL";
        public const string RibbonSaver = "RIBBON_SAVER";
        public const string PeelOff = "PEEL_OFF";
        public const string TearOff = "TEAR_OFF";
        public const string Rotate180 = "ROT180";
        public const string Mirror = "MIRROR";
        public const string CheckPrinter = "CHECK_PRINTER";
        public const string OverlayInverted = "OVERLAY_INVERTED";
        public const string SuppressBackFeed = "SUPPRESS_BACKFEED";
        public const string Cutter = "CUTTER";
        public const string CutFinalPiece = "CUT_FINAL_PIECE";

        /* case sensitive */

        public const string PrintSpeed = "PrintSpeed";
        /// <summary>
        /// The key text differs from the member name here ("HeadTemp"), so lookups must use the
        /// constant, not the name.
        /// </summary>
        public const string HeadTemperature = "HeadTemp";
        public const string PaperFeedMode = "PaperFeedMode";
        public const string BackFeedPos = "BackFeedPos";
        public const string VerticalPos = "VerticalPos";
        public const string HorizontalPos = "HorizontalPos";
        public const string FeedAfterPrint = "FeedAfterPrint";
        public const string FeedBeforePrint = "FeedBeforePrint";
        public const string CutPos = "CutPos";
        public const string InterCut = "InterCut";
        public const string CountryCode = "CountryCode";
        public const string SupportType = "SupportType";

        /* Windows only */

        public const string CountryCodeString = "CountryCodeString";

        /// <summary>
        /// The trailing % is part of the key text; this key, PrintSpeedPercent, SupportType and
        /// CountryCodeString have no member in PrinterSettings.
        /// </summary>
        public const string HeadTempPercent = "HeadTemp%";

        public const string PrintSpeedPercent = "PrintSpeed%";

        public const string UseUnicode = "UseUnicode";
    }

    /// <summary>
    /// Starts at 1 and follows the string keys in PrinterSettingsStrings through CountryCode. It
    /// then ends with UseUnicode, so a value's number cannot index that string list directly past
    /// CountryCode.
    /// </summary>
    public enum PrinterSettings
    {
        VarFieldsOnly = 1,
        DirectThermal,
        RibbonSaver,
        PeelOff,
        TearOff,
        Rotate180,
        Mirror,
        CheckPrinter,
        OverlayInverted,
        SuppressBackFeed, /* Printer specific features */
        Cutter,
        CutFinalPiece,

        /// <summary>
        /// PrintSpeed is 13, the first value after the twelve upper-case keys.
        /// </summary>
        PrintSpeed,
        HeadTemperature,
        PaperFeedMode,
        BackFeedPos,
        VerticalPos,
        HorizontalPos,
        FeedAfterPrint,
        FeedBeforePrint,
        CutPos,
        InterCut,
        CountryCode,
        /// <summary>
        /// UseUnicode takes 24, right after CountryCode at 23.
        /// </summary>
        UseUnicode
    }

    #endregion

    #region "LappaVideoWin.Variable.Offset"

    /// <summary>
    /// Minute is 0, the default, and Month is 3.
    /// </summary>
    public enum OffsetUnit
    {
        Minute = 0,
        Hour,
        Day,
        Month
    }

    #endregion
}


namespace Dravenex.Quanerel
{
    /// <summary>
    /// Sequential layout with Unicode strings fixes the native byte order of the fields, so
    /// reordering or retyping any field moves every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DEVMODEW

    {

        /// <summary>
        /// ByValTStr with a SizeConst of 32 marshals the string inline as 32 UTF-16 characters. A
        /// longer name is cut to fit, keeping room for the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;

        public ushort dmSpecVersion;
        public ushort dmDriverVersion;
        /// <summary>
        /// Win32 reads dmSize as the byte length of the public part, so callers normally set it to
        /// Marshal.SizeOf of this struct before passing it.
        /// </summary>
        public ushort dmSize;
        /// <summary>
        /// Counts driver-private bytes that follow the public fields in native memory; this managed
        /// struct has no room for them.
        /// </summary>
        public ushort dmDriverExtra;
        /// <summary>
        /// A bit mask telling which of the following members hold meaningful values.
        /// </summary>
        public uint dmFields;
        /// <summary>
        /// These short members are the printer-setting fields.
        /// </summary>
        public short dmOrientation;
        public short dmPaperSize;
        public short dmPaperLength;
        public short dmPaperWidth;
        public short dmScale;
        public short dmCopies;
        public short dmDefaultSource;
        public short dmPrintQuality;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;

        /// <summary>
        /// Marshaled inline like dmDeviceName, as 32 UTF-16 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;

        public ushort dmLogPixels;
        /// <summary>
        /// The remaining members are declared as uint, so each occupies four bytes in the layout.
        /// </summary>
        public uint dmBitsPerPel;
        public uint dmPelsWidth;
        public uint dmPelsHeight;
        public uint dmDisplayFlags;
        public uint dmDisplayFrequency;
        public uint dmDisplayOrientation;
    }
}
