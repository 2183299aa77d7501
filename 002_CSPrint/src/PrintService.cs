/*
 * Drives one label print job through an external labeling application: it validates the options,
 * opens the label read-only, selects or creates a printer, redirects its port, swaps in an
 * alternate datafile, writes label variables and prints. RunPrintAction is the only public entry
 * point and runs these steps in a fixed order; the first failure stops the run and leaves the
 * reason in ErrorMessage. Options, the application object and the datafile helper are shared by
 * every step. Dispose closes all open documents and, depending on the keep and kill options, quits
 * the application process.
 */
using Microsoft.Extensions.Configuration;
using Serilog;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Fenritor.Obtadex;

namespace CSPrint
{
    public class PrintService : IDisposable
    {   
        #region Internal Objects
        private readonly Application _netApp;
        private readonly PrintOptions _options;
        private readonly DatafileHelper _datafileHelper;
        private readonly IConfiguration _config;
        private readonly ILogger _logger;
        /// <summary>
        /// True when this service was handed the same application process recorded as last used in
        /// configuration; it decides whether Dispose quits the process.
        /// </summary>
        private bool _isUsedExistingNetApp;
        #endregion

        #region External Properties
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Reduces to KillNetApp || (!_isUsedExistingNetApp &amp;&amp; !KeepNetApp). For example, a
        /// freshly started process with neither option set is destroyed, while a reused process is
        /// destroyed only when KillNetApp is set.
        /// </summary>
        public bool IsDestroyNetApp
        {
            get
            {
                return _options.KillNetApp || (!_isUsedExistingNetApp && !_options.KeepNetApp && !_options.KillNetApp);
            }
        }
        /// <summary>
        /// Reports 0 whenever the process will be quit on Dispose, so only a surviving process has
        /// its PID exposed.
        /// </summary>
        public int NetAppPID
        {
            get
            {
                return (!IsDestroyNetApp && _netApp != null) ? _netApp.PID : 0;
            }

        }
        #endregion

        #region Interface
        /// <summary>
        /// Leaves the logger, configuration and datafile helper unset and _isUsedExistingNetApp
        /// false; the print path and Dispose use the logger.
        /// </summary>
        public PrintService(PrintOptions options, Application netApp)
        {
            _options = options;
            _netApp = netApp;
        }
        public PrintService(PrintOptions options, Application netApp, IConfiguration config, ILogger logger, DatafileHelper datafileHelper)
        {
            _options = options;
            _netApp = netApp;
            _datafileHelper = datafileHelper;
            _config = config;
            _logger = logger;
            // int.Parse throws when the LastUsedObtadex setting is missing or not numeric, so
            // construction fails rather than guessing.
            _isUsedExistingNetApp = int.Parse(_config["LastUsedObtadex"]) == _netApp.PID;
        }
        /// <summary>
        /// Every step returns false with ErrorMessage set on failure, and any exception from the
        /// application is caught and reported the same way.
        /// </summary>
        public bool RunPrintAction()
        {
            if (ValidateParameters())
            {
                try
                {
                    Document doc = _netApp.Documents.Open(_options.LabelPath, readOnly: true);
                    _logger.Debug("Label {LabelName} opened", _options.LabelPath);

                    if (!SetPrinter(doc))
                    {
                        ErrorMessage = $"Unable to switch to printer {_options.PrinterName}. " +
                            "Check spelling and ensure that the print driver is installed and (if necessary) that port exists";
                        return false;
                    }
                    
                    if (!RedirectPortOutput())
                    {
                        ErrorMessage = $"Unable to assign port. Verify port exists and is accessible through QUANEREL.  " +
                            $"If using an IP Address, ensure that the format is correct";
                        return false;
                    }

                    // A failed replacement is rolled back at once so the label is not left
                    // pointing at a partial datafile.
                    if (!ReplaceDatafile())
                    {
                        ErrorMessage = "Error replacing datafile. Verify that datafile exists and is of the same file type and table format as original datafile";
                        RevertDatafile();
                        return false;
                    }

                    // Must run before PrintLabel, which reads LabelCpy; when Pages is set, this
                    // overwrites the copies value given on the command line.
                    _options.LabelCpy = CalculatePageDuplicates(doc);

                    doc.WriteVariables(ParseInputVariables());

                    if (!PrintLabel(doc))
                    {
                        return false;
                    }

                    return true;
                }
                catch (Exception e)
                {
                    ErrorMessage = e.Message;
                    _logger.Error(e.Message);
                    return false;
                }
            }
            return false;
        }
        #endregion

        #region PrintService Actions
        /// <summary>
        /// Succeeds without changes when no printer is given or when the active printer name
        /// already contains the requested name, compared case-insensitively. Otherwise it looks the
        /// name up among installed printers and, failing that, treats the value as 'DRIVER,PORT'
        /// and installs a new printer.
        /// </summary>
        private bool SetPrinter(Document doc)
        {
            string originalPrinter = _netApp.ActivePrinterName;

            if (string.IsNullOrEmpty(_options.PrinterName))
            {
                _logger.Debug("/X Parameter not passed, using default printer {PrinterName}", originalPrinter);
                return true;
            }
            if (originalPrinter.ToLower().Contains(_options.PrinterName.ToLower()))
            {
                _logger.Debug("Active printer already set to {PrinterName}", _options.PrinterName);
                return true;
            }

            _logger.Information("Fetching printers from Obtadex and checking if provided printer '{PrinterName}' exists", _options.PrinterName);
            string[] printerList = _netApp
                .PrinterSystem
                .Printers(KindOfPrinters.AllPrinters)
                .Select(x => x.ToLower())
                .ToArray();

            // Keeps only the text before the first comma of each lowercased entry, so
            // 'labelprinter,usb001' also matches a request for just 'labelprinter'.
            string[] printerNames = [.. printerList
                .Select(x => x[..x.IndexOf(",")])];

            if (printerList.Contains(_options.PrinterName.ToLower()) || printerNames.Contains(_options.PrinterName.ToLower()))
            {
                doc.Printer.SwitchTo(_options.PrinterName);
                _logger.Debug("Printer {PrinterName} found, printer set.", _options.PrinterName);
                return true;
            }

            _logger.Information("Printer {PrinterName} not found, attempting to create new printer with provided name", _options.PrinterName);
            // Parts after the second comma are ignored; a value without a comma has no index 1 and
            // is rejected below.
            string[] newPrinterStrings = _options.PrinterName.Split(',');
            string driverName, portName;
            bool supportTCPIP;
            string friendlyPortName;
            try
            {
                driverName = newPrinterStrings[0];
                _logger.Information("Provided driver name: {DriverName}", driverName);
                portName = newPrinterStrings[1];
                _logger.Information("Provided port: {PortName}", portName);
            }
            catch (IndexOutOfRangeException)
            {
                _logger.Error("New printer parameter passed in unexpected format.  Verify /X parameter follow convention 'PRINTERNAME,PRINTERPORT'");
                return false;
            }
            catch (Exception e)
            {
                _logger.Error(e.Message);
                return false;
            }

            if (!CreateVerifyPort(portName, out friendlyPortName))
            {
                _logger.Error("Provided port name {PortName} could not be created", portName);
                return false;
            }

            // The TCP/IP flag is derived only from the ':9100' suffix, which CreateVerifyPort
            // appends to bare addresses.
            supportTCPIP = friendlyPortName.Contains(":9100");
            string newPrinterName = _netApp.PrinterSystem.Add(driverName, friendlyPortName, supportTCPIP);
            // The printer is switched to only when adding it raised no error.
            int errorCode = _netApp.GetLastError();

            if (errorCode == 0)
            {
                doc.Printer.SwitchToEx(newPrinterName, flags: 0);
            }
            // Read again so that a failure in SwitchToEx is also caught; when Add failed, this
            // still reports the Add error.
            errorCode = _netApp.GetLastError();

            if (errorCode == 0)
            {
                _logger.Debug("Successfully created and selected new printer {PrinterName}", newPrinterName);
                return true;
            }
            else
            {
                string netAppError = _netApp.ErrorMessage((enumErrorCode)errorCode);
                _logger.Error("Could not create new printer passed in /X parameter. Verify driver name is correct and parameter is passed in the format of 'DRIVERNAME,PORTNAME'");
                _logger.Error("QUANEREL error: {NetAppError}", netAppError);
                return false;
            }
        }
        /// <summary>
        /// Moves the current printer onto another port when one is requested; with no redirect
        /// option it succeeds without changes.
        /// </summary>
        private bool RedirectPortOutput()
        {
            if (string.IsNullOrEmpty(_options.RedirectPortOutput))
            {
                return true;
            }

            _logger.Debug("Port Redirection starting. Target port: {PortRedirect}", _options.RedirectPortOutput);
            // Uses the active printer's name up to its first comma while a document is open,
            // otherwise the system default printer.
            string currentPrinter = _netApp.ActiveDocument != null ? _netApp.ActivePrinterName.Split(',').First() : _netApp.PrinterSystem.DefaultPrinter;
            // Fetched here only so the available ports can be logged and listed in the error
            // message.
            string[] existingPorts = _netApp.PrinterSystem.Ports();
            _logger.Debug("Existing ports from QUANEREL: {ExistingPorts}", string.Join(", ", existingPorts));
            string printerPort;
            if (CreateVerifyPort(_options.RedirectPortOutput, out printerPort))
            {
                _netApp.PrinterSystem.ChangePort(currentPrinter, printerPort, printerPort.Contains(":9100"));
                return true;
            }
            else
            {
                string portList = string.Join(", ", existingPorts);
                _logger.Error("Port redirection failed on provided port: {RedirectPort}.  Available ports are: {PortList}",
                    _options.RedirectPortOutput, portList);
                return false;
            }
        }
        /// <summary>
        /// A port counts as valid when it already exists (exact, case-sensitive match) or when it
        /// is shaped like a dotted four-part address with or without ':port'. Only the format is
        /// checked for new ports; nothing is created here.
        /// </summary>
        private bool CreateVerifyPort(string portName, out string friendlyPortName)
        {
            string[] existingPorts = _netApp.PrinterSystem.Ports();
            if (existingPorts.Contains(portName))
            {
                friendlyPortName = portName;
                _logger.Information("Port {PrinterPort} exists", portName);
                return true;
            }

            bool isDefaultPort = Regex.IsMatch(portName, @"^\b(?:\d{1,3}\.){3}\d{1,3}\b:\d{1,5}$");   //matches patterns 9.6.6.7:3333
            bool isDefaultPortWithoutProtocol = Regex.IsMatch(portName, @"^\b(?:\d{1,3}\.){3}\d{1,3}\b$");   //matches patterns 9.6.6.7
            if (isDefaultPort || isDefaultPortWithoutProtocol)
            {
                // A bare address gets ':9100' appended, while one that already has a port keeps
                // it.
                friendlyPortName = isDefaultPortWithoutProtocol? portName + ":9100": portName;
                _logger.Debug("Printer Port {PrinterPort} verified", friendlyPortName);
                return true;
            }
            else
            {
                _logger.Error("Printer port {PrinterPort} could not be verified.", portName);
                // Set on failure because an out parameter must be assigned on every path.
                friendlyPortName = string.Empty;
                return false;
            }
        }
        /// <summary>
        /// Returns true when no alternate datafile is requested, so the step is a no-op by default.
        /// </summary>
        private bool ReplaceDatafile()
        {
            return !string.IsNullOrEmpty(_options.ReplaceDatafile) ? _datafileHelper.ReplaceDatafile(_options.ReplaceDatafile) : true;
        }
        /// <summary>
        /// Only reverts when a replacement was requested, matching ReplaceDatafile.
        /// </summary>
        private void RevertDatafile()
        {
            if (!string.IsNullOrEmpty(_options.ReplaceDatafile))
            {
                _datafileHelper.RevertDatafile();
            }
        }
        /// <summary>
        /// For a label with an open database, prints one batch per record, starting after
        /// RecordSkip records. For example, RecordSkip 2 moves to the first record and then
        /// advances twice, so printing starts at the third record.
        /// </summary>
        private bool PrintLabel(Document doc)
        {
            int qty = _options.SerialQty.ToInt();
            int cpy = _options.LabelCpy.ToInt();
            int startRow = 1;
            int startCol = 1;
            int startSerial = _options.StartOn.ToInt();

            if (doc.Database.IsOpen)
            {
                if (!string.IsNullOrEmpty(_options.RecordSkip))
                {
                    int skip = _options.RecordSkip.ToInt();
                    doc.Database.MoveFirst();
                    for (int i = 0; i < skip; i++)
                    {
                        doc.Database.MoveNext();
                    }
                }

                bool netAppError;
                bool next;
                do
                { 
                    doc.PrintLabel(qty, cpy, startRow, startCol, startSerial);
                    // Serial numbers continue across records: with quantity 5, copies 2 and
                    // StartOn 1, the second record starts at 11.
                    startSerial += qty * cpy;
                    netAppError = CheckNetAppError();
                    // The loop stops at the last record, at end of file, or after the first
                    // application error.
                    next = doc.Database.MoveNext() && !doc.Database.EOF;
                } while (next && netAppError);
            }
            else
            {
                doc.PrintLabel(qty, cpy, startRow, startCol, startSerial);
            }

            // Checked again after the loop so the non-database path is covered; this also
            // overwrites ErrorMessage when an error is pending.
            var printResult = CheckNetAppError();
            // The form feed is sent whether or not printing succeeded.
            doc.FormFeed();
            
            if (printResult)
            {
                _logger.Debug("Label printed. Quantity: {SerialQty}. Copies: {LabelCpy}", _options.SerialQty, _options.LabelCpy);
            }
            return printResult;
        }
        /// <summary>
        /// Maps the application's last error code to its message, storing it in ErrorMessage and
        /// logging it; code 0 means success.
        /// </summary>
        private bool CheckNetAppError()
        {
            int errorCode = _netApp.GetLastError();
            if (errorCode == 0)
            {
                return true;
            }

            ErrorMessage = _netApp.ErrorMessage((enumErrorCode)errorCode);
            _logger.Error(ErrorMessage);

            return false;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// The copy count becomes pages times labels per page. For example, a 2-row by 3-column
        /// layout with Pages 4 gives 24. It is returned as a string because LabelCpy is stored as
        /// text.
        /// </summary>
        private string CalculatePageDuplicates(Document doc)
        {
            if (string.IsNullOrEmpty(_options.Pages))
            {

                _logger.Debug("No pages set, defaulting LabelCpy to {LabelCpy}", _options.LabelCpy);
                return _options.LabelCpy;
            }

            int rows = doc.Format.RowCount;
            int cols = doc.Format.ColumnCount;
            int pagesPerLabel = cols * rows;
            // Pages was already checked as an integer by ValidateParameters, so this parse does
            // not throw in the normal flow.
            int totalDup = int.Parse(_options.Pages) * pagesPerLabel;

            _logger.Debug("LabelCpy set to {LabelCpy}. Total pages per label: {LabelsPerPage}. Total pages requested: {Pages}", totalDup, pagesPerLabel, _options.Pages);
            return totalDup.ToString();
        }
        /// <summary>
        /// Parses 'name=value' pairs separated by ';'. Only the first '=' splits, so 'a=1;b=x=y'
        /// yields a=1 and b='x=y'.
        /// </summary>
        private NameValueCollection ParseInputVariables()
        {
            if (_options.LabelVariables != null)
            {
                string[] parsedVariables = _options.LabelVariables.Split(";");
                NameValueCollection variables = new NameValueCollection();
                foreach (string variable in parsedVariables)
                {
                    string[] keyValuePair = variable.Split("=", 2);
                    try
                    {
                        // An entry without '=' has no second element and is skipped by the catch.
                        // A repeated name is added again, and the collection then joins both
                        // values under that name.
                        variables.Add(keyValuePair[0], keyValuePair[1]);
                        _logger.Debug("Variable {VariableName} set to {VariableValue}", keyValuePair[0], keyValuePair[1]);
                    }
                    catch
                    {
                        continue;
                    }
                }
                return variables;
            }
            return new NameValueCollection();
        }
        /// <summary>
        /// Checks run in order and the first failure returns. The optional values (RecordSkip,
        /// Pages, FileLock, ReplaceDatafile) are checked only when they are non-empty.
        /// </summary>
        private bool ValidateParameters()
        {
            if (!File.Exists(_options.LabelPath))
            {
                ErrorMessage = "Label path does not exist or is not specified " + _options.LabelPath;
                _logger.Error(ErrorMessage);
                return false;
            }
            // Quantity and copies must both be integers, because PrintLabel converts them
            // directly.
            if (!int.TryParse(_options.SerialQty, out _) || !int.TryParse(_options.LabelCpy, out _))
            {
                ErrorMessage = $"Invalid label quantity '{_options.SerialQty}', '{_options.LabelCpy}'";
                _logger.Error(ErrorMessage);
                return false;
            }
            if (!string.IsNullOrEmpty(_options.RecordSkip))
            {
                // Negative skips are rejected, so the skip loop in PrintLabel always advances zero
                // or more times.
                if (!int.TryParse(_options.RecordSkip, out _) || _options.RecordSkip.ToInt() < 0)
                {
                    ErrorMessage = $"Invalid record skip value {_options.RecordSkip}, must be an integer greater than or equal to zero";
                    _logger.Error(ErrorMessage);
                    return false;
                }
            }
            if (!int.TryParse(_options.StartOn, out _))
            {
                ErrorMessage = $"Invalid \"StartOn\" value {_options.StartOn}, must be set to an integer";
                _logger.Error(ErrorMessage);
                return false;
            }
            if (!string.IsNullOrEmpty(_options.Pages) && !int.TryParse(_options.Pages, out _))
            {
                ErrorMessage = $"Invalid pages '{_options.Pages}', must be an integer value";
                _logger.Error(ErrorMessage);
                return false;
            }
            // Only the existence of the lock file is checked.
            if (!string.IsNullOrEmpty(_options.FileLock) && !File.Exists(_options.FileLock))
            {
                ErrorMessage = $"File '{_options.FileLock}' does not exist or cannot be accessed";
                _logger.Error(ErrorMessage);
                return false;
            }
            if (!string.IsNullOrEmpty(_options.ReplaceDatafile) && !File.Exists(_options.ReplaceDatafile))
            {
                ErrorMessage = $"Alternate datafile '{_options.ReplaceDatafile}' could not be found or cannot be accessed";
                _logger.Error(ErrorMessage);
                return false;
            }

            // Cleared here so a successful validation leaves no message from an earlier run.
            ErrorMessage = string.Empty;
            _logger.Debug("Parameters validated");
            _logger.Verbose("Parameters validated: Label = {LabelFile}, Quantity = {SerialQty}, Copies/Duplicates = {LabelCpy}, StartOn = {StartOn}, Pages = {Pages}, Lock File = {FileLock}, New DataFile = {DataFile}", 
                _options.LabelPath, _options.SerialQty, _options.LabelCpy, _options.StartOn, _options.Pages, _options.FileLock, _options.ReplaceDatafile);
            return true;
        }

        /// <summary>
        /// Documents are closed without saving, so changes made during printing, such as written
        /// variables, are discarded. The process is quit only under the IsDestroyNetApp rule.
        /// </summary>
        public void Dispose()
        {
            if (_netApp.Documents.Count > 0)
            {
                _netApp.Documents.CloseAll(bSave: false);
            }
            if (IsDestroyNetApp)
            {
                _logger.Debug($"Obtadex process closing PID: {_netApp.PID}");
                _netApp.Quit();
            }
        }
        #endregion
    }
}
