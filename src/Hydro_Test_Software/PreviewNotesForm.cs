using System;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    public partial class PreviewNotesForm : Form
    {
        PressureTestPage pressureTestPageObject;

        /// <summary>
        /// Shows the notes page from the page's testReportDataSetObject, which the caller has filled with the
        /// loggers, job and header information; the notes are added here.
        /// </summary>
        public PreviewNotesForm(PressureTestPage inputPressureTestPageObject)
        {
            InitializeComponent();
            pressureTestPageObject = inputPressureTestPageObject;
        }

        private void PreviewNotesForm_Load(object sender, EventArgs e)
        {
            pressureTestPageObject.loadNotesIntoTestReportDataset();
            pressureTestPageObject.loadNotesReport(reportViewer1, false);
            reportViewer1.RefreshReport();
        }
    }
}
