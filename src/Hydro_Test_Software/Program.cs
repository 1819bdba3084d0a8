using System;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    static class Program
    {
        /// <summary>
        /// The live test page is the program; with one ".arc" argument it opens that archive.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            PressureTestPage page = new PressureTestPage();
            // With an archive argument the page has already shown the archive and closed itself.
            if (!page.IsDisposed)
                Application.Run(page);
        }
    }
}
