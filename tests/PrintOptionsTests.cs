/*
 * Tests how PrintOptions parses slash flags, with value flags written as name=value and bare
 * switches read as booleans. It also tests how ConfigModifier writes the first-run settings file,
 * reads it back and creates the log folder.
 */
using System.IO;
using CSPrint;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace Tests
{
    public class PrintOptionsTests
    {
        [Fact]
        public void ReadsEveryFlag()
        {
            // Values stay raw strings, so "/C=2" gives SerialQty "2".
            var options = new PrintOptions(new[] { "/L=/labels/a.lab", "/C=2", "/D=3", "/P=4", "/X=Zebra,LPT1:", "/g", "/W", "/Q", "/FL=/tmp/x.lock",
                "/R=7", "/S=1", "/FILE=/data/b.csv", "/O=10.0.0.1:9100" });
            Assert.Equal(("/labels/a.lab", "2", "3", "4", "Zebra,LPT1:"), (options.LabelPath, options.SerialQty, options.LabelCpy, options.Pages, options.PrinterName));
            Assert.Equal(("/tmp/x.lock", "7", "1", "/data/b.csv", "10.0.0.1:9100"), (options.FileLock, options.StartOn, options.RecordSkip, options.ReplaceDatafile, options.RedirectPortOutput));
            Assert.True(options.Logging && options.KeepNetApp && options.KillNetApp && !options.UseSeparateInstance);
            // /F is a second spelling that also fills FileLock.
            Assert.Equal("/tmp/y.lock", new PrintOptions(new[] { "/F=/tmp/y.lock" }).FileLock);
        }

        [Fact]
        public void KeepsEqualSignsInsideVariablesOnly()
        {
            // /V keeps the text past its first equals sign, while for /L an extra sign empties the
            // value.
            Assert.Equal("A=1;URL=x=y", new PrintOptions(new[] { "/V=A=1;URL=x=y" }).LabelVariables);
            Assert.Equal("", new PrintOptions(new[] { "/L=a=b" }).LabelPath);
        }

        [Fact]
        public void SeparateInstanceAlsoQuits()
        {
            var options = new PrintOptions(new[] { "/Y" });
            // /Y alone also sets KillNetApp.
            Assert.True(options.UseSeparateInstance && options.KillNetApp);
        }

        [Fact]
        public void FirstRunSettingsAreWrittenAndReadBack()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var path = Path.Combine(folder, "appSettings.json");
            Directory.CreateDirectory(folder);
            // Returns true for a fresh path in an existing folder; the defaults written give
            // LastUsedObtadex 0 and a second Serilog sink named File.
            Assert.True(ConfigModifier.InitializeConfig(path));
            var settings = new ConfigModifier(path, new ConfigurationBuilder().AddJsonFile(path).Build()).appSettings;
            Assert.Equal(0, settings.LastUsedObtadex);
            Assert.Equal("File", settings.Serilog.WriteTo[1].Name);
            // The log file's folder chain is created when absent.
            ConfigModifier.VerifyLogFilePath(Path.Combine(folder, "logs", "CSPrint", "log.txt"));
            Assert.True(Directory.Exists(Path.Combine(folder, "logs", "CSPrint")));
            // A path whose folder does not exist makes it return false.
            Assert.False(ConfigModifier.InitializeConfig(Path.Combine(folder, "none", "appSettings.json")));
            Directory.Delete(folder, true);
        }
    }
}
