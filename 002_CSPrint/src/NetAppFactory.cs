/*
 * Supplies the Obtadex Application used for printing. When the separate-instance option is set it
 * starts a fresh instance. Otherwise it tries to attach to the process ID stored as
 * LastUsedObtadex and starts a new instance if that fails. A non-integer LastUsedObtadex counts as
 * broken configuration and throws before any instance is created.
 */
using Microsoft.Extensions.Configuration;
using Serilog;
using Fenritor.Obtadex;

namespace CSPrint;

public class NetAppFactory
{
    private readonly IConfiguration _config;
    private readonly ILogger _logger;
    private readonly PrintOptions _printOptions;

    public NetAppFactory(IConfiguration config, ILogger logger, PrintOptions printOptions)
    {
        _config = config;
        _logger = logger;
        _printOptions = printOptions;
    }
    public Application Get()
    {
        Application app;
        // This is checked even when a separate instance is requested; the default value 0 passes.
        var isObtadexNumber = int.TryParse(_config["LastUsedObtadex"], out var lastUsedObtadex);

        if (!isObtadexNumber)
        {
            _logger.Fatal("Invalid configuration, LastUsedObtadex not set to integer in configuration file");
            throw new InvalidOperationException("Check configuration. LastUsedObtadex not set to integer");
        }

        if (_printOptions.UseSeparateInstance)
        {
            app = new Application();
            _logger.Information("Using separate instance of CS, {NetAppProcessID}", app.PID);
        }
        else
        {
            try
            {
                _logger.Information("Searching for previous running QUANEREL instance at {NetAppPID}", lastUsedObtadex);
                app = Application.SelectApplication(lastUsedObtadex);
                _logger.Information("Running instance of Obtadex found, process ID: {NetAppPID}", lastUsedObtadex);
            }
            catch (Exception)
            {
                _logger.Warning("Unable to connect to previous Obtadex instance. Starting new Obtadex...");
                app = new Application();
                _logger.Information("New Obtadex instance started at process ID: {NetAppPID}", app.PID);
            }
        }

        return app;
    }
}
