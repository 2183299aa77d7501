/*
 * Points the active Obtadex document at a different data file. It edits the .udl data-link file
 * behind the document's database connection and then reselects that connection. ReplaceDatafile
 * finds the data-link folder in the application's user settings file, takes the connection name
 * from the document's connection string, rewrites the first "Data Source" line and reopens the
 * database. The original lines are kept in memory so that RevertDatafile, also called from
 * Dispose, can write them back; it does nothing unless a replacement was written.
 */
using Fenritor.Obtadex;

namespace CSPrint;

public class DatafileHelper : IDisposable
{
    private readonly Application _netApp;
    private string[] _originalOleFileLines;
    private string[] _replacedOleFileLines;
    private string _oleFilePath;
    private string _oleConnectionName;
    private string _datalinkFolderPath;
    private bool _isReplacedDatafile;

    public DatafileHelper(Application netApp)
    {
        _netApp = netApp;
    }

    /// <summary>
    /// Returns false without touching any file when the .udl file can't be found.
    /// </summary>
    public bool ReplaceDatafile(string newDataFile)
    {
        if (!InitInternalValues())
        {
            return false;
        }

        _originalOleFileLines = File.ReadAllLines(_oleFilePath);
        _replacedOleFileLines = [.. _originalOleFileLines];

        // Only the first line containing "Data Source" is rewritten; if no line matches, the file
        // is written back unchanged.
        for (int i = 0; i < _replacedOleFileLines.Length; i++)
        {
            if (_replacedOleFileLines[i].Contains("Data Source"))
            {
                _replacedOleFileLines[i] = CreateNewConnectionString(_replacedOleFileLines[i], newDataFile);
                break;
            }
        }

        File.WriteAllLines(_oleFilePath, _replacedOleFileLines, System.Text.Encoding.Unicode);
        _netApp.ActiveDocument.Database.Close();
        // The flag is set after the file is written, so a later revert restores the original even
        // when SelectDatabase returns false.
        _isReplacedDatafile = true;
        return _netApp.ActiveDocument.SelectDatabase(_oleConnectionName);
    }

    public void RevertDatafile()
    {
        if (_isReplacedDatafile)
        {
            File.WriteAllLines(_oleFilePath, _originalOleFileLines, System.Text.Encoding.Unicode);
        }
    }

    private bool InitInternalValues()
    {
        SetDataLinkFolderPath();
        SetOleConnectionName();
        return SetOleFile();
    }

    private bool SetOleFile()
    {
        // For example, folder "D:\Links" and name "Orders" give "D:\Links\Orders.udl". An empty
        // folder yields "Orders.udl", which is resolved against the current directory.
        _oleFilePath = Path.Combine(_datalinkFolderPath, _oleConnectionName + ".udl");
        return File.Exists(_oleFilePath);
    }

    private void SetDataLinkFolderPath()
    {
        // Uses the text after the first '=' on the first line containing "OLEDBCnx", so
        // "OLEDBCnx=D:\Links" gives "D:\Links". No such line gives an empty string.
        var netAppUserOptions = File.ReadAllLines(_netApp.Options.DefaultUserSettingsPath);
        _datalinkFolderPath = netAppUserOptions
            .Where(x => x.Contains("OLEDBCnx"))
            .Select(x => x.Split('=')[1])
            .FirstOrDefault() ?? string.Empty;
    }

    private void SetOleConnectionName()
    {
        // The loop does not stop at a match, so the last segment containing "Name" wins. For
        // example, "Provider=X;Name=Orders" gives "Orders". With no match, the name stays unset.
        var connectionStringSplit = _netApp.ActiveDocument.Database.ConnectionString.Split(';');

        for (int i = 0; i < connectionStringSplit.Length; i++)
        {
            if (connectionStringSplit[i].Contains("Name"))
            {
                var connectionNameSplit = connectionStringSplit[i].Split('=');
                _oleConnectionName = connectionNameSplit[1];
            }
        }
    }

    /// <summary>
    /// Only the first Data Source segment gets the new value. For example, "Provider=P;Data
    /// Source=C:\a.db;Mode=R" with "C:\b.db" becomes "Provider=P;Data Source=C:\b.db;Mode=R".
    /// </summary>
    private string CreateNewConnectionString(string oldConnectionString, string newDatafile)
    {
        var connectionStringSplit = oldConnectionString.Split(';');

        for (int i = 0; i < connectionStringSplit.Length; i++)
        {
            if (connectionStringSplit[i].Contains("Data Source"))
            {
                var dataSourceSplit = connectionStringSplit[i].Split('=');
                dataSourceSplit[1] = newDatafile;
                connectionStringSplit[i] = string.Join('=', dataSourceSplit);
                break;
            }
        }

        return string.Join(';', connectionStringSplit);
    }

    public void Dispose()
    {
        RevertDatafile();
    }
}
