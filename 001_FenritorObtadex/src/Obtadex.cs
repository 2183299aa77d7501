namespace Fenritor.Obtadex
{
    public enum enumFlagsProducts
    {
        _NO_ACCUMULATE_VALUE = 1,
        _NO_ALIGN,
        _NO_APPL_CLOSE,
        _NO_ASCII_IMPORT,
        _NO_AUTOCREATE_VAR,
        _NO_AUTOSAVE_DOCUMENT,
        _NO_BARCODE_GRAPHIC,
        _NO_BARCODE_HUMAN_ALIGN,
        _NO_BARCODE_HUMAN_CHECK,
        _NO_BARCODE_HUMAN_DEVICE,
        _NO_BARCODE_HUMAN_FREE,
        _NO_BARCODE_HUMAN_GAP,
        _NO_BARCODE_LIMITED,
        _NO_BARCODE_SPACE_ADJUST,
        _NO_BROWSER,
        _NO_BROWSER_EDIT,
        _NO_BROWSER_OBJECT_PAGE,
        _NO_BROWSER_VARIABLE_PAGE,
        _NO_CIRCULAR_BARCODE,
        _NO_CODE_SPACE_ADJUST,
        _NO_COUNTER_INC_AFTER_RESET,
        _NO_COUNTER_ISO,
        _NO_COUNTER_OTHERTYPE,
        _NO_DATABASE_CLOSE_ASCII,
        _NO_DATABASE_CLOSE_QUERY,
        _NO_DATABASE_OPEN_ASCII,
        _NO_DATABASE_OPEN_QUERY,
        _NO_DATABASE_RUN_MANAGER,
        _NO_DATABASE_RUN_QUERY,
        _NO_DATE_ADD_VARIABLE,
        _NO_DB_MANAGER_BATCH_PRINTING,
        _NO_DB_MANAGER_FULL_DB_SUPPORT,
        _NO_DB_MANAGER_SQL_SUPPORT,
        _NO_DEFAULT_HUMAN_XLT,
        _NO_DOCUMENT_APPROVAL,
        _NO_DOCUMENT_PASSWORD_PROTECTION,
        _NO_DOCUMENT_PROPERTIES_EXTENDED,
        _NO_EDIT_COPY_LABEL_TO_CLIPBOARD,
        _NO_EDIT_MODE,
        _NO_EDIT_OBJECT,
        _NO_EDIT_OBJECT_LOCK_UNLOCK,
        _NO_EDIT_OLE_PASTE_SPECIAL,
        _NO_EDIT_VARIABLES,
        _NO_EXTENDED_SHAPES,
        _NO_FILE_BARONE_CONVERTER,
        _NO_FILE_CLOSE,
        _NO_FILE_EXPORT_TO_GRAPHICS,
        _NO_FILE_FORMAT,
        _NO_FILE_INSERT,
        _NO_FILE_LABELMATRIX_CONVERTER,
        _NO_FILE_LABELVIEW_CONVERTER,
        _NO_FILE_LFE_CONVERTER,
        _NO_FILE_NEW,
        _NO_FILE_OPEN,
        _NO_FILE_POF,
        _NO_FILE_PRINTER_CONVERTER,
        _NO_FILE_SAVE,
        _NO_FILE_SAVE_AS,
        _NO_FILE_SUMMARY_INFO,
        _NO_FILE_ULD_CONVERTER,
        _NO_FILLER_MODE,
        _NO_FILLER_MODIFY_OPTION,
        _NO_FILLER_PROMPT_DBIMPORT,
        _NO_FORM_EDITOR_DESIGNER,
        _NO_FORMULA_LIMITED,
        _NO_FORMULA_LIMITED_EURO_FUNCTIONS,
        _NO_FROM_A_FILE,
        _NO_GRAPHICS_VARIABLE,
        _NO_HIERARCHICAL_OLE_INTERFACES,
        _NO_IMAGE_COLOR_REDUCTION,
        _NO_IMAGE_SETTINGS,
        _NO_IMPORT_FROM_FTP,
        _NO_LANG_ARABIC,
        _NO_LANG_BRAZIL,
        _NO_LANG_CHIN_EXT,
        _NO_LANG_CHIN_SIM,
        _NO_LANG_CZECH,
        _NO_LANG_DANISH,
        _NO_LANG_DUTCH,
        _NO_LANG_ENGLISH,
        _NO_LANG_ESTONIAN,
        _NO_LANG_FINNISH,
        _NO_LANG_FRENCH,
        _NO_LANG_GERMAN,
        _NO_LANG_HEBREW,
        _NO_LANG_HUNGARIA,
        _NO_LANG_ITALIAN,
        _NO_LANG_JAPANESE,
        _NO_LANG_KOREAN,
        _NO_LANG_LATVIAN,
        _NO_LANG_LITHUANIAN,
        _NO_LANG_NORWEGIA,
        _NO_LANG_POLISH,
        _NO_LANG_PORTUGUE,
        _NO_LANG_ROMANIAN,
        _NO_LANG_RUSSIAN,
        _NO_LANG_SERBIAN,
        _NO_LANG_SPANISH,
        _NO_LANG_SWEDISH,
        _NO_LANG_TURKISH,
        _NO_LOG_FILE,
        _NO_LOG_FILE_ON_OFF,
        _NO_LOG_FILE_OPTIONS,
        _NO_NETWORK_PRINT,
        _NO_NORMAL_EXECUTE,
        _NO_OBJECT_COLORFIELD,
        _NO_OBJECT_DRAG_DROP,
        _NO_OBJECT_EDIT_NAME,
        _NO_OBJECT_GRIDFIELD,
        _NO_OBJECT_HTMLFIELD,
        _NO_OBJECT_LAYER_DUALSIDES,
        _NO_OBJECT_LAYER_FOOTER,
        _NO_OBJECT_LAYER_HEADER,
        _NO_OBJECT_LISTFIELD,
        _NO_OBJECT_OCXFIELD,
        _NO_OBJECT_OLE,
        _NO_OBJECT_ORDER,
        _NO_OBJECT_RTF,
        _NO_OBJECT_TEXTART,
        _NO_ODBC,
        _NO_ODBC_EDITSQL,
        _NO_ODBC_FILTER,
        _NO_ODBC_JOIN,
        _NO_ODBC_USE_FILE_CSQ,
        _NO_ODBC_VIEW_GRID,
        _NO_OEM_FILESIGN_AUTHORIZED,
        _NO_OLE_AUTOMATION,
        _NO_OPTIONS_DISPLAY,
        _NO_OPTIONS_DISPLAY_DRAW_ON_MOVE,
        _NO_OPTIONS_DOCUMENT,
        _NO_OPTIONS_DOCUMENT_DATABASE,
        _NO_OPTIONS_DOCUMENT_LOAD_COM,
        _NO_OPTIONS_FOLDERS,
        _NO_OPTIONS_GRID,
        _NO_OPTIONS_NETWORK,
        _NO_OPTIONS_OTHERS,
        _NO_OPTIONS_PRINTER,
        _NO_OPTIONS_TOOLBARS,
        _NO_OPTIONS_USERTOOLS,
        _NO_OUTPUT_MASK,
        _NO_PASSWORD,
        _NO_PORT_ACCESS_SWITCH,
        _NO_PORT_FILE,
        _NO_PRINT_ADD_DEL_PRINTER,
        _NO_PRINT_FILLER_PROMPT,
        _NO_PRINT_JOBMODIFIER,
        _NO_PRINT_MERGE,
        _NO_PRINT_OBJECT_SWITCH,
        _NO_PRINT_PRINTER_SETTINGS,
        _NO_PRINT_PRINTING,
        _NO_PRINT_SELECT_PRINTER,
        _NO_PRINT_TEST,
        _NO_PRINT_TRACABILITY,
        _NO_PRINTER_DRIVER_FULL_RIGHTS,
        _NO_PRN_SPEC_OPTION,
        _NO_RESTRICTED_LIST_OF_LANGUAGES_TRIAL,
        _NO_RESTRICTED_LIST_OF_PRINTERS,
        _NO_RFID_ALL,
        _NO_RULEBAR_OEM,
        _NO_SAVE_VAR,
        _NO_SHARED_VARIABLE,
        _NO_SIZE_STATUS,
        _NO_TAGGED_TEXTS_DIALOG,
        _NO_TEXT_ALIGN,
        _NO_TEXT_FITTOBOX,
        _NO_TEXT_FULL_JUSTIFY,
        _NO_TEXT_HYPHENATION,
        _NO_TEXT_LINESPACE,
        _NO_TEXT_WRAP,
        _NO_THT_PRINTER_CHANGED,
        _NO_THT_PRINTER_LIMITED,
        _NO_TOOL_CFI,
        _NO_TOOL_CLICK_PRINT,
        _NO_TOOL_DATAMAN,
        _NO_TOOL_DOWNLOADTOPRINTER,
        _NO_TOOL_EAN128,
        _NO_TOOL_FONT_DOWNLOADER,
        _NO_TOOL_FORM_DESIGNER,
        _NO_TOOL_FORM_VIEWER,
        _NO_TOOL_HIBC,
        _NO_TOOL_LABEL_COMPARATOR,
        _NO_TOOL_LABEL_STORE_DESKTOP,
        _NO_TOOL_MAXICODE,
        _NO_TOOL_POCKET_PRINTING,
        _NO_TOOL_POF,
        _NO_TOOL_SECURITY_ADMINISTRATOR,
        _NO_TOOLBAR_ALIGN,
        _NO_TOOLBAR_COLOR,
        _NO_TOOLBAR_DRAW,
        _NO_TOOLBAR_FONT,
        _NO_TOOLBAR_GENERAL,
        _NO_TOOLBAR_OBJECT,
        _NO_TOOLBAR_RECORD,
        _NO_TOOLBAR_TOOLS,
        _NO_TOOLBAR_VIEW,
        _NO_TOOLBARS_FIXED,
        _NO_TTF_SUBSTITUTE,
        _NO_UFO_READ,
        _NO_UI_SCROLL,
        _NO_UNDO,
        _NO_UNDO_LEVEL_1,
        _NO_VARIABLE_COUNTER,
        _NO_VARIABLE_DATE,
        _NO_VARIABLE_DATE_PRINTER,
        _NO_VARIABLE_DATE_SOFTWARE,
        _NO_VARIABLE_FORMULA,
        _NO_VARIABLE_IMPORT_DATABASE,
        _NO_VARIABLE_IMPORT_FORM,
        _NO_VARIABLE_IMPORT_FREE,
        _NO_VARIABLE_IMPORT_LIMITED,
        _NO_VARIABLE_IMPORT_LIMITED_SIZE,
        _NO_VARIABLE_INPUT_FORMAT,
        _NO_VARIABLE_LINKEDTABLE,
        _NO_VARIABLE_OUTPUT_FORMAT,
        _NO_VARIABLE_OUTPUT_PADCHAR,
        _NO_VARIABLE_PICK_LIST,
        _NO_VARIABLE_PORTWATCH,
        _NO_VARIABLE_SPECIFIC_FORMULA,
        _NO_VARIABLE_UNSIGNED_SPECIFIC_FORMULA,
        _NO_VECTOR_IMAGE_CONVERTER,
        _NO_VECTORIAL_IMAGE,
        _NO_VIEW_MODE_NAME,
        _NO_VIEW_MODE_VALUE,
        _NO_VIEW_MODE_XXX,
        _NO_VIEW_SHORTCUTS,
        _NO_VISUAL_BASIC,
        _NO_VISUAL_BASIC_EXTENDED,
        _NO_VISUAL_BASIC_LITE,
        _NO_WIN_PRINTER_LIMITED,
        _NO_WIZARD_BARCODE,
        _NO_WIZARD_DB_NEW_CONNECTION,
        _NO_WIZARD_DOCUMENT,
        _NO_WIZARD_IMAGE,
        _NO_WIZARD_TEXT,
        _NO_WIZARD_VARIABLE,
        _NO_XY_STATUS,
        _NO_AUTOBACKUP_CLOUD_DOCUMENT,
        _NO_IMAGE_FROM_BLOB,
        _NO_VISUAL_BASIC_APPLEVEL,
        _NO_ODATA_CONNECTOR,
        _NO_VARIABLE_AS_COUNTER,
        _NO_CLOUD_DATASOURCE
    }

    /// <summary>
    /// Provides certain kind of features.
    /// </summary>
    [System.Flags]
    public enum enumFontStyle
    {
        /// <summary>
        /// Regular style
        /// </summary>
        lppxFontStyleRegular = 1,
        /// <summary>
        /// Bold style
        /// </summary>
        lppxFontStyleBold = 2,
        /// <summary>
        /// Italic style
        /// </summary>
        lppxFontStyleItalic = 4,
        /// <summary>
        /// Bold and italic style
        /// </summary>
        lppxFontStyleBoldItalic = 8,
        /// <summary>
        /// Underlined style
        /// </summary>
        lppxFontStyleUnderline = 16
    }

    /// <summary>
    /// Provides certain kind of features.
    /// </summary>
    public enum enumFormMode
    {
        /// <summary>
        /// Format layout is automatically generated based on the target printer
        /// </summary>
        lppxAutomaticStyle = 0,
        /// <summary>
        /// Format layout can be firmy customized
        /// </summary>
        lppxCustomStyle = 1
    }

    public enum enumIDocPropertiesID
    {
        objsIDocObjectName = 0,
        objsIDocObjectData = 1,
        objsIDocObjectDataSourceNames = 2,
        objsIDocObjectFrontColor = 3,
        objsIDocObjectBackColor = 4,
        objsIDocObjectRotation = 5,
        objsIDocObjectMarginLeft = 6,
        objsIDocObjectMarginRight = 7,
        objsIDocObjectMarginTop = 8,
        objsIDocObjectMarginBottom = 9,
        objsIDocObjectAlignment = 10,
        objsIDocObjectLocked = 11,
        objsIDocObjectPrintable = 12,
        objsIDocObjectWidth = 13,
        objsIDocObjectHeight = 14,
        objsIDocObjectLeft = 15,
        objsIDocObjectTop = 16,
        objsIDocObjectViewportXDPI = 17,
        objsIDocObjectViewportYDPI = 18,
        objsIDocObjectBkMode = 19,
        objsIDocObjectROP2 = 20,
        objsIDocObjectSuperimposing = 21,

        objsIDocObjectManageMultiplePages = 22,
        objsIDocObjectLayer = 23,
        objsIDocObjectTransparencyColor = 24,

        objsIDocObjectVBSEvents = 25,
        objsIDocObjectAnchorPoint = 26,

        objsIDocObjectIDocVisisble = 253,
        objsIDocObjectIDocObject = 254,
        objsIDocObjectType = 255,

        objsShapeShape = 257,
        objsShapeLineWidth = 258,
        objsShapeOutline = 259,
        objsShapeDashStyle = 260,
        objsShapeLineJoin = 261,
        objsShapeLineStartCap = 262,
        objsShapeLineEndCap = 263,
        objsShapeDashCap = 264,
        objsShapeUseBkgnd = 265,
        objsShapePercentX = 266,
        objsShapePercentY = 267,
        objsShapeUseBorder = 268,
        objsShapeFrontPattern = 269,
        objsShapeBackPattern = 270,
        objsShapeFrontBackColor = 271,
        objsShapeBackBackColor = 272,
        objsShapePoints = 273,
        objsShapeBkgndInset = 274,
        objsShapeFrontGradient = 275,
        objsShapeBackGradient = 276,

        objsIDocObjectSendAsGraphic = 277,

        objsImageClipMode = 513,
        objsImageFlipMode = 514,
        objsImageBrightness = 515,
        objsImageContrast = 516,
        objsImageNegative = 517,
        objsImageBitsPixel = 518,
        objsImageDitherMethod = 519,
        objsImageDefaultExtensions = 520,
        objsImageMaxBitsPixel = 521,
        objsImageImgHeight = 522,
        objsImageImgWidth = 523,
        objsImageGamma = 524,
        objsImageSearchPaths = 525,
        objsImageImgPenColor = 526,
        objsImageImgBackColor = 527,
        objsImageSearchDynamicPaths = 528,
        objsImageImportExtensions = 529,
        objsImageExportExtensions = 530,
        objsImageStretchBltMode = 531,
        objsImageFilter = 532,
        objsImagePathFileName = 533,
        objsImageDeviceXDPI = 534,
        objsImageDeviceYDPI = 535,
        objsImageClip2Shape = 536,
        objsImageIsVector = 537,
        objsImageExtension = 538,

        objsColorFieldFile = 769,
        objsColorFieldOutline = 770,
        objsColorFieldOutlineWidth = 771,
        objsColorFieldOutlineColor = 772,
        objsColorFieldOutlinePattern = 773,
        objsColorFieldOutlineBackColor = 774,
        objsColorFieldAlignment = 775,

        objsListFieldBlockCount = 1025,
        objsListFieldPosiTogether = 1026,
        objsListFieldPosiColumn = 1027,
        objsListFieldMinLines = 1028,
        objsListFieldColumnSeparator = 1029,
        objsListFieldLineSeparator = 1030,
        objsListFieldTab = 1031,
        objsListFieldLineSepStyle = 1032,
        objsListFieldLineSepWidth = 1033,
        objsListFieldLineSepColor = 1034,
        objsListFieldLineSepPattern = 1035,
        objsListFieldLineSepBackColor = 1036,
        objsListFieldLineHeight = 1037,
        objsListFieldMargin1stLine = 1038,
        objsListFieldMargin = 1039,
        objsListFieldTextColor = 1040,
        objsListFieldTextPattern = 1041,
        objsListFieldTextBackColor = 1042,
        objsListFieldTextGradient = 1043,
        objsListFieldLineSepGradient = 1044,

        objsTextArtShadow = 1280,
        objsTextArtFill = 1281,
        objsTextArtFillColor = 1282,
        objsTextArtFillPattern = 1283,
        objsTextArtFillBackColor = 1284,
        objsTextArtOutline = 1285,
        objsTextArtOutlineColor = 1286,
        objsTextArtOutlinePattern = 1287,
        objsTextArtOutlineBackColor = 1288,
        objsTextArtOutlineWidth = 1289,
        objsTextArtShadowColor = 1290,
        objsTextArtShadowPattern = 1291,
        objsTextArtShadowBackColor = 1292,
        objsTextArtShadowWidth = 1293,
        objsTextArtBendToShape = 1294,
        objsTextArtStartAngle = 1295,
        objsTextArtSweepAngle = 1296,
        objsTextArtAlignHorz = 1297,
        objsTextArtAlignVert = 1298,
        objsTextArtBreaking = 1299,
        objsTextArtCharSpacing = 1300,
        objsTextArtCharSpacingCustom = 1301,
        objsTextArtCharAngle = 1302,

        objsTextArtFillGradient = 1303,
        objsTextArtOutlineGradient = 1304,
        objsTextArtShadowGradient = 1305,

        objsTextArtClockwiseChar = 1306,
        objsTextArtFillingText = 1307,

        objsHTMLFieldNavigate = 1537,
        objsHTMLFieldZoomFactor = 1538,

        objsRichTextFieldVectorRendering = 1793,
        objsRichTextFieldTextColor = 1794,
        objsRichTextFieldFitToFrame = 1795,
        objsRichTextFieldContentHeight = 1796,

        objsOCXFieldCLSID = 2049,
        objsOCXFieldDataProp = 2050,
        objsOCXFieldDataFunc = 2051,
        objsOCXFieldVectorRendering = 2052,
        objsOCXFieldDeviceXDPI = 2053,
        objsOCXFieldDeviceYDPI = 2054,
        objsOCXFieldCtrlName = 2055,
        objsOCXFieldDirectDraw = 2056,

        objsGridFieldTextColor = 2304,
        objsGridFieldTextBackColor = 2305,
        objsGridFieldCellColor = 2306,
        objsGridFieldCellBackColor = 2307,
        objsGridFieldFormat = 2308,
        objsGridFieldWordWrap = 2309,
        objsGridFieldBorders = 2310,
        objsGridFieldMargins = 2311,
        objsGridFieldRowHeight = 2312,
        objsGridFieldPicture = 2313,
        objsGridFieldPictureStream = 2314,
        objsGridFieldPictureAlign = 2315,
        objsGridFieldFrame = 2316,
        objsGridFieldFrameColor = 2317,
        objsGridFieldSpacing = 2318,
        objsGridFieldCellRotation = 2319,

        objsBarcodeSymbology = 3840,
        objsBarcodeHRGap = 3841,
        objsBarcodeHRAlignment = 3842,
        objsBarcodeHRPosition = 3843,
        objsBarcodeHRCheckCharacter = 3844,
        objsBarcodeHRDevice = 3845,
        objsBarcodeHROutputMask = 3846,
        objsBarcodeBarHeight = 3847,
        objsBarcodeBarHeightExt = 3848,
        objsBarcodeNarrowBarWidth = 3849,
        objsBarcodeRatio = 3850,
        objsBarcodeCheckMode = 3851,
        objsBarcodeIsDevice = 3852,
        objsBarcodeNarrowBarWidthDot = 3853,
        objsBarcodeExtendedDescenders = 3854,
        objsBarcodeShape = 3855,
        objsBarcodeInnerRadius = 3857,
        objsBarcodeBeginAngle = 3858,
        objsBarcodeAngle = 3859,
        objsBarcodeOption = 3860,
        objsBarcodeOption2 = 3861,
        objsBarcodeHRGS1Norm = 3862,
        objsBarcodeHRGS1Stackable = 3863,
        objsBarcodeDataFormat = 3864,
        objsBarcodeSpaceCorrection = 3865,

        objsTextFitToFrame = 4096,
        objsTextWordWrap = 4097,
        objsTextFixedHeightAutoWidth = 4098,
        objsTextVerticalAlignment = 4099,
        objsTextAlignment = 4100,
        objsTextLineSpacing = 4101,
        objsTextTextDirection = 4102,
        objsTextWordHyphenation = 4103,
        objsTextBackMode = 4104,
        objsTextShapeBackColor = 4105,
        objsTextShapeForeColor = 4106,
        objsTextMinWidth = 4107,
        objsTextLineCount = 4108,
        objsTextLastProperty = 4109
    }

    [System.Flags]
    public enum enumLayers
    {
        lppxLayerBody1 = 2,
        lppxLayerBody2 = 4,
        lppxLayerFooter = 1073741824,
        lppxLayerHeader = 1,
        lppxLayerNone = 0
    }


    /// <summary>
    /// Identifies the Locale micro-type id of the application.
    /// </summary>
    public enum enumLocale
    {
        LOC_ALL = 0,
        /// <summary>
        /// Western
        /// </summary>
        LOC_USA = 1,
        /// <summary>
        /// Japanese
        /// </summary>
        LOC_JAP = 2,
        /// <summary>
        /// Asian
        /// </summary>
        LOC_ASIA = 3,
        /// <summary>
        /// Arabic
        /// </summary>
        LOC_ARABIC = 4,
        /// <summary>
        /// Est
        /// </summary>
        LOC_EST = 5,
        /// <summary>
        /// Hebrew
        /// </summary>
        LOC_HEBREW = 6,
        /// <summary>
        /// Europe,Asia
        /// </summary>
        LOC_EMEA = 7,
        /// <summary>
        /// Central Europe + Karakmar 
        /// </summary>
        LOC_ECE = 8,
        /// <summary>
        /// Baltic
        /// </summary>
        LOC_BALTIC = 9,
        /// <summary>
        /// Baltic+Europe
        /// </summary>
        LOC_EURO_BALTIC = 0xA,
        /// <summary>
        /// Uk
        /// </summary>
        LOC_UK = 0xB,
        /// <summary>
        /// LatinAmerican
        /// </summary>
        LOC_LAT_AME = 0xC,
        /// <summary>
        /// Chinease(simpla+official)
        /// </summary>
        LOC_CHIN = 0xD,
        /// <summary>
        /// IN CASE OF TRIAL VERSION
        /// </summary>
        LOC_LIMITED = 31
    }

    /// <summary>
    /// Provides the available units by which position and size of objects are measured
    /// </summary>
    public enum enumMeasureSystem
    {
        /// <summary>
        /// MilliMeters
        /// </summary>
        lppxMillimeter = 0,
        /// <summary>
        /// Inches
        /// </summary>
        lppxInch = 1
    }

    /// <summary>
    /// Provides the available dialog box tabs
    /// </summary>
    public enum enumObjDialogType
    {
        /// <summary>
        /// Open Properties dialog with General tab selected
        /// </summary>
        lppxDlgProperties = 0,
        /// <summary>
        /// Open Properties dialog with From database tab selected
        /// </summary>
        lppxDlgInitialize = 1,
        /// <summary>
        /// Not used
        /// </summary>
        lppxDlgExport = 2,
        /// <summary>
        /// Not supported
        /// </summary>
        lppxDlgDatas = 3,
        /// <summary>
        /// Open Font dialog ignoring other object's properties
        /// </summary>
        lppxDlgFont = 4,
        /// <summary>
        /// Open Properties dialog with Special tab selected
        /// </summary>
        lppxDlgExtended = 5,
        /// <summary>
        /// Open rtf text editor
        /// </summary>
        lppxDlgRTFEdit = 8,
        /// <summary>
        /// Open Properties dialog with own custom property
        /// </summary>
        lppxDlgOwnProperties = 255,
        /// <summary>
        /// Not supported
        /// </summary>
        lppxDlgRendering = 256
    }

    public enum enumPrintDialogStartTab
    {
        General,
        Form,
        Database,
        LastUsed
    }

    /// <summary>
    /// Provides the available print modes.
    /// </summary>
    [System.Flags]
    public enum enumPrintMode
    {
        /// <summary>
        /// Test print mode
        /// </summary>
        PrintModeTest = 1,
        PrintModeDirect = 2,
        PrintModeMergeAll = 4,
        PrintModeMerge = 8,
        PrintModeInfile = 0x100,
        /// <summary>
        /// Reprint is the way for printing labels that are in the reprint queue
        /// </summary>
        PrintModeRePrint = 0x200,
        /// <summary>
        /// Reprint at TO_DATE parameter
        /// </summary>
        PrintModeRePrintAt = 0x600
    }

    public enum enumPrinterSuperimposingMode
    {
        /// <summary>
        /// active if label size==print head size and if the object is on edge
        /// this property is moved from object properties
        /// </summary>
        Default = 0,
        /// <summary>
        /// default option, bounds are always superimposed
        /// </summary>
        Hatched = 1,
        /// <summary>
        /// no superimposing object bounds will never be superimposed
        /// </summary>
        None = 2
    }

    /// <summary>
    /// Provides the available flags for switching printer from XML definition file
    /// </summary>
    public enum enumSwitchToExFlags
    {
        lppxNull,

        /// <summary>
        /// This option triggers no error if the printer definition file does not exist
        /// </summary>
        lppxCreatePrinterIfNotExist
    }

    /// <summary>
    /// Provides the available sides of text alignment and object layout
    /// </summary>
    public enum enumTextDirection
    {
        RightToLeft,
        LeftToRight
    }

    /// <summary>
    /// Provides the available data types that can be referenced by a variable
    /// </summary>
    public enum enumFenritorDbTypes
    {
        /// <summary>
        /// Variable has no static type
        /// </summary>
        fenritorNull,
        /// <summary>
        /// Boolean: Type True or False
        /// </summary>
        fenritorBoolean,
        /// <summary>
        /// byte: 1 byte integer type (0-255)
        /// </summary>
        fenritorByte,
        /// <summary>
        /// short integer: 2 bytes signed integer variable
        /// </summary>
        fenritorInteger,
        /// <summary>
        /// long integer: 4 bytes signed long integer variable
        /// </summary>
        fenritorLong,
        /// <summary>
        /// currency: 8 bytes at number containing 4 decimals. At conversion (to int...) it always round (1.29999=1.3)
        /// </summary>
        fenritorCurrency,
        /// <summary>
        /// single: 4 bytes float number. It cannot be 1.7976931348623157E+308 and 1.7I976931348623157E-308
        /// </summary>
        fenritorSingle,
        /// <summary>
        /// double: 8 bytes float number. It cannot be 1.7976931348623157E+308 and 1.7I976931348623157E-308
        /// </summary>
        fenritorDouble,
        /// <summary>
        /// date: stored as double
        /// </summary>
        fenritorDate,
        /// <summary>
        /// Object label BC settings
        /// </summary>
        fenritorBinary,
        /// <summary>
        /// String: str in TOSCA, variable labelname for example  
        /// </summary>
        fenritorText,
        /// <summary>
        /// DB dependent
        /// </summary>
        fenritorLongBinary,
        /// <summary>
        /// DB dependent
        /// </summary>
        fenritorMemo,
        fenritorGUID = 15,
        fenritorBigInt = 16,
        fenritorVarBinary = 17,
        fenritorChar = 18,
        fenritorNumeric = 19,
        fenritorDecimal = 20,
        fenritorFloat = 21,
        fenritorTime = 22,
        fenritorTimeStamp = 23,
        fenritorShort = 24,
        fenritorTextAnsi = 25
    }

    /// <summary>
    /// Provides the available values for the Category property
    /// </summary>
    public enum enumTypeCategories
    {
        /// <summary>
        /// QuaneRel
        /// </summary>
        CAT_QUANEREL = 1,
        /// <summary>
        /// Labelview
        /// </summary>
        CAT_LABELVIEW = 2,
        /// <summary>
        /// Sentinel
        /// </summary>
        CAT_SENTINEL = 3,
        /// <summary>
        /// Tracksoft Compact+
        /// </summary>
        CAT_TRACKSOFT = 5
    }

    public enum enumTypeCsProgram
    {
        PROGRAM_NONE,
        PROGRAM_DEMO = -32768,
        PROGRAM_01 = 1,
        PROGRAM_02 = 2,
        PROGRAM_03 = 3,
        PROGRAM_06 = 6,
        PROGRAM_07 = 7,
        PROGRAM_10 = 10,
        PROGRAM_11 = 11,
        PROGRAM_EVALUATION = 99
    }

    /// <summary>
    /// Provides the available type of inputs.
    /// </summary>
    public enum enumTypeInput
    {
        /// <summary>
        /// Input received must have a defined size⁠— the AddCRLF function will not work
        /// </summary>
        Fixed,
        /// <summary>
        /// Input received can have a variable size ⁠— the AddCRLF function can be applied
        /// </summary>
        Variable,
        /// <summary>
        /// For GS1 barcode symbology. 
        /// </summary>
        GS1
    }

    /// <summary>
    /// Provides various font features that can be updated for a Label, Text or RichText object.
    /// </summary>
    public enum enumUpdateFont
    {
        /// <summary>
        /// font name
        /// </summary>
        Name,
        /// <summary>
        /// font size
        /// </summary>
        Size,
        /// <summary>
        /// value 1 if font is bold
        /// </summary>
        Bold,
        /// <summary>
        /// value 1 if font is italic
        /// </summary>
        Italic,
        /// <summary>
        /// value 1 if font is underlined
        /// </summary>
        Underline,
        /// <summary>
        /// value 1 if font is striked out
        /// </summary>
        StrikeOut,
        /// <summary>
        /// value is a defined constant, e.g. CHS_ANSI
        /// </summary>
        CharSet
    }

    /// <summary>
    /// Provides the available aspect of the window.
    /// </summary>
    public enum enumWindowState
    {
        /// <summary>
        /// Application window size is maximized
        /// </summary>
        lppxMaximized = 3,
        /// <summary>
        /// Application window size is minimized
        /// </summary>
        lppxMinimized = 2,
        /// <summary>
        /// Application window size is normal
        /// </summary>
        lppxNormal = 1
    }
}
