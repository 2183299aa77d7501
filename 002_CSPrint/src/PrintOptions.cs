/*
 * Turns command-line arguments of the form /FLAG=value into the settings for one print run. Each
 * argument is parsed on its own, in order, so a repeated flag overwrites the earlier value, and
 * unknown flags are ignored. Values are kept as raw strings without validation. SerialQty,
 * LabelCpy and StartOn default to "1", and the other strings stay null unless given.
 */
namespace CSPrint;

public class PrintOptions
{
    /// <summary>
    /// Defaults of "1" apply when the matching flag is absent; a flag given without a value
    /// replaces the default with an empty string.
    /// </summary>
    private string? _serialQty = "1";
    private string? _labelCpy = "1";
    private string? _startOn = "1";
    private string? _labelPath;
    private string? _pages;
    private string? _printerName;
    private string? _labelVariables;
    private bool _logging;
    private bool _keepNetApp;
    private bool _killNetApp;
    private string? _fileLock;
    private string? _recordSkip;
    private string? _replaceDatafile;
    private bool _useSeparateInstance;
    private string? _redirectPortOutput;

    public string? RedirectPortOutput
    {
        get { return _redirectPortOutput; }
        set { _redirectPortOutput = value; }
    }

    public bool UseSeparateInstance
    {
        get { return _useSeparateInstance; }
        set { _useSeparateInstance = value; }
    }

    public string? ReplaceDatafile
    {
        get { return _replaceDatafile; }
        set { _replaceDatafile = value; }
    }

    public string? RecordSkip
    {
        get { return _recordSkip; }
        set { _recordSkip = value; }
    }

    public string? StartOn
    {
        get { return _startOn; }
        set { _startOn = value; }
    }

    public string? FileLock
    {
        get { return _fileLock; }
        set { _fileLock = value; }
    }

    public string? LabelPath
    {
        get { return _labelPath; }
        set { _labelPath = value; }
    }

    public string? SerialQty
    {
        get { return _serialQty; }
        set { _serialQty = value; }
    }

    public string? LabelCpy
    {
        get { return _labelCpy; }
        set { _labelCpy = value; }
    }

    public string? Pages
    {
        get { return _pages; }
        set { _pages = value; }
    }

    public string? PrinterName
    {
        get { return _printerName; }
        set { _printerName = value; }
    }

    public string? LabelVariables
    {
        get { return _labelVariables; }
        set { _labelVariables = value; }
    }

    public bool Logging
    {
        get { return _logging; }
        set { _logging = value; }
    }
    public bool KillNetApp
    {
        get { return _killNetApp; }
        set { _killNetApp = value; }
    }
    public bool KeepNetApp
    {
        get { return _keepNetApp; }
        set { _keepNetApp = value; }
    }

    /// <summary>
    /// Each argument is parsed independently, so the order of flags matters only when the same flag
    /// appears twice.
    /// </summary>
    public PrintOptions(string[] args)
    {
        foreach (string argument in args)
        {
            ParseArgument(argument);
        }
    }

    private void ParseArgument(string argument)
    {
        // TrimStart removes every leading slash. Upper-casing the flag makes "/l" and "/L" the
        // same option.
        argument = argument.TrimStart('/');
        var splitArg = argument.Split('=');
        var inputFlag = splitArg[0].ToUpper();

        var inputValue = string.Empty;
        // A value is kept only when the argument has exactly one '='. "/X=Printer 1" gives flag X
        // and value "Printer 1", while "/L=a=b" and "/G" both leave the value empty.
        if (splitArg.Length > 1 && splitArg.Length <= 2)
        {
            inputValue = splitArg[1];
        }
        // For V, everything after the first '=' is kept, so label variables may contain '=':
        // "/V=Name=Bob" gives "Name=Bob".
        if (inputFlag == "V")
        {
            inputValue = argument[(argument.IndexOf("=") + 1)..];
        }

        switch (inputFlag)
        {
            case "L":
                LabelPath = inputValue;
                break;

            case "C":
                SerialQty = inputValue;
                break;

            case "D":
                LabelCpy = inputValue;
                break;

            case "P":
                Pages = inputValue;
                break;

            case "X":
                PrinterName = inputValue;
                break;

            case "V":
                LabelVariables = inputValue;
                break;

            case "G":
                Logging = true;
                break;

            case "W":
                KeepNetApp = true;
                break;

            case "Q":
                KillNetApp = true;
                break;

            // FL and F are two spellings of the lock-file option.
            case "FL":
            case "F":
                FileLock = inputValue;
                break;

            case "R":
                StartOn = inputValue;
                break;

            case "S":
                RecordSkip = inputValue;
                break;

            case "FILE":
                ReplaceDatafile = inputValue;
                break;

            // Asking for a separate instance also sets KillNetApp.
            case "Y":
                UseSeparateInstance = true;
                KillNetApp = true;
                break;

            case "O":
                RedirectPortOutput = inputValue;
                break;
        }
    }
}
