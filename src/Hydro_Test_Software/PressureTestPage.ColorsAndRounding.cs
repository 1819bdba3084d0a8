/*
 * Declares a palette of six chart colours and a rounding-direction enum on PressureTestPage.
 */
using System.Windows.Forms;
using System.Management;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Reporting.WinForms;
using Hydro_Test_Software.Properties;
using Microsoft.Win32;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Drawing.Printing;
using System.Net.Mail;


namespace Hydro_Test_Software
{
    public partial class PressureTestPage : System.Windows.Forms.Form
    {
        /// <summary>
        /// This array is static, so every PressureTestPage shares it, and a change to one entry is
        /// seen by all of them.
        /// </summary>
        public static Color[] colors = {Color.Blue, Color.Green, Color.Purple, Color.Magenta, Color.BlueViolet, Color.LawnGreen };
        public enum RoundingDirection { Up, Down, Nearest };
    }
}
