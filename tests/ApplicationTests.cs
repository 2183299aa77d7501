/*
 * Checks the Application object end to end: its reported identity and process, window properties
 * set and read back, the key-based lock, and the error code and message a failed call leaves. It
 * also checks the ApplicationCrashed event, which is raised with the very exception that the
 * failing call throws. Each test creates a Host first, so the application reads a fresh copy of
 * the data folder, and ends with Quit.
 */
using System;
using System.Diagnostics;
using System.IO;
using Fenritor.Obtadex;
using Fenritor.Obtadex.Helpers;
using Xunit;

namespace Tests
{
    public class ApplicationTests
    {
        [Fact]
        public void ApplicationAnswersItsPropertiesWindowAndLock()
        {
            using var host = new Host();
            var app = new Application();
            Assert.Equal("Lppx2", app.Name);
            Assert.True(File.Exists(app.FullName) && Directory.Exists(app.Path) && app.Version.Length > 0);
            Assert.Equal(Process.GetCurrentProcess().Id, app.PID);
            Assert.True(app.IsEval);
            app.Visible = true;
            app.Caption = "Labels";
            app.UseUserInterface = true;
            app.Move(10, 20);
            app.Resize(800, 600);
            Assert.Equal((true, "Labels", true, 10, 20, 800, 600), (app.Visible, app.Caption, app.UseUserInterface, app.Left, app.Top, app.Width, app.Height));
            app.ShowHelp("help.chm", 3);
            app.PreloadUI();
            // Lock and Unlock take a key. An Unlock with a different key returns false, leaves
            // lppxErrorSecurity as the last error and keeps Locked set; only the key used to lock
            // clears it.
            Assert.True(app.Lock("key"));
            Assert.True(app.Locked);
            Assert.False(app.Unlock("other"));
            Assert.Equal((int)enumErrorCode.lppxErrorSecurity, app.GetLastError());
            Assert.Contains("Wrong key", app.ErrorMessage(enumErrorCode.lppxErrorSecurity));
            Assert.True(app.Unlock("key"));
            Assert.False(app.Locked);
            app.Documents.Open(host.Path_("sample.lab"));
            // DocumentStatus gives 1 for a label that is open in Documents and 0 for a name that
            // is not open.
            Assert.Equal((1, 0), (app.DocumentStatus("sample.lab"), app.DocumentStatus("other.lab")));
            app.Quit();
            // After Quit the wrapped instance is released, so RawInstance reads null.
            Assert.Null(app.RawInstance);
        }

        [Fact]
        public void AFailedCallRaisesApplicationCrashedAndLeavesItsError()
        {
            using var host = new Host();
            var app = new Application();
            Exception crashed = null;
            EventHandler<ApplicationCrashedEventArgs> onCrash = (s, e) => crashed = e.Exception;
            ApplicationStatus.ApplicationCrashed += onCrash;
            // Opening a missing label both throws and raises ApplicationCrashed with that same
            // exception object, which Assert.Same checks. The handler is removed right after,
            // because the event is static and would otherwise stay subscribed for later tests.
            var error = Assert.Throws<ArgumentException>(() => app.Documents.Open(host.Path_("missing.lab")));
            ApplicationStatus.ApplicationCrashed -= onCrash;
            Assert.Same(error, crashed);
            Assert.Equal((int)enumErrorCode.lppxErrorFileNotFoundLab, app.GetLastError());
            Assert.Contains("missing.lab", app.ErrorMessage(enumErrorCode.lppxErrorFileNotFoundLab));
            // A code that has no specific message text comes back as its enum name.
            Assert.Equal("lppxErrorPrinterNotFound", app.ErrorMessage(enumErrorCode.lppxErrorPrinterNotFound));
            app.Documents.Add("New");
            // A later successful call resets the last error to 0.
            Assert.Equal(0, app.GetLastError());
            app.Quit();
        }
    }
}
