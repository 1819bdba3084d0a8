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
            Application.Run(new PressureTestPage());
        }
    }
}
