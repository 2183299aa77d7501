/*
 * Wraps a document object reached through IDispatch and exposes its properties, methods and events
 * as typed .NET members. Most members pass a fixed dispatch ID from the static table below to
 * DispatchUtility, then cast the returned value to an enum, int or string. Sub-objects such as the
 * printer, format, variables, database and background are wrapped on first access and cached for
 * the life of the Document. Events come from a DocumentEventProvider that is created when the
 * first handler subscribes, and they are raised again with this Document as the sender. Dispose
 * unhooks that provider, clears every handler, disposes the cached wrappers and releases the COM
 * reference, so it must come last.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Fenritor.Obtadex.Interfaces;
using Fenritor.Obtadex.Helpers;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections.Specialized;
using System.Security.Permissions;
using System.Reflection;
using Fenritor.Obtadex.Helpers.Dispatch;
using System.Drawing;
using System.IO;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// All member calls go through _iDocument. That field is set once by the internal constructor
    /// and becomes null after Dispose.
    /// </summary>
    public class Document : IDocument, IDisposableDispatcher, IDispatcher
    {
        #region Constants

        #region Methods
        
        /// <summary>
        /// Dispatch IDs for the document's methods, passed to DispatchUtility on each call. Each
        /// value must match the ID the server assigns to that member, or the call reaches a
        /// different member or fails.
        /// </summary>
        static int _dispActivate = 27;
        static int _dispAddHistory = 513;
        static int _dispAddWatermark = 57;
        static int _dispCheckIn = 512;
        static int _dispClose = 26;
        static int _dispCopyImageToFile = 28;
        static int _dispCopyImageToFileEx = 45;
        static int _dispCopyToClipboard = 24;
        static int _dispCopyToClipboardEx = 40;
        static int _dispPrintLabelToPDF = 567;
        static int _dispFormFeed = 25;
        static int _dispGeneratePOF = 21;
        static int _dispGetMetaFilePreview = 51;
        static int _dispGetPreview = 41;
        static int _dispInsert = 23;
        static int _dispMerge = 22;
        static int _dispNewRFTag = 37;
        static int _dispPasswords = 33;
        static int _dispPrintDocument = 19;
        static int _dispPrintLabel = 20;
        static int _dispReadVariables = 32;
        static int _dispRFTag = 38;
        static int _dispRotate = 42;
        static int _dispSave = 17;
        static int _dispSaveAs = 18;
        static int _dispSelectDatabase = 39;
        static int _dispWriteVariables = 31;

        #endregion

        #region Properties

        /// <summary>
        /// Dispatch IDs for properties, used for both get and set. The same ID serves both
        /// directions.
        /// </summary>
        static int _dispAutoPageIncrement = 30;
        static int _dispBackground = 49;
        static int _dispBuiltInDocumentProperties = 13;
        static int _dispCauseForApproval = 59;
        static int _dispDatabase = 6;
        static int _dispDocObjects = 3;
        static int _dispFormat = 5;
        static int _dispFullClippingMode = 54;
        static int _dispFullName = 9;
        static int _dispHorzPrintOffset = 34;
        static int _dispIsModified = 16;
        static int _dispIsResolutionIndependentWysiwyg = 48;
        static int _dispLayersPrinted = 56;
        static int _dispLayersShown = 55;
        static int _dispName = 2;
        static int _dispNeedsApproval = 58;
        static int _dispPrinter = 4;
        static int _dispPrintingOptimizationMode = 52;
        static int _dispPrintName = 61;
        static int _dispReadOnly = 10;
        static int _dispRefreshDatabaseBeforePrinting = 50;
        static int _dispRFTagList = 36;
        static int _dispTriggerForm = 14;
        static int _dispVariables = 1;
        static int _dispVBSEvents = 60;
        static int _dispVersion = 53;
        static int _dispVertPrintOffset = 35;
        static int _dispViewMode = 11;
        static int _dispViewOrientation = 15;
        static int _dispViewZoom = 43;
        static int _dispVisible = 44;
        static int _dispWindowsGraphicalEmulation = 46;
        static int _dispWindowState = 12;

        /// <summary>
        /// A second block of IDs, kept in the same table as the properties. Only some are
        /// referenced by members of this class.
        /// </summary>
        static int _dispDatabaseConnections = 515;
        static int _dispDeleteDatabaseConnections = 516;
		static int _dispStoreLabelPreview = 517;
		static int _dispShowPasswordDialog = 518;
        static int _dispPrintRecords = 519;
        static int _dispIsFillerActive = 520;
        static int _dispInsertImageFromClipboard = 521;
        static int _dispFillerFont = 522;
        static int _dispIsPrintOnly = 523;
        static int _dispGetPreviewByLayer = 524;
        static int _dispPasteSpecial = 527;
        static int _dispFileCategory = 529;
        static int _dispUpdateDocInfoVars = 530;
        static int _dispUseDocObjectNotification = 532;
        static int _dispUpdateMPOSystemVariables = 533;
        static int _dispLasUseApproval = 534;
        static int _dispLasDocState = 535;
        static int _dispFillerFromColor = 536;
        static int _dispFillerToColor = 537;
        static int _dispFillerRect = 538;
        static int _dispFillerReturnSendPrintJob = 539;
        static int _dispFillerManualUpdate = 540;
        static int _dispPrintDocumentEx = 541;
        static int _dispStartPrintPreview = 542;
        static int _dispEndPrintPreview = 543;
        static int _dispTotalPrintPreviewPages = 544;
        static int _dispGeneratePreviewPage = 545;
        static int _dispCheckPrintObjectPerformance = 546;
        static int _dispCheckDocumentPerformance = 547;
        static int _dispGetPreviewEx = 548;
        static int _dispGetPreviewIStream = 1536;
        static int _dispFillerInputOneByOne = 549;
        static int _dispFillerTextColor = 550;
        static int _dispFillerUpdateFont = 551;
        static int _dispSetFillerWidth = 552;
        static int _dispSetFillerHeight = 553;
        static int _dispUpdateReviewVarSys = 554;
        static int _dispUpdateSystemVariablesWithLabelJob = 555;
        static int _dispFillerCustomViewData = 557;
        static int _dispFillerStyleView = 558;
        static int _dispImmediateFormFeed = 560;
        static int _dispInputPrintOrder = 561;
        static int _dispLabelFrom = 562;
        static int _dispSaveToCloud = 565;
        static int _dispSaveToCloudByUri = 566;
        #endregion

        #endregion

        /// <summary>
        /// Null until the first event handler subscribes. It is set back to null by
        /// ReleaseEventProvider during Dispose.
        /// </summary>
        private DocumentEventProvider _eventProvider;

        #region Events

        /// <summary>
        /// Each event follows the same pattern. Adding a handler under lock(this) creates the event
        /// provider if needed, so the COM connection is opened only once something listens.
        /// Removing a handler leaves the provider connected until Dispose.
        /// </summary>
        public event EventHandler<DocumentEventArgs> BeginPrinting
        {
            add
            {
                lock (this)
                {
                    // The check and the creation both run inside the lock. Two threads adding
                    // handlers at once therefore cannot create two providers.
                    if (this._eventProvider == null)
                        this.InitEventProvider();

                    _beginPrinting += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _beginPrinting -= value;
                }
            }
        }

        /// <summary>
        /// Raised through OnChange. Subscribing starts the provider in the same way as every other
        /// event here.
        /// </summary>
        public event EventHandler<EventArgs> Change
        {
            add
            {
                lock (this)
                {
                    if (this._eventProvider == null)
                        this.InitEventProvider();

                    _change += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _change -= value;
                }
            }
        }

        /// <summary>
        /// Raised through OnClose when the provider reports its Close event. The name differs
        /// between the provider and this class.
        /// </summary>
        public event EventHandler<EventArgs> Closed
        {
            add
            {
                lock (this)
                {
                    if (this._eventProvider == null)
                        this.InitEventProvider();

                    _closed += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _closed -= value;
                }
            }
        }

        /// <summary>
        /// Its arguments come unchanged from the provider's EndPrinting event.
        /// </summary>
        public event EventHandler<EndPrintingEventArgs> EndPrinting
        {
            add
            {
                lock (this)
                {
                    if (this._eventProvider == null)
                        this.InitEventProvider();

                    _endPrinting += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _endPrinting -= value;
                }
            }
        }

        /// <summary>
        /// Its handlers are cleared by CleanupResources along with the other six.
        /// </summary>
        public event EventHandler<PausedPrintingEventArgs> PausedPrinting
        {
            add
            {
                lock (this)
                {
                    if (this._eventProvider == null)
                        this.InitEventProvider();

                    _pausedPrinting += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _pausedPrinting -= value;
                }
            }
        }

        /// <summary>
        /// Raised by OnProgressPrinting with this Document as sender instead of the provider.
        /// </summary>
        public event EventHandler<ProgressPrintingEventArgs> ProgressPrinting
        {
            add
            {
                lock (this)
                {
                    if (this._eventProvider == null)
                        this.InitEventProvider();

                    _progressPrinting += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _progressPrinting -= value;
                }
            }
        }

        /// <summary>
        /// Like the other events, adding a handler here starts the shared event provider.
        /// </summary>
        public event EventHandler<EndPrintingReportEventArgs> EndPrintingReport
        {
            add
            {
                lock (this)
                {
                    if (this._eventProvider == null)
                        this.InitEventProvider();

                    _endPrintingReport += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _endPrintingReport -= value;
                }
            }
        }
        #endregion

        #region Ctor & DCtor & Methods

        /// <summary>
        /// Only library code creates a Document, so the Application and the dispatch object arrive
        /// already paired. No call is made to the server here.
        /// </summary>
        internal Document(Application app, IDispatch obj)
        {
            _app = app;
            _iDocument = obj;
        }

        /// <summary>
        /// The cast yields null when the dispatch object does not support connection points. That
        /// null is what InitEventProvider hands to DocumentEventProvider.
        /// </summary>
        internal IConnectionPointContainer ConnectionPointContainer
        {
            get { return _iDocument as IConnectionPointContainer; }
        }

        #endregion

        #region Properties

        public Application Application
        {
            get { return _app; }
        }

        /// <summary>
        /// Read-only. Each read makes a fresh dispatch call and nothing is cached.
        /// </summary>
        public string FullName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iDocument, _dispFullName);
            }
        }

        public bool ReadOnly
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iDocument, _dispReadOnly);
            }
        }

        /// <summary>
        /// The server exchanges this value as a short. The getter casts the short to ViewModeType,
        /// and the setter narrows the enum back to short.
        /// </summary>
        public ViewModeType ViewMode
        {
            get
            {
                return (ViewModeType)(DispatchUtility.GetProperty<short>(_iDocument, _dispViewMode));
            }
            set
            {
                DispatchUtility.SetProperty(_iDocument, _dispViewMode, (short)value);
            }
        }

        /// <summary>
        /// Uses the same short round-trip as ViewMode, this time with enumWindowState.
        /// </summary>
        public enumWindowState WindowState
        {
            get
            {
                return (enumWindowState)(DispatchUtility.GetProperty<short>(_iDocument, _dispWindowState));
            }
            set
            {
                DispatchUtility.SetProperty(_iDocument, _dispWindowState, (short)value);
            }
        }

        public string Name
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iDocument, _dispName);
            }
        }

        /// <summary>
        /// Wrapped once and cached in _properties. Later reads return the same wrapper without
        /// another dispatch call, and it is disposed in CleanupResources.
        /// </summary>
        public DocumentProperties BuiltInDocumentProperties
        {
            get { return _properties ?? (_properties = new DocumentProperties(DispatchUtility.GetProperty<IDispatch>(_iDocument, _dispBuiltInDocumentProperties))); }
        }

        /// <summary>
        /// Sent as a short in both directions. An enum value outside the short range would be
        /// truncated by the cast.
        /// </summary>
        public TriggerFormType TriggerForm
        {
            get { return (TriggerFormType)(DispatchUtility.GetProperty<short>(_iDocument, _dispTriggerForm)); }
            set { DispatchUtility.SetProperty(_iDocument, _dispTriggerForm, (short)value); }
        }

        public RotationType ViewOrientation
        {
            get { return (RotationType)(DispatchUtility.GetProperty<short>(_iDocument, _dispViewOrientation)); }
            set { DispatchUtility.SetProperty(_iDocument, _dispViewOrientation, (short)value); }
        }

        /// <summary>
        /// Print offsets travel as plain ints with no conversion.
        /// </summary>
        public int HorzPrintOffset
        {
            get { return (DispatchUtility.GetProperty<int>(_iDocument, _dispHorzPrintOffset)); }
            set { DispatchUtility.SetProperty(_iDocument, _dispHorzPrintOffset, value); }
        }

        public int VertPrintOffset
        {
            get { return (DispatchUtility.GetProperty<int>(_iDocument, _dispVertPrintOffset)); }
            set { DispatchUtility.SetProperty(_iDocument, _dispVertPrintOffset, value); }
        }

        public string RFTagList
        {
            get { return (DispatchUtility.GetProperty<string>(_iDocument, _dispRFTagList)); }
        }


        /// <summary>
        /// Read-only here, unlike the other view settings, which have setters.
        /// </summary>
        public int ViewZoom
        {
            get { return (DispatchUtility.GetProperty<int>(_iDocument, _dispViewZoom)); }
        }

        public bool Visible
        {
            get { return (DispatchUtility.GetProperty<bool>(_iDocument, _dispVisible)); }
            set { DispatchUtility.SetProperty(_iDocument, _dispVisible, value); }
        }

        public bool WindowsGraphicalEmulation
        {
            get { return (DispatchUtility.GetProperty<bool>(_iDocument, _dispWindowsGraphicalEmulation)); }
            set { DispatchUtility.SetProperty(_iDocument, _dispWindowsGraphicalEmulation, value); }
        }

        public bool IsResolutionIndependentWysiwyg
        {
            get { return DispatchUtility.GetProperty<bool>(_iDocument, _dispIsResolutionIndependentWysiwyg); }
            set { DispatchUtility.SetProperty(_iDocument, _dispIsResolutionIndependentWysiwyg, value); }
        }

        /// <summary>
        /// Cached in _background like the other sub-objects. The lazy ?? assignment is not locked.
        /// </summary>
        public Background Background
        {
            get { return _background ?? (_background = new Background(DispatchUtility.GetProperty<IDispatch>(_iDocument, _dispBackground))); }
        }

        public bool RefreshDatabaseBeforePrinting
        {
            get { return DispatchUtility.GetProperty<bool>(_iDocument, _dispRefreshDatabaseBeforePrinting); }
            set { DispatchUtility.SetProperty(_iDocument, _dispRefreshDatabaseBeforePrinting, value); }
        }

        /// <summary>
        /// Exchanged as a uint rather than a short, unlike the other enum properties.
        /// </summary>
        public PrintingOptimizationMode PrintingOptimizationMode
        {
            get { return (PrintingOptimizationMode)DispatchUtility.GetProperty<uint>(_iDocument, _dispPrintingOptimizationMode); }
            set { DispatchUtility.SetProperty(_iDocument, _dispPrintingOptimizationMode, (uint)value); }
        }

        /// <summary>
        /// The server holds this as a uint. In an unchecked context the cast wraps values above
        /// int.MaxValue, so 4294967295 reads as -1, and setting -1 writes 4294967295.
        /// </summary>
        public int Version
        {
            get
            {
                return (int)DispatchUtility.GetProperty<uint>(_iDocument, _dispVersion);
            }
            set
            {
                DispatchUtility.SetProperty(_iDocument, _dispVersion, (uint)value);
            }
        }

        public bool FullClippingMode
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iDocument, _dispFullClippingMode);
            }
            set
            {
                DispatchUtility.SetProperty(_iDocument, _dispFullClippingMode, value);
            }
        }
        
        public string PrintName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iDocument, _dispPrintName);
            }
            set
            {
                DispatchUtility.SetProperty(_iDocument, _dispPrintName, value);
            }
        }

        #region Printer
        
        /// <summary>
        /// Created on first read and cached. A second read returns the same Printer instance.
        /// </summary>
        public Printer Printer
        {
            get { return _printer ?? (_printer = new Printer(DispatchUtility.GetProperty<IDispatch>(_iDocument, _dispPrinter))); }
        }

        #endregion

        #region DocObjects

        /// <summary>
        /// DocObjects and Variables also receive this Document along with their dispatch object.
        /// The other cached wrappers get only the dispatch object.
        /// </summary>
        public DocObjects DocObjects
        {
            get { return _docObjects ?? (_docObjects = new DocObjects(this, DispatchUtility.GetProperty<IDispatch>(_iDocument, _dispDocObjects))); }
        }

        #endregion

        #region Variables
     
        /// <summary>
        /// Cached in _variables. This wrapper is separate from ReadVariables and WriteVariables,
        /// which pass arrays directly.
        /// </summary>
        public Variables Variables
        {
            get { return _variables ?? (_variables = new Variables(this, DispatchUtility.GetProperty<IDispatch>(_iDocument, _dispVariables))); }
        }
        #endregion

        #region Format

        /// <summary>
        /// Wrapped once and then reused until Dispose clears _format.
        /// </summary>
        public Format Format
        {
            get { return _format ?? (_format = new Format(DispatchUtility.GetProperty<IDispatch>(_iDocument, _dispFormat))); }
        }
        #endregion

        #region Database
     
        /// <summary>
        /// Cached wrapper for the database sub-object. It is disposed in CleanupResources like the
        /// other wrappers.
        /// </summary>
        public Database Database
        {
            get { return _database ?? (_database = new Database(DispatchUtility.GetProperty<IDispatch>(_iDocument, _dispDatabase))); }
        }

        /// <summary>
        /// Read live from the server on every access.
        /// </summary>
        public bool IsModified
        {
            get { return DispatchUtility.GetProperty<bool>(_iDocument, _dispIsModified); }
        }
        #endregion

        #region Weirds

        public bool AutoPageIncrement
        {
            get { return DispatchUtility.GetProperty<bool>(_iDocument, _dispAutoPageIncrement); }
            set { DispatchUtility.SetProperty(_iDocument, _dispAutoPageIncrement, value); }
        }

        /// <summary>
        /// Layer masks are exchanged as int and cast to enumLayers.
        /// </summary>
        public enumLayers LayersShown
        {
            get { return (enumLayers)DispatchUtility.GetProperty<int>(_iDocument, _dispLayersShown); }
            set { DispatchUtility.SetProperty(_iDocument, _dispLayersShown, (int)value); }
        }

        /// <summary>
        /// Uses the same int round-trip as LayersShown, with the printed-layers dispatch ID.
        /// </summary>
        public enumLayers LayersPrinted { get { return (enumLayers)DispatchUtility.GetProperty<int>(_iDocument, _dispLayersPrinted); } set { DispatchUtility.SetProperty(_iDocument, _dispLayersPrinted, (int)value); } }
        #endregion

        #endregion

        #region Methods

        #region File Methods
        /// <summary>
        /// The server returns a short, which widens to the Int32 return type with no loss.
        /// </summary>
        public Int32 Save()
        {
            return DispatchUtility.InvokeMember<Int16>(_iDocument, _dispSave);
        }

        /// <summary>
        /// The path is passed as given, with no check on this side.
        /// </summary>
        public Int32 SaveAs(string strPathName)
        {
            return DispatchUtility.InvokeMember<Int16>(_iDocument, _dispSaveAs, strPathName);
        }

        /// <summary>
        /// With no argument, one copy is requested.
        /// </summary>
        public Int16 PrintDocument(Int32 quantity = 1)
        {
            return DispatchUtility.InvokeMember<Int16>(_iDocument, _dispPrintDocument, quantity);
        }

        /// <summary>
        /// Passes its six arguments in this fixed order. Its noFrom defaults to 1, while
        /// PrintLabel's defaults to 0.
        /// </summary>
        public Int16 Merge(Int32 quantity, Int32 labelCopy = 1, Int32 interCut = 1, Int32 pageCopy = 1, Int32 noFrom = 1, string fileName = "")
        {
            return DispatchUtility.InvokeMember<Int16>(_iDocument, _dispMerge, quantity, labelCopy, interCut, pageCopy, noFrom, fileName);
        }

        public Int16 Insert(string strPathName)
        {
            return DispatchUtility.InvokeMember<Int16>(_iDocument, _dispInsert, strPathName);
        }
        /// <summary>
        /// Takes the same argument list as Merge but uses a different dispatch ID.
        /// </summary>
        public Int16 PrintLabel(Int32 quantity, Int32 labelCopy = 1, Int32 interCut = 1, Int32 pageCopy = 1, Int32 noFrom = 0, string fileName = "")
        {
            return DispatchUtility.InvokeMember<Int16>(_iDocument, _dispPrintLabel, quantity, labelCopy, interCut, pageCopy, noFrom, fileName);
        }

        /// <summary>
        /// Passes nine arguments, ending with a long archive ID, and returns the server's bool
        /// result directly.
        /// </summary>
        public bool PrintLabelToPDF(string fileName, Int32 quantity, Int32 labelCopy = 1, Int32 pageCopy = 1, Int32 noFrom = 0, Int32 percent = 100, Int32 printMode = 0, string jobName = "", long tcArchivelabelId = 0)
        {
            return DispatchUtility.InvokeMember<bool>(_iDocument, _dispPrintLabelToPDF, fileName, quantity, labelCopy, pageCopy, noFrom, percent, printMode, jobName, tcArchivelabelId);
        }

        public Int16 FormFeed()
        {
            return DispatchUtility.InvokeMember<Int16>(_iDocument, _dispFormFeed);
        }
        /// <summary>
        /// The name is passed by reference. The server can write a new value into the first
        /// argument slot, and it is copied back to the caller after the call.
        /// </summary>
        public bool CheckIn(ref string name, CheckInMode nMode, DocState nState, string comment)
        {
            // Reflection reaches only a COM object's dispatch; any other IDispatch is called by name.
            object[] args = new object[] { Marshal.IsComObject(_iDocument) ? name : new VariantWrapper(name), (int)nMode, (int)nState, comment };
            // Stays false when the server raises an error that surfaces as
            // TargetInvocationException. Any other exception type propagates to the caller.
            bool rtn = false;
            try
            {
                // On the reflection path, a ParameterModifier for the four arguments marks only
                // the first as by-reference. This lets the COM binder write the updated name back
                // into args[0].
                rtn = !Marshal.IsComObject(_iDocument) ? _iDocument.InvokeMember<bool>("CheckIn", args) : (bool)_iDocument.GetType().InvokeMember("CheckIn", BindingFlags.InvokeMethod, null, _iDocument, args, new ParameterModifier[] { new ParameterModifier(4) { [0] = true } }, null, null);
            }
            catch (TargetInvocationException) { rtn = false; }
            // Uses as, so the caller's name becomes null if args[0] does not hold a string after
            // the call.
            name = args[0] as string;
            return rtn;
        }
        #endregion

        #region misc
        /// <summary>
        /// The history type is sent as an int. histData may stay null and is passed through as
        /// given.
        /// </summary>
        public bool AddHistory(HistoryEventType nType, string comment, object histData = null)
        {
            return DispatchUtility.InvokeMember<bool>(_iDocument, _dispAddHistory, (int)nType, comment, histData);
        }
        public bool NewRfTag(RfTagType IdRfTag, int reserved = 0)
        {
            return DispatchUtility.InvokeMember<bool>(_iDocument, _dispNewRFTag, (int)IdRfTag, reserved);
        }
        /// <summary>
        /// Returns null when the server gives back no dispatch object. Otherwise it wraps the
        /// object in a new RfTag on each call, with no caching.
        /// </summary>
        public RfTag RfTag(int reserved = 0)
        {

            IDispatch tag = DispatchUtility.InvokeMember<IDispatch>(_iDocument, _dispRFTag, reserved);
            return tag != null ? new RfTag(tag) : null;
        }
        public bool SelectDatabase(string dbName)
        {
            return DispatchUtility.InvokeMember<bool>(_iDocument, _dispSelectDatabase, dbName);
        }
        #endregion

        #region Preview
        /// <summary>
        /// Uses defaults of a border, Burkes reduction, 8 bits per pixel, no rotation and 100
        /// percent scale.
        /// </summary>
        public bool CopyToClipboard()
        {
            return CopyToClipboard(true, ReductionAlgorithm.Burkes, BitsPerPixel.Bits8, 0, 100);
        }

        public bool CopyToClipboard(bool border, ReductionAlgorithm method, BitsPerPixel colors, int rotation, int scaling)
        {
            // Moves the rotation into the 0–359 range. For -90 this gives 360 + (-90) - 0 = 270,
            // and for 450 it gives 0 + 450 - 360 = 90.
            short nRotate = (short)((rotation < 0 ? 360 : 0) + rotation - (rotation / 360) * 360);
            // Clamps the scale to 10–1000, so 5 becomes 10 and 2000 becomes 1000.
            short nScaling = (short)(scaling < 10 ? 10 : (scaling > 1000 ? 1000 : scaling));
            return this.CopyToClipboardEx(border, method, colors, nRotate, nScaling);
        }
        /// <summary>
        /// The MemoryStream is not disposed here because GDI+ needs the stream for as long as the
        /// Image lives. A null byte array from GetPreviewDocument makes the MemoryStream
        /// constructor throw ArgumentNullException.
        /// </summary>
        public Image GetPreview(bool drawBorder, bool color, int percent)
        {
            return Image.FromStream(new MemoryStream(this.GetPreviewDocument(drawBorder, color, percent)));
        }
        #endregion

        #region Variables

        /// <summary>
        /// The server returns a two-column array of name and value pairs. For rows {"A","1"} and
        /// {"B","2"}, the result holds A=1 and B=2. A null result gives an empty collection.
        /// </summary>
        public NameValueCollection ReadVariables(DataSourceType type) 
        {
            var result = new NameValueCollection();
            object[,] functionResult = DispatchUtility.InvokeMember<object[,]>(_iDocument, _dispReadVariables, (int)type);
            if (functionResult != null) 
            {
                // GetUpperBound(0) is the last row index, so the loop runs once per row.
                for (int i = 0; i <= functionResult.GetUpperBound(0); i++) 
                {
                    // NameValueCollection.Add keeps both values for a repeated name. Get then
                    // returns them joined with a comma.
                    result.Add(functionResult[i, 0].ToString(), functionResult[i, 1].ToString());
                }
            }
            return result;
        }

        /// <param name="vars">Required.  Collection containing the variables to be saved</param>
        public Int16 WriteVariables(NameValueCollection vars) 
        {
            // One row per distinct key. A null vars throws NullReferenceException here, before any
            // call to the server.
            object[,] values = new object[vars.Count, 2];
            int i = 0;
            foreach (string key in vars.Keys) 
            {
                values[i, 0] = key;
                // The indexer returns all values for a key joined with commas. A key added twice
                // with "1" and "2" is therefore written as "1,2".
                values[i, 1] = vars[key];
                i++;
            }
            return DispatchUtility.InvokeMember<Int16>(_iDocument, _dispWriteVariables, values);
        }
        #endregion

        /// <summary>
        /// Closes the server document first, then removes this wrapper from the application's
        /// document list, using the dispatch object as the key.
        /// </summary>
        public void Close(bool bSave = true)
        {
            DispatchUtility.InvokeMember(_iDocument, _dispClose, bSave);
            Application.Documents.RemoveByDispatch(Dispatcher, true);
        }

        public void Activate()
        {
            DispatchUtility.InvokeMember(_iDocument, _dispActivate);
        }

        /// <summary>
        /// The colour depth is narrowed to short. Rotation and percent are sent as given, without
        /// the normalising that CopyToClipboard applies.
        /// </summary>
        public string CopyImageToFile(BitsPerPixel colors = BitsPerPixel.Bits8, string extension = "BMP", short rotation = 0, short percent = 100, string fileName = "")
        {
            return DispatchUtility.InvokeMember<string>(_iDocument, _dispCopyImageToFile, (short)colors, extension, rotation, percent, fileName);
        }

        /// <summary>
        /// Turns the format enum into a three-letter upper-case extension, so Bmp becomes "BMP",
        /// then calls the string overload.
        /// </summary>
        public string CopyImageToFile(BitsPerPixel colors = BitsPerPixel.Bits8, ImageFormat format = ImageFormat.Bmp, short rotation = 0, short percent = 100, string fileName = "")
        {
            return CopyImageToFile(colors, format.ToString().ToUpper().Substring(0, 3), rotation, percent, fileName);
        }

        /// <summary>
        /// Sends the rotation value unchanged to the server.
        /// </summary>
        public void Rotate(int lRotate)
        {
            DispatchUtility.InvokeMember(this._iDocument, _dispRotate, lRotate);
        }

        #region internal library methods

        /// <summary>
        /// Reached only through the public CopyToClipboard overload, which has already clamped
        /// rotation and percent. The enum arguments are sent as shorts.
        /// </summary>
        private bool CopyToClipboardEx(bool border = true, ReductionAlgorithm nMethod = ReductionAlgorithm.Burkes, BitsPerPixel colors = BitsPerPixel.Bits8, short rotation = 0, short percent = 100)
        {
            return DispatchUtility.InvokeMember<bool>(_iDocument, _dispCopyToClipboardEx, border, (short)nMethod, (short)colors, rotation, percent);
        }

        /// <summary>
        /// The preview arrives as an object. The as cast yields null if it is not a byte array.
        /// </summary>
        private byte[] GetPreviewDocument(bool drawBorder, bool color, int nPercent)
        {
            return DispatchUtility.InvokeMember<object>(_iDocument, _dispGetPreview, drawBorder, color, nPercent) as byte[];
        }

        #endregion 

        /// <summary>
        /// Both passwords go to the server in one call, owner first, then print.
        /// </summary>
        public void Passwords(string strOwnerPassword, string strPrintPassword)
        {
            DispatchUtility.InvokeMember(_iDocument, _dispPasswords, strOwnerPassword, strPrintPassword);
        }

        #endregion

        #region disposable

        /// <summary>
        /// Once true, Dispose returns at once, so a second call does nothing.
        /// </summary>
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Returns null after Dispose, because _iDocument is cleared.
        /// </summary>
        public IDispatch Dispatcher { get { return _iDocument; } }

        /// <summary>
        /// Runs in a fixed order: unhook the provider, clear handlers and dispose wrappers, then
        /// release the COM object. The wrappers are disposed while the document reference still
        /// exists.
        /// </summary>
        internal void Dispose()
        {
            if (this.IsDisposed)
                return;
            ReleaseEventProvider();
            CleanupResources();
            if (_iDocument != null)
            {
                // Marshal.ReleaseComObject applies only to runtime-callable wrappers. A managed
                // IDispatch is simply dropped.
                if (Marshal.IsComObject(_iDocument)) Marshal.ReleaseComObject(_iDocument);
                _iDocument = null;
            }
            IsDisposed = true;
        }

        /// <summary>
        /// The explicit implementation keeps Dispose off the public surface. Callers outside the
        /// library must go through IDisposableDispatcher.
        /// </summary>
        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        #endregion

        #region internal 

        /// <summary>
        /// Clears every subscriber first, then disposes each cached wrapper and nulls its field. A
        /// property read after this would create a new wrapper.
        /// </summary>
        private void CleanupResources()
        {
            _beginPrinting = null;
            _change = null;
            _closed = null;
            _endPrinting = null;
            _pausedPrinting = null;
            _progressPrinting = null;
            _endPrintingReport = null;

            if (_printer != null) { _printer.Dispose(); _printer = null; }
            if (_format != null) { _format.Dispose(); _format = null; }
            if (_variables != null) { _variables.Dispose(); _variables = null; }
            if (_docObjects != null) { _docObjects.Dispose(); _docObjects = null; }
            if (_background != null) { _background.Dispose(); _background = null; }
            if (_database != null) { _database.Dispose(); _database = null; }
            if (_properties != null) { _properties.Dispose(); _properties = null; }
        }

        /// <summary>
        /// The repeated null check makes a second call a no-op. Callers reach it only inside
        /// lock(this) from an event's add accessor.
        /// </summary>
        private void InitEventProvider()
        {
            if (this._eventProvider == null)
            {
                // Builds the provider on the document's connection point container. Then the seven
                // provider events are forwarded to the On* relays below.
                this._eventProvider = new DocumentEventProvider(this.ConnectionPointContainer);
                this._eventProvider.BeginPrinting += OnBeginPrinting;
                this._eventProvider.Change += OnChange;
                this._eventProvider.Close += OnClose;
                this._eventProvider.EndPrinting += OnEndPrinting;
                this._eventProvider.PausedPrinting += OnPausedPrinting;
                this._eventProvider.ProgressPrinting += OnProgressPrinting;
                this._eventProvider.EndPrintingReport += OnEndPrintingReport;
            }
        }

        /// <summary>
        /// Detaches the same seven handlers that InitEventProvider attached before disposing the
        /// provider. The field is nulled even when no provider existed.
        /// </summary>
        private void ReleaseEventProvider()
        {
            if (this._eventProvider != null)
            {
                this._eventProvider.BeginPrinting -= OnBeginPrinting;
                this._eventProvider.Change -= OnChange;
                this._eventProvider.Close -= OnClose;
                this._eventProvider.EndPrinting -= OnEndPrinting;
                this._eventProvider.PausedPrinting -= OnPausedPrinting;
                this._eventProvider.ProgressPrinting -= OnProgressPrinting;
                this._eventProvider.EndPrintingReport -= OnEndPrintingReport;
                this._eventProvider.Dispose();
            }
            this._eventProvider = null;
        }

        /// <summary>
        /// Each relay raises its event with this Document as sender instead of the provider. When
        /// nobody is subscribed, the relay does nothing.
        /// </summary>
        private void OnEndPrintingReport(object sender, EndPrintingReportEventArgs e)
        {
            if (_endPrintingReport != null) _endPrintingReport(this, e);
        }

        /// <summary>
        /// Forwards the provider's progress arguments unchanged.
        /// </summary>
        private void OnProgressPrinting(object sender, ProgressPrintingEventArgs e)
        {
            if (_progressPrinting != null) _progressPrinting(this, e);
        }

        private void OnPausedPrinting(object sender, PausedPrintingEventArgs e)
        {
            if (_pausedPrinting != null) _pausedPrinting(this, e);
        }

        private void OnEndPrinting(object sender, EndPrintingEventArgs e)
        {
            if (_endPrinting != null) _endPrinting(this, e);
        }

        /// <summary>
        /// Relays the provider's Close event as this class's Closed event.
        /// </summary>
        private void OnClose(object sender, EventArgs e)
        {
            if (_closed != null) _closed(this, e);
        }

        private void OnChange(object sender, EventArgs e)
        {
            if (_change != null) _change(this, e);
        }

        private void OnBeginPrinting(object sender, DocumentEventArgs e)
        {
            if (_beginPrinting != null) _beginPrinting(this, e);
        }
        #endregion

        /// <summary>
        /// Sends ten arguments in this order, with printMode as an int. outFileName defaults to an
        /// empty string.
        /// </summary>
        public bool PrintDocumentEx(int serialQty, int labelQty, int pageQty, int interCutQty, int startLabel, int emptyPages, int databaseLoops, enumPrintMode printMode, string records, string outFileName = "")
        {
            return DispatchUtility.InvokeMember<bool>(_iDocument, _dispPrintDocumentEx, serialQty, labelQty, pageQty, interCutQty, startLabel, emptyPages, databaseLoops, (int)printMode, records, outFileName);
        }

	    /// <summary>
	    /// Backing delegates for the seven custom events. They are changed only inside lock(this)
	    /// or by CleanupResources.
	    /// </summary>
	    EventHandler<DocumentEventArgs> _beginPrinting;
        EventHandler<EventArgs> _change;
        EventHandler<EventArgs> _closed;
        EventHandler<EndPrintingEventArgs> _endPrinting;
        EventHandler<PausedPrintingEventArgs> _pausedPrinting;
        EventHandler<ProgressPrintingEventArgs> _progressPrinting;
        EventHandler<EndPrintingReportEventArgs> _endPrintingReport;

        /// <summary>
        /// Set by the constructor and nulled by Dispose. It is the target of every dispatch call in
        /// this class.
        /// </summary>
        IDispatch _iDocument;
        readonly Application _app;
		/// <summary>
		/// Lazily created sub-object wrappers. Each is null until first read and null again after
		/// CleanupResources.
		/// </summary>
		Format _format;
        Printer _printer;
		Variables _variables;
		DocObjects _docObjects;
        Background _background;
        DocumentProperties _properties;
        Database _database;
    }
}
