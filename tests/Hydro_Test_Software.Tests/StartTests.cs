/*
 * Checks that a freshly built live page labels its About menu's version item with the full
 * four-part version of the assembly that holds PressureTestPage.
 */
using System.Reflection;
using System.Windows.Forms;
using Hydro_Test_Software;
using Xunit;

namespace Hydro_Test_Software.Tests
{
    public class StartTests
    {
        [Fact]
        public void LivePageShowsTheAssemblyVersionInTheAboutMenu()
        {
            // Disposing the page here also stops its display timer, through the Disposed handler
            // that LivePage attaches.
            using (PressureTestPage page = Repo.LivePage())
            {
                ToolStripMenuItem about = (ToolStripMenuItem)page.menuStrip1.Items["aboutToolStripMenuItem"];
                string version = typeof(PressureTestPage).Assembly.GetName().Version.ToString();
                Assert.Equal("Pressure Test Data Management Revision: " + version, about.DropDownItems["versionToolStripMenuItem"].Text);
            }
        }
    }
}
