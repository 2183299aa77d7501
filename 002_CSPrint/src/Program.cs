/*
 * Entry point. It makes sure appSettings.json exists next to the executable, creating it from
 * defaults if needed, then loads it and creates the log directory. It registers the services in a
 * dependency-injection container and runs the worker once. The logger reads the Serilog settings
 * only when logging was requested with /G; otherwise it is an empty logger. After the run,
 * disposing the provider disposes the singletons it created, such as DatafileHelper, whose Dispose
 * restores the data file; the log is then flushed.
 */
using CSPrint;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Serilog.Events;
using Fenritor.Obtadex;

namespace CSPrint;

public class Program
{
    private static void Main(string[] args)
    {
        var configPath = Path.Combine(AppContext.BaseDirectory, "appSettings.json");

        if (!File.Exists(configPath))
        {
            // If the default file can't be written, the program stops before building
            // configuration.
            if (!ConfigModifier.InitializeConfig(configPath))
            {
                Console.WriteLine("Exiting. No label will be printed");
                return;
            }
        }

        // The log folder created below comes from the File sink's path; a built-in path is used
        // when no such sink is configured.
        IConfiguration config = new ConfigurationBuilder()
            .AddJsonFile(configPath)
            .Build();

        //verify the path to the log specifed in the appSettings file
        ConfigModifier
            .VerifyLogFilePath(
                (new ConfigModifier(configPath, config)
                .appSettings.Serilog?.WriteTo?.Where(x => x.Name == "File").FirstOrDefault()?.Args?.Path)
                ?? @"C:\ProgramData\Dravenex\logs\CSPrint\CSPrintLog.txt");

        //Must be stored prior to setup because it only checked once
        var minLogLevel = config["Serilog:MinimumLevel"];

        var services = new ServiceCollection();
        services.AddSingleton(config);
        // The container hands this string to every string parameter, which is how ConfigModifier
        // receives the settings path.
        services.AddSingleton(configPath); // configModifier
        services.AddSingleton(args);
        services.AddSingleton<NetAppFactory>();
        // The Application is created only when something first resolves it. That happens through
        // NetAppFactory, which attaches to a running instance or starts a new one.
        services.AddSingleton(serviceProvider =>
        {
            var app = serviceProvider.GetRequiredService<NetAppFactory>();
            return app.Get();
        });
        services.AddSingleton<DatafileHelper>();
        services.AddSingleton<PrintOptions>();

        // The global Log.Logger is replaced on first resolution; without /G the logger has no
        // sinks, so log calls produce nothing.
        services.AddSingleton(serviceProvider =>
        {
            var options = serviceProvider.GetRequiredService<PrintOptions>();
            // init logging if option has been set
            if (options.Logging)
            {
                var configProvider = serviceProvider.GetRequiredService<IConfiguration>();
                Log.Logger = new LoggerConfiguration()
                    .ReadFrom.Configuration(configProvider)
                    .CreateLogger();
                Log.Logger.Verbose("Logger initialized");
                return Log.Logger;
            }
            Log.Logger = new LoggerConfiguration().CreateLogger();
            return Log.Logger;
        });

        services.AddSingleton<PrintService>();
        services.AddSingleton<ConfigModifier>();
        services.AddSingleton<CSPrintWorker>();

        var serviceProvider = services.BuildServiceProvider();

        if (!string.IsNullOrEmpty(minLogLevel))
        {
            Console.WriteLine($"Log level set to {minLogLevel}.  To change level, update the appSettings.json file. Valid levels are: Fatal, Error, Warning, Information, Debug, Verbose");
        }

        var worker = serviceProvider.GetRequiredService<CSPrintWorker>();

        worker.RunApp();

        // This must come before Log.CloseAndFlush so that work done while disposing can still log.
        serviceProvider.Dispose();

        Log.CloseAndFlush();

    }
}
