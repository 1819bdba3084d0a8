// Stand-in for Adobe's PDF viewer ActiveX control (AxAcroPDFLib.AxAcroPDF), a host program: shows the loaded file's name and page count.
using System;
using System.Windows.Forms;
using iTextSharp.text.pdf;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : UserControl
    {
        private readonly Label infoLabel = new Label();

        public AxAcroPDF()
        {
            infoLabel.Dock = DockStyle.Fill;
            infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(infoLabel);
        }

        /// <summary>
        /// Reads the PDF and shows its name and number of pages; false when it cannot be read.
        /// </summary>
        public bool LoadFile(string fileName)
        {
            try
            {
                PdfReader reader = new PdfReader(fileName);
                int pages = reader.NumberOfPages;
                reader.Close();
                infoLabel.Text = fileName + Environment.NewLine + pages + (pages == 1 ? " page" : " pages");
                return true;
            }
            catch (Exception e)
            {
                infoLabel.Text = fileName + Environment.NewLine + e.Message;
                return false;
            }
        }
    }
}
