/*
 * Runs one print pass: it checks that an optional lock file exists, hands the printing to the
 * print service, and deletes the lock file after a successful print. Unless the print service
 * reports IsDestroyNetApp, it stores the service's NetAppPID through the config modifier, which
 * rewrites the settings file only when that value changed. Failures go both to the Serilog logger
 * and to the console in red.
 */
using Microsoft.Extensions.Configuration;
using Serilog;
using Fenritor.Obtadex;

namespace CSPrint;

internal class CSPrintWorker
{

    private readonly IConfiguration _config;
    private readonly ILogger _logger;
    private readonly PrintOptions _printOptions;
    private readonly ConfigModifier _configModifier;
    private readonly PrintService _printService;

    public CSPrintWorker(IConfiguration config, ILogger logger, PrintOptions options, ConfigModifier configModifier, PrintService printService)
    {
        _config = config;
        _printOptions = options;
        _configModifier = configModifier;
        _printService = printService;
        _logger = logger;
    }

    public void RunApp()
    {
        _logger.Debug("Starting print operation");

        // A lock file is optional, but when one is named and missing, the run stops before
        // printing and the stored process ID is not updated.
        if (!string.IsNullOrEmpty(_printOptions.FileLock))
        {
            _logger.Debug("Lock File specified as {LockFile}", _printOptions.FileLock);
            if (!File.Exists(_printOptions.FileLock))
            {
                PrintErrorMessage("Lock file {LockFile} can't be found, exiting", _printOptions.FileLock);
                return;
            }
        }

        var printSuccessful = _printService.RunPrintAction();

        // After a failed print the lock file is left in place; the PID step below still runs.
        if (!printSuccessful)
        {
            PrintErrorMessage(_printService.ErrorMessage);
            PrintErrorMessage("Check logging for more details. Turn on logging with /G command");
        }

        if (printSuccessful)
        {
            _logger.Debug("Print Successful");
            if (!DeleteLockFile())
            {
                PrintErrorMessage("Error deleting file {FileLock}.", _printOptions.FileLock);
            }
        }

        // SetNetAppPid only changes the in-memory settings, so Modify must follow for anything to
        // reach the file.
        if (!_printService.IsDestroyNetApp)
        {
            _configModifier
                .SetNetAppPid(_printService.NetAppPID)
                .Modify();
        }

        return;
    }

    /// <summary>
    /// The message uses Serilog placeholder syntax; for the console, each {word} is replaced by
    /// templateProperty. For example, "Lock file {LockFile} can't be found, exiting" with
    /// "C:\job.lck" prints "Lock file C:\job.lck can't be found, exiting". An empty
    /// templateProperty prints the message unchanged. The colour is then set to white.
    /// </summary>
    private void PrintErrorMessage(string message, string templateProperty = "")
    {
        _logger.Error(message, templateProperty);
        Console.ForegroundColor = ConsoleColor.Red;
        Console.WriteLine(templateProperty == "" ? message : System.Text.RegularExpressions.Regex.Replace(message, @"\{\w+\}", templateProperty));
        Console.ForegroundColor = ConsoleColor.White;
    }

    /// <summary>
    /// When no lock file was configured there is nothing to delete, so this counts as success. Any
    /// exception from File.Delete is logged and turned into false.
    /// </summary>
    private bool DeleteLockFile()
    {
        if (string.IsNullOrEmpty(_printOptions.FileLock))
        {
            return true;
        }

        try
        {
            File.Delete(_printOptions.FileLock);
            _logger.Debug("Lock file deleted {FileLock}", _printOptions.FileLock);
            return true;
        }
        catch (Exception e)
        {
            _logger.Error("Error deleting file {FileLock}", _printOptions.FileLock);
            _logger.Error(e.Message);
            return false;
        }
    }
}
