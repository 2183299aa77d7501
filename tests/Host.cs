/*
 * Test helper: each test runs against its own copy of the label application stand-in's data folder
 * (settings, labels, data links, spool), named to the stand-in by LPPX2_SETTINGS. Tests run one
 * at a time, since that setting and CSPrint's appSettings.json are shared by the process.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public sealed class Host : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "lppx2-" + Guid.NewGuid().ToString("N"));

        public Host()
        {
            var source = Path.Combine(AppContext.BaseDirectory, "Lppx2");
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(Folder, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Environment.SetEnvironmentVariable("LPPX2_SETTINGS", Path.Combine(Folder, "settings.ini"));
        }

        public string Path_(string name) => Path.Combine(Folder, name);

        /// <summary>What was printed to a port, or "" when nothing was.</summary>
        public string Spool(string port)
        {
            var path = Path.Combine(Folder, "spool", port.Replace(":", "_") + ".txt");
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("LPPX2_SETTINGS", null);
            Directory.Delete(Folder, true);
        }
    }
}
