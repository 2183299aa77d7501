/*
 * Keeps appSettings.json as a typed AppSettings object and writes it back to disk. It can create
 * the file from a built-in default JSON, load it from disk, create the log folder, and persist the
 * LastUsedObtadex process ID. Callers set the PID with SetNetAppPid and then call Modify, which
 * compares it with the value in the IConfiguration loaded at startup. The file is rewritten only
 * when the two differ or when a write is forced. The nested classes mirror the JSON shape,
 * including the Serilog section with its sinks, enrichers and sink arguments.
 */
using System.Text.Json;
using Microsoft.Extensions.Configuration;
using ILogger = Serilog.ILogger;

namespace CSPrint;

internal class ConfigModifier
{
    /// <summary>
    /// Default settings: LastUsedObtadex 0, Serilog minimum level Warning, a console sink and a
    /// file sink that share one output template, plus machine-name and thread-id enrichers.
    /// </summary>
    private const string ConfigInit =
        "{\"LastUsedObtadex\":0,\"Serilog\":{\"Using\":[\"Serilog.Sinks.Console\",\"Serilog.Sinks.File\"],\"MinimumLevel\":\"Warning\",\"WriteTo\":[{\"Name\":\"Console\",\"Args\":{\"outputTemplate\":\"[{Timestamp:yyyy-MM-dd HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}{NewLine}Machine: {MachineName}, Thread: {ThreadId}\"}},{\"Name\":\"File\",\"Args\":{\"path\":\"C:/ProgramData/Dravenex/Logs/CSPrint/CSPrintLog.txt\",\"outputTemplate\":\"[{Timestamp:yyyy-MM-dd HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}{NewLine}Machine: {MachineName}, Thread: {ThreadId}\"}}],\"Enrich\":[\"WithMachineName\",\"WithThreadId\"]}}";
    private static readonly string _defaultLogFilePath = @"C:\ProgramData\Dravenex\Logs\CSPrint\CSPrintLog.txt";
    public readonly AppSettings appSettings;
    private readonly string _configFilePath;
    private readonly IConfiguration _config;
    private readonly ILogger _logger;

    /// <summary>
    /// Takes its settings from the built-in default and does not read the file; no configuration or
    /// logger is set.
    /// </summary>
    public ConfigModifier(string configFilePath)
    {
        _configFilePath = configFilePath;
        appSettings = JsonSerializer.Deserialize<AppSettings>(ConfigInit)!;
    }

    /// <summary>
    /// Reads the file and matches property names without regard to case, so "lastUsedObtadex" fills
    /// LastUsedObtadex. A JSON null yields an empty AppSettings, and a missing file makes
    /// File.ReadAllText throw.
    /// </summary>
    public ConfigModifier(string configFilePath, IConfiguration config)
    {
        _config = config;
        _configFilePath = configFilePath;

        var json = File.ReadAllText(configFilePath);
        var serializeOptions = new JsonSerializerOptions()
        {
            PropertyNameCaseInsensitive = true
        };
        appSettings = JsonSerializer.Deserialize<AppSettings>(json, serializeOptions)
            ?? new AppSettings();
    }


    /// <summary>
    /// This is the same load as above, but it also keeps a logger, which Modify uses for its debug
    /// messages.
    /// </summary>
    public ConfigModifier(string jsonPath, IConfiguration config, ILogger logger)
    {
        _config = config;
        _configFilePath = jsonPath;
        _logger = logger;

        var json = File.ReadAllText(jsonPath);
        var serializeOptions = new JsonSerializerOptions()
        {
            PropertyNameCaseInsensitive = true
        };
        appSettings = JsonSerializer.Deserialize<AppSettings>(json, serializeOptions)
            ?? new AppSettings();
    }

    /// <summary>
    /// Drops the last path segment (the file name), joins the rest with the platform separator and
    /// creates that directory; nothing happens if it already exists. For example,
    /// "C:/Logs/App/log.txt" becomes "C:\Logs\App" on Windows. A bare file name leaves an empty
    /// directory, so nothing is created.
    /// </summary>
    public static void VerifyLogFilePath(string path)
    {
        var pathSplit = path.Split('\\', '/').ToList();
        pathSplit.RemoveAt(pathSplit.Count - 1);
        var directory = string.Join(Path.DirectorySeparatorChar.ToString(), pathSplit);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }
    }

    public void Modify(bool forceWrite = false)
    {
        // A missing or non-numeric configuration value, or a null configuration, parses as 0. For
        // example, with 4120 in the configuration and 4120 in appSettings, nothing is written
        // unless forceWrite is true.
        int.TryParse(_config?["LastUsedObtadex"], out var configObtadexPid);
        if (configObtadexPid != appSettings.LastUsedObtadex || forceWrite)
        {
            _logger.Debug("Updating configuration file");
            var serializeOptions = new JsonSerializerOptions() { WriteIndented = true };
            // The whole file is replaced by the serialized AppSettings, so keys the classes don't
            // model are dropped. Names are written in the classes' casing, and unset optional
            // values are written as null.
            var jsonModifiedString = JsonSerializer.Serialize(appSettings, serializeOptions);
            File.WriteAllText(_configFilePath, jsonModifiedString);
            _logger.Debug("Configuration updated");
        }
    }

    /// <summary>
    /// Round-trips the default JSON through AppSettings to produce an indented file. A write
    /// failure is reported on the console, because this runs before any logger exists, and returns
    /// false.
    /// </summary>
    public static bool InitializeConfig(string configFilePath)
    {
        var options = new JsonSerializerOptions() { WriteIndented = true };
        var serializedAppSettings =
        JsonSerializer.Serialize(JsonSerializer.Deserialize<AppSettings>(ConfigInit, new JsonSerializerOptions() { PropertyNameCaseInsensitive = true }), options);
        try
        {
            File.WriteAllText(configFilePath, serializedAppSettings);
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Could not write to file {configFilePath}. Make sure the file is accessible and that the user has permission to that file");
            Console.WriteLine(ex.Message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the same instance so the call can chain straight into Modify.
    /// </summary>
    public ConfigModifier SetNetAppPid(int pid)
    {
        appSettings.LastUsedObtadex = pid;
        return this;
    }

    public class AppSettings
    {
        public int LastUsedObtadex { get; set; }
        public Serilog? Serilog { get; set; }
    }

    /// <summary>
    /// Mirrors the Serilog section; Destructure is optional and Properties stays null when absent.
    /// </summary>
    public class Serilog
    {
        public string[] Using { get; set; }
        public string MinimumLevel { get; set; }
        public NameArgPair[] WriteTo { get; set; }
        public string[] Enrich { get; set; }
        public NameArgPair[]? Destructure { get; set; }
        public Properties Properties { get; set; }
    }

    public class Properties
    {
        public string Application { get; set; }
    }

    /// <summary>
    /// Holds the argument keys used across the sinks and destructuring entries; keys a given entry
    /// lacks stay null.
    /// </summary>
    public class Args
    {
        public string? OutputTemplate { get; set; }
        public string? Path { get; set; }
        public string? Policy { get; set; }

        public int? MaximumDestructuringDepth { get; set; }
        public int? MaximumStringLength { get; set; }
        public int? MaximumCollectionCount { get; set; }
    }

    public class NameArgPair
    {
        public string Name { get; set; }
        public Args Args { get; set; }
    }
}
