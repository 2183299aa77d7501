/*
 * Opens a sample label from the test host, sets a free variable, prints two copies and checks that
 * the quantity and the variable value both reach the LPT1: spool.
 */
using Fenritor.Obtadex;
using Xunit;

namespace Tests
{
    public class LibraryApplicationTests
    {
        [Fact]
        public void OpensALabelSetsAVariableAndPrints()
        {
            using var host = new Host();
            var app = new Application();
            var doc = app.Documents.Open(host.Path_("sample.lab"));
            doc.Variables.FreeVariables["PRODUCT"].Value = "Bolt";
            doc.PrintLabel(2);
            Assert.Contains("quantity=2", host.Spool("LPT1:"));
            Assert.Contains("PRODUCT=Bolt", host.Spool("LPT1:"));
            app.Quit();
        }
    }
}
