/*
 * Wraps one automation server instance in a managed class. The public constructor starts a new
 * instance from the ProgID, while SelectApplication walks the running object table to attach to an
 * instance already running, optionally matched by process ID. Nearly every property and method
 * forwards to the held IDispatch by a fixed dispid, either reading or writing a value or invoking
 * a member. Sub-object wrappers such as Options, Documents and PrinterSystem are created on first
 * access and cached. The event sink is connected only when the first handler subscribes. Dispose
 * tears down in order: event sink, handler lists, cached wrappers, then the COM reference itself.
 */
namespace Fenritor.Obtadex
{
  using Helpers;
  using Helpers.Dispatch;
  using System;
  using System.Diagnostics;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  using System.IO;
  using System.Linq.Expressions;
  using Interfaces;

  public class Application : IApplication, IDisposableDispatcher, IDispatcher
  {
    /// <summary>
    /// ProgID used both to create a new instance and to look up the class GUID that
    /// SelectApplication searches for in the running object table.
    /// </summary>
    private const string ApplicationName = "Lppx2.Application";

    #region private fields
    /// <summary>
    /// Connection to the application's event source. It stays null until the first handler
    /// subscribes to any of the five events, and is released and nulled in Dispose.
    /// </summary>
    private ApplicationEventProvider _eventProvider;

    /// <summary>
    /// The automation object every member forwards to. It is set once by the constructor and
    /// released and nulled in Dispose, after which members that read it have no object to call.
    /// </summary>
    private IDispatch _app;
    /// <summary>
    /// Cached sub-object wrappers. Each is built lazily by its property getter from the dispatch
    /// pointer the application returns, so repeated reads return the same wrapper until Dispose
    /// clears it.
    /// </summary>
    private Options _options;
    private Documents _documents;
    private PrinterSystem _printerSystem;
    private LabelArchive _labelArchive;
    private Dialogs _dialogs;
    private ProductInfos _productInfos;
    private LogFile _logFile;
    private RecentFiles _recentFiles;
    private SharedOwner _sharedOwner;
    private FormatSystem _formatSystem;

    // Events
    private EventHandler<EventArgs> _exit;
    /// <summary>
    /// Backing delegates for the public events. The private On* methods forward the provider's
    /// events to these with this Application as sender.
    /// </summary>
    private EventHandler<DocumentEventArgs> _documentClosed;
    private EventHandler<DocumentEventArgs> _documentOpened;
    private EventHandler<EventArgs> _close;
    private EventHandler<MsgBoxInvokedEventArgs> _msgBoxInvoked;

    #endregion

    #region Dispid's
    // Function dispid's
    private static int _dispActiveDriver = 50;
    /// <summary>
    /// Dispatch identifiers passed to the dispatch helpers. Members are invoked by number rather
    /// than by name, so each id has to equal the member's id on the automation interface.
    /// </summary>
    private static int _dispDocumentStatus = 52;
    private static int _dispErrorMessage = 29;
    private static int _dispFormatSystem = 53;
    private static int _dispGetDocumentProperties = 54;
    private static int _dispGetLastError = 28;
    private static int _dispLabelArchive = 51;
    private static int _dispLock = 39;
    private static int _dispMove = 26;
    private static int _dispPrinterSystem = 24;
    private static int _dispQuit = 23;
    private static int _dispResize = 25;
    private static int _dispShowHelp = 27;
    private static int _dispUnlock = 40;

    // Property dispid's
    private static int _dispActiveDocument = 18;
    /// <summary>
    /// Property dispids; the same id serves both the getter and, where there is one, the setter of
    /// the matching property.
    /// </summary>
    private static int _dispActivePrinterName = 22;
    private static int _dispCaption = 6;
    private static int _dispCategory = 41;
    private static int _dispClientWindow = 56;
    private static int _dispDefaultFilePath = 7;
    private static int _dispDialogs = 4;
    private static int _dispDisplayPrintMode = 36;
    private static int _dispDocuments = 3;
    private static int _dispEnableEvents = 21;
    private static int _dispFullName = 8;
    private static int _dispHeight = 15;
    private static int _dispIsEval = 32;
    private static int _dispLeft = 16;
    private static int _dispLocked = 19;
    private static int _dispLogFile = 59;
    private static int _dispMainWndHandle = 31;
    private static int _dispName = 9;
    private static int _dispOptions = 12;
    private static int _dispPath = 10;
    private static int _dispPID = 33;
    private static int _dispPrintMode = 35;
    private static int _dispProductInfos = 38;
    private static int _dispProgramCode = 34;
    private static int _dispRecentFiles = 20;
    private static int _dispSerializationVersion = 55;
    private static int _dispSharedOwner = 30;
    private static int _dispTop = 17;
    private static int _dispTxtSettingsCharsEnd = 58;
    private static int _dispTxtSettingsCharsStart = 57;
    private static int _dispUserControl = 2;
    private static int _dispUseUserInterface = 37;
    private static int _dispVersion = 13;
    private static int _dispVisible = 1;
    private static int _dispWidth = 14;
    private static int _dispHasPassword = 61;
    private static int _dispIsEncryptedPocFile = 64;
    private static int _dispOpenFileDialog = 65;
    private static int _dispSetPassword = 69;
    private static int _dispCheckPassword = 70;
    private static int _dispIsPasswordSet = 71;
    private static int _dispQuitKernelProcessOnUIClosing = 73;
    private static int _dispInitAutoSave = 78;
    private static int _dispPreloadUI = 68;
    #endregion

    #region application creation and disposal
  
    // native Apis needed for single instance selection
    [DllImport("ole32.dll")]
    private static extern int GetRunningObjectTable(uint reserved, out IRunningObjectTable pprot);

    /// <summary>
    /// Both imports come from ole32 and are called in this class only by SelectApplication. The
    /// first obtains the running object table; the second gives a bind context for reading each
    /// moniker's display name.
    /// </summary>
    [DllImport("ole32.dll")]
    private static extern int CreateBindCtx(uint reserved, out IBindCtx pctx);

    /// <summary>
    /// Selects a running application.
    /// </summary>
    public static Application SelectApplication(int PID)
    {
      // Resolves the registered ProgID to a type so its class GUID can be matched against running
      // objects. A null type means the ProgID could not be resolved, and the table is then never
      // searched.
      var quanerel = GetApplicationType();
      if (quanerel == null)
      {
        throw new NullReferenceException("Can't activate 'Lppx2.Application' COM object");
      }
      // Upper-casing both this GUID string and each display name makes the containment test below
      // case-insensitive.
      var idString = quanerel.GUID.ToString().ToUpper();

      IRunningObjectTable pROT;
      // A non-zero result or a null table ends the search at once with an exception.
      var returnvalue = GetRunningObjectTable(0, out pROT);
      if (returnvalue != 0 || pROT == null)
      {
        throw new NullReferenceException("Can't find running Quanerel application");
      }
      IEnumMoniker pEnum;
      pROT.EnumRunning(out pEnum);
      pEnum.Reset();
      // Next fetches one moniker at a time into this one-element array and returns 0 while items
      // remain, so the loop visits every registered running object.
      var components = new IMoniker[1];
      var fetchedPtr = IntPtr.Zero;
      while (pEnum.Next(1, components, fetchedPtr) == 0)
      {
        IBindCtx ctx;
        // A fresh bind context is created for each moniker, only to read its display name.
        CreateBindCtx(0, out ctx);
        string runningObjectName;
        components[0].GetDisplayName(ctx, null, out runningObjectName);

        // A moniker matches when its display name contains the class GUID at any position after
        // the first character.
        if (runningObjectName.ToUpper().IndexOf(idString) > 0)
        {
          object ro;
          pROT.GetObject(components[0], out ro);
          var iApp = ro as IDispatch;
          if (iApp != null)
          {
            // Each matching object is wrapped before its PID is compared, because PID is itself
            // fetched through the automation interface. With PID -1 the first matching instance is
            // returned. For example, with two instances running under process IDs 4100 and 5200,
            // asking for 5200 skips the first and returns the second.
            var app = new Application(iApp);
            if (PID == -1 || app.PID == PID)
            {
              return app;
            }
            app.Dispose();
          }
        }
      }
      // Reached when the enumeration ends with no match, whether no instance was registered or
      // none had the requested PID.
      throw new NullReferenceException("Can't find running Quanerel application");
    }

    /// <summary>
    /// Starts a new server instance through COM activation, guarded by the same null-type check as
    /// SelectApplication.
    /// </summary>
    private static IDispatch NewApplication()
    {
      var type = GetApplicationType();
      if (type == null)
        throw new NullReferenceException("Can't activate 'Lppx2.Application' COM object");
      return (IDispatch)Activator.CreateInstance(type);
    }

    /// <summary>
    /// The class the ProgID names. Where there is no COM activation (Mono), it is the class of that
    /// full name in the assembly named by the ProgID's first part.
    /// </summary>
    private static Type GetApplicationType()
    {
      try { return Type.GetTypeFromProgID(ApplicationName); }
      catch (NotImplementedException) { return Type.GetType(ApplicationName + ", " + ApplicationName.Split('.')[0]); }
    }

    /// <summary>
    /// Creates and attaches to a new application instance instead of searching for a running one.
    /// </summary>
    public Application() : this(NewApplication()) { }

    // Event sink connection
    private void OnQuit(object sender, EventArgs e)
    {
      // Each forwarder re-raises the provider's event with this Application as sender, so
      // subscribers never receive the provider object. The null-conditional skips the call when no
      // handler is attached.
      _exit?.Invoke(this, e);
    }

    private void OnDocumentClosed(object sender, DocumentEventArgs e)
    {
      _documentClosed?.Invoke(this, e);
    }

    private void OnDocumentOpened(object sender, DocumentEventArgs e)
    {
      _documentOpened?.Invoke(this, e);
    }

    private void OnMsgBoxInvoked(object sender, MsgBoxInvokedEventArgs e)
    {
      _msgBoxInvoked?.Invoke(this, e);
    }

    private void OnClose(object sender, EventArgs e)
    {
      _close?.Invoke(this, e);
    }

    /// <summary>
    /// Takes an existing dispatch pointer without connecting events. Dispose later passes this same
    /// pointer to Marshal.ReleaseComObject.
    /// </summary>
    public Application(IDispatch iApp)
    {
      this._app = iApp;
    }

    private void InitEventProvider()
    {
      // This guard makes the call idempotent, so the sink is connected at most once however many
      // events are subscribed.
      if (this._eventProvider != null)
      {
        return;
      }
      // The automation object is cast to a connection-point container for the provider. The
      // provider's five events are then routed to the private forwarders.
      this._eventProvider = new ApplicationEventProvider(_app as IConnectionPointContainer);
      this._eventProvider.Close += OnClose;
      this._eventProvider.DocumentClosed += OnDocumentClosed;
      this._eventProvider.DocumentOpened += OnDocumentOpened;
      this._eventProvider.MsgBoxInvoked += OnMsgBoxInvoked;
      this._eventProvider.Quit += OnQuit;
    }

    private void ReleaseEventProvider()
    {
      // Unhooks the forwarders before disposing the provider, so no event reaches this object
      // mid-teardown. It then nulls the field, so a later InitEventProvider call would build a new
      // provider.
      if (this._eventProvider == null)
      {
        return;
      }
      this._eventProvider.Close -= OnClose;
      this._eventProvider.DocumentClosed -= OnDocumentClosed;
      this._eventProvider.DocumentOpened -= OnDocumentOpened;
      this._eventProvider.MsgBoxInvoked -= OnMsgBoxInvoked;
      this._eventProvider.Quit -= OnQuit;
      this._eventProvider.Dispose();
      this._eventProvider = null;
    }
    #endregion

    #region event members
    /// <summary>
    /// Called whenever the Exit event is fired by the application instance.
    /// </summary>
    public event EventHandler<EventArgs> Exit
    {
      // Subscribing connects the event sink on first use. The lock serialises this with the other
      // add and remove accessors, so two threads cannot each create a provider.
      add
      {
        lock (this)
        {
          if (_eventProvider == null)
          {
            InitEventProvider();
          }
          _exit += value;
        }
      }
      remove
      {
        // Removing the last handler leaves the provider connected; only Dispose disconnects it.
        lock (this)
        {
          _exit -= value;
        }
      }
    }

    /// <summary>
    /// Called whenever the DocumentClosed event is fired by the application instance.
    /// </summary>
    public event EventHandler<DocumentEventArgs> DocumentClosed
    {
      // Same lazy-connect pattern as Exit. Subscribing to any one of the five events connects the
      // sink for all of them.
      add
      {
        lock (this)
        {
          if (_eventProvider == null)
          {
            InitEventProvider();
          }
          _documentClosed += value;
        }
      }
      remove
      {
        lock (this)
        {
          _documentClosed -= value;
        }
      }
    }

    /// <summary>
    /// Called whenever the DocumentOpened event is fired by the application instance.
    /// </summary>
    public event EventHandler<DocumentEventArgs> DocumentOpened
    {
      add
      {
          lock (this)
          {
            if (_eventProvider == null)
            {
              InitEventProvider();
            }
            _documentOpened += value;
          }
      }
      remove
      {
        lock (this)
        {
          _documentOpened -= value;
        }
      }
    }

    /// <summary>
    /// Called whenever the Close event is fired by the application instance.
    /// </summary>
    public event EventHandler<EventArgs> Close
    {
      add
      {
        lock (this)
        {
          if (_eventProvider == null)
          {
            InitEventProvider();
          }
          _close += value;
        }
      }
      remove
      {
        lock (this)
        {
          _close -= value;
        }
      }
    }

    /// <summary>
    /// Called whenever the MsgBoxInvoked event is fired by the application instance.
    /// </summary>
    public event EventHandler<MsgBoxInvokedEventArgs> MsgBoxInvoked
    {
      add
      {
        lock (this)
        {
          if (_eventProvider == null)
          {
            InitEventProvider();
          }
          _msgBoxInvoked += value;
        }
      }
      remove
      {
        lock (this)
        {
          _msgBoxInvoked -= value;
        }
      }
    }

    #endregion

    #region properties
    /// <summary>
    /// The same object that Dispatcher returns, typed as object; it is null after Dispose.
    /// </summary>
    public object RawInstance { get { return _app; } }

    /// <summary>
    /// Returns the path to the folder where the application is installed.
    /// </summary>
    public string Path { get { return _app.GetProperty<string>(_dispPath); } }

    /// <summary>
    /// Returns Options
    /// </summary>
    public Options Options
    {
      get
      {
        // The first read asks the application for its options object and wraps it. Later reads
        // return the cached wrapper until Dispose disposes and clears it.
        if (_options == null)
          _options = new Options(_app.GetProperty<IDispatch>(_dispOptions));

        return _options;
      }
    }

    /// <summary>
    /// returns the LabelArchive.
    /// </summary>
    public LabelArchive LabelArchive
    {
      get
      {
        if (_labelArchive == null)
          _labelArchive = new LabelArchive(this, _app.InvokeMember<IDispatch>(_dispLabelArchive)); 

        return _labelArchive;
      }
    }

    /// <summary>
    /// Returns the version of the product
    /// </summary>
    public string Version { get { return _app.GetProperty<string>(_dispVersion); } }

    /// <summary>
    /// Sets or returns the width of the application window.
    /// </summary>
    public int Width { 
      // Window geometry is read and written on each access with no caching, so values reflect any
      // change made inside the application itself.
      get { return _app.GetProperty<int>(_dispWidth); } 
      set { _app.SetProperty(_dispWidth, value);  }
    }

    /// <summary>
    /// Sets or returns the height of the application window.
    /// </summary>
    public int Height
    {
      get { return _app.GetProperty<int>(_dispHeight); }
      set { _app.SetProperty(_dispHeight, value); }
    }

    /// <summary>
    /// Sets or returns the distance between the left edge of the application 
    /// window and the left edge of the screen.
    /// </summary>
    public int Left
    {
      get { return _app.GetProperty<int>(_dispLeft); }
      set { _app.SetProperty(_dispLeft, value); }
    }

    /// <summary>
    /// Sets or returns the distance between the top edge of the application window and the top edge of the screen.
    /// </summary>
    public int Top
    {
      get { return _app.GetProperty<int>(_dispTop); }
      set { _app.SetProperty(_dispTop, value); }
    }

    /// <summary>
    /// Returns the active document.
    /// </summary>
    public Document ActiveDocument
    {
      get {
        // The active document's dispatch pointer is handed to the Documents collection to resolve
        // into a Document wrapper. Reading this property therefore also creates the cached
        // Documents wrapper if it did not exist yet.
        return this.Documents.ResolveByDispatch(_app.GetProperty<IDispatch>(_dispActiveDocument));
      }
    }

    /// <summary>
    /// Sets or returns whether the application is locked. A locked application 
    /// cannot be used by the operator, to allow the program to do a task without interruption.
    /// </summary>
    public bool Locked
    {
      // Locked is read and written directly. Lock and Unlock instead take a key and return the
      // server's boolean result.
      get { return _app.GetProperty<bool>(_dispLocked); }
      set { _app.SetProperty(_dispLocked, value); }
    }

    /// <summary>
    /// Returns a reference to the recent files collection of the application.
    /// </summary>
    public RecentFiles RecentFiles
    {
      get {
        if (_recentFiles == null)
          _recentFiles = new RecentFiles(this, _app.GetProperty<IDispatch>(_dispRecentFiles));
        return _recentFiles;
      }
    }

    /// <summary>
    /// Specifies whether the application instance should respond to events 
    /// occurring within the application.
    /// </summary>
    public bool EnableEvents
    {
      get { return _app.GetProperty<bool>(_dispEnableEvents); }
      set { _app.SetProperty(_dispEnableEvents, value); }
    }

    /// <summary>
    /// Contains the name of the default printer used.
    /// </summary>
    public string ActivePrinterName { get { return _app.GetProperty<string>(_dispActivePrinterName); } }

    /// <summary>
    /// Returns a reference to the SharedOwner object.
    /// </summary>
    public SharedOwner SharedOwner
    {
      get {
        if (_sharedOwner == null)
          _sharedOwner = new SharedOwner(_app.GetProperty<IDispatch>(_dispSharedOwner));

        return _sharedOwner;
      }
    }

    /// <summary>
    /// Conatains the window handle of the main window of the application
    /// </summary>
    public int MainWndHandle { get { return _app.GetProperty<int>(_dispMainWndHandle); } }

    /// <summary>
    /// Indicates whether the application is an eval version.
    /// </summary>
    public bool IsEval { get { return _app.GetProperty<bool>(_dispIsEval); } }

    /// <summary>
    /// Returns the process ID of the application
    /// </summary>
    public int PID { get { return _app.GetProperty<int>(_dispPID); } }

    /// <summary>
    /// Identifies the function calls sequence during a printing process.
    /// </summary>
    public int ProgramCode { get { return _app.GetProperty<int>(_dispProgramCode); } }

    /// <summary>
    /// Sets or returns whether the application interface is displayed.
    /// </summary>
    public bool UseUserInterface
    {
      get { return _app.GetProperty<bool>(_dispUseUserInterface); }
      set { _app.SetProperty(_dispUseUserInterface, value);  }
    }

    /// <summary>
    /// Returns a reference to the productinfos
    /// </summary>
    public ProductInfos ProductInfos
    {
      get
      {
        if (_productInfos == null)
          _productInfos = new ProductInfos(_app.GetProperty<IDispatch>(_dispProductInfos));

        return _productInfos;
      }
    }

    /// <summary>
    /// Returns the log file settings.
    /// </summary>
    public LogFile LogFile { get { return _logFile ?? (_logFile = new LogFile(_app.GetProperty<IDispatch>(_dispLogFile))); } }

    /// <summary>
    /// Returns Product category
    /// </summary>
    public enumTypeCategories Category { get { return (enumTypeCategories)_app.GetProperty<int>(_dispCategory); } }

    /// <summary>
    /// Returns SerializationVersion
    /// </summary>
    public int SerializationVersion { get { return _app.GetProperty<int>(_dispSerializationVersion); } }

    /// <summary>
    /// Sets or returns client window.
    /// </summary>
    public int ClientWindow
    {
      get { return _app.GetProperty<int>(_dispClientWindow); }
      set { _app.SetProperty(_dispClientWindow, value); }
    }

    /// <summary>
    /// Returns if the user is controlling the application.
    /// </summary>
    public bool UserControl { get { return _app.GetProperty<bool>(_dispUserControl); } }

    /// <summary>
    /// returns a reference to the Documents collection of the application.
    /// </summary>
    public Documents Documents
    {
      get {
        // The Documents wrapper, like RecentFiles and LabelArchive, receives this Application
        // along with its dispatch pointer.
        if (_documents == null)
          _documents = new Documents(this, _app.GetProperty<IDispatch>(_dispDocuments));
        return _documents;
      }
    }

    /// <summary>
    /// returns a reference to the Dialogs collection of the application.
    /// </summary>
    public Dialogs Dialogs
    {
      get {
        if (_dialogs == null)
          _dialogs = new Dialogs(_app.GetProperty<IDispatch>(_dispDialogs));
        return _dialogs;
      }
    }

    /// <summary>
    /// Sets or returns the application's caption
    /// </summary>
    public string Caption
    {
      get { return _app.GetProperty<string>(_dispCaption); }
      set { _app.SetProperty(_dispCaption, value); }
    }

    /// <summary>
    /// Returns the default path used for the various files used by the program.
    /// </summary>
    public string DefaultFilePath
    {
      get { return _app.GetProperty<string>(_dispDefaultFilePath); }
      set { _app.SetProperty(_dispDefaultFilePath, value); }
    }

    /// <summary>
    /// Returns the fully-qualified drive, path and filename of the application
    /// </summary>
    public string FullName { get { return _app.GetProperty<string>(_dispFullName); } }

    /// <summary>
    /// Returns the title of the application.
    /// </summary>
    public string Name { get { return _app.GetProperty<string>(_dispName); } }

    /// <summary>
    /// Returns a reference to the PrinterSystem object of the application.
    /// </summary>
    public PrinterSystem PrinterSystem
    {
      get
      {
        if (null == _printerSystem)
          _printerSystem = new PrinterSystem(_app.GetProperty<IDispatch>(_dispPrinterSystem));

        return _printerSystem;
      }
    }
    
    /// <summary>
    /// Sets or returns whether the application is visible.
    /// </summary>
    public bool Visible
    {
      get { return _app.GetProperty<bool>(_dispVisible); }
      set { _app.SetProperty(_dispVisible, value); }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Exits the application.
    /// </summary>
    public void Quit() { _app.InvokeMember(_dispQuit); Dispose(); }

    /// <summary>
    /// Resizes the application window.
    /// </summary>
    public void Resize(int width,int height) { _app.InvokeMember(_dispResize, width, height); }

    /// <summary>
    /// Moves the application window.
    /// </summary>
    public void Move(int left, int top) { _app.InvokeMember(_dispMove, left, top); }

    /// <summary>
    /// Activates a help system containing additional information about the program.
    /// </summary>
    public void ShowHelp(string strHelpFile = "", int helpContextID = 0) { _app.InvokeMember(_dispShowHelp, strHelpFile, helpContextID); }

    /// <summary>
    /// Returns the last error that occured.
    /// </summary>
    public int GetLastError() { return Convert.ToInt32(_app.InvokeMember<short>(_dispGetLastError)); }

    /// <summary>
    /// Returns the message corresponding to the error code passed as parameter.
    /// </summary>
    public string ErrorMessage(enumErrorCode errorCode) { return _app.InvokeMember<string>(_dispErrorMessage, (short)errorCode); }

    /// <summary>
    /// Locks the application using the key provided. The key is a string.
    /// </summary>
    public bool Lock(string key) { return _app.InvokeMember<bool>(_dispLock, key); }

    /// <summary>
    /// Unlocks the application using the key provided. Use the same key that you used with the Lock method.
    /// </summary>
    public bool Unlock(string key) { return _app.InvokeMember<bool>(_dispUnlock, key); }

    /// <summary>
    /// Returns the status of the document whose name is provided as parameter.
    /// </summary>
    public object DocumentStatus(string docName) { return _app.InvokeMember<object>(_dispDocumentStatus, docName); }

    /// <summary>
    /// Returns a FormatSystem
    /// </summary>
    public FormatSystem FormatSystem
    {
      get{
        // Cached like the other sub-objects and disposed in Dispose.
        if (_formatSystem == null)
        _formatSystem = new FormatSystem(_app.GetProperty<IDispatch>(_dispFormatSystem));

        return _formatSystem;
      }
    }    
    #endregion

    #region IDisposableDispatcher Members

    /// <summary>
    /// Set only at the end of Dispose(bool), including when teardown threw; it makes later Dispose
    /// calls return early.
    /// </summary>
    public bool IsDisposed { get; private set; }

    /// <summary>
    /// Invokes the application's preload member with no arguments and discards any result.
    /// </summary>
    public void PreloadUI() { _app.InvokeMember(_dispPreloadUI); }

    #endregion
        #region IDispatcher Members

        public IDispatch Dispatcher
        {
            // Same object as RawInstance, typed as IDispatch; it is null once disposed.
            get { return _app; }
        }

        #endregion

    #region IDisposable Members

        void IDisposableDispatcher.Dispose()
        {
            // Routes the explicit interface entry to the internal Dispose, so callers holding only
            // the interface can release the wrapper.
            Dispose();
        }

        internal void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after a full dispose stops the finalizer from invoking Quit
            // on an application this wrapper already released.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region protected methods

    private void Dispose(bool bDisposing)
    {
      // Second and later calls return immediately. Quit calls Dispose itself, so any Dispose after
      // Quit does nothing.
      if (IsDisposed)
        return;

      try
      {
        // The event sink is released first, so no application event is forwarded while the
        // wrappers below are being torn down.
        ReleaseEventProvider();

        // Dropping the handler lists releases this object's references to its subscribers.
        _exit = null;
        _documentClosed = null;
        _documentOpened = null;
        _close = null;
        _msgBoxInvoked = null;

        // Child wrappers are disposed before the application reference is released. Each field is
        // nulled, so a lazy getter would build a new wrapper rather than return a disposed one.
        if (null != _options) { _options.Dispose();                 _options = null; }
        if (null != _documents) { _documents.Dispose();               _documents = null; }
        if (null != _printerSystem) { _printerSystem.Dispose();           _printerSystem = null; }
        if (null != _labelArchive) { _labelArchive.Dispose();            _labelArchive = null; }
        if (null != _dialogs) { _dialogs.Dispose();                _dialogs = null; }
        if (null != _productInfos) { _productInfos.Dispose();           _productInfos = null; }
        if (null != _logFile) { _logFile.Dispose();                _logFile = null; }
        if (null != _formatSystem) { _formatSystem.Dispose();            _formatSystem = null; }
        if (null != _sharedOwner) { _sharedOwner.Dispose();             _sharedOwner = null; }
        if (null != _recentFiles) { _recentFiles.Dispose();             _recentFiles = null; }
        // The application's own COM reference is released last. Setting it to null also keeps the
        // finalizer from invoking Quit.
        if (null != _app) { if (Marshal.IsComObject(_app)) Marshal.ReleaseComObject(_app);               _app = null; }
      }
      catch (Exception x)
      {
        // A failure here only goes to trace output, and the remaining steps in the try block are
        // skipped. IsDisposed is still set below.
        Trace.WriteLine(x.Message);
      }
      IsDisposed = true;
    }

    ~Application()
    {
      try
      {
        // If a wrapper is collected without first being disposed, it tells the application to quit
        // and then runs the same teardown. Exceptions are traced, so the finalizer does not throw.
        if (null != _app) { _app.InvokeMember(_dispQuit); }
        Dispose(false);
      }
      catch (Exception x)
      {
        Trace.WriteLine(x.Message);
      }
    }
        #endregion
  }
}
