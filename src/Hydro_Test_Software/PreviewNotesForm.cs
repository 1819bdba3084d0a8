using Microsoft.Reporting.WinForms;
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
            testReportDataSet testReportDataSetObject = pressureTestPageObject.testReportDataSetObject;

            pressureTestPageObject.loadNotesIntoTestReportDataset();

            // The same report and data sources as the notes section of the exported report.
            reportViewer1.LocalReport.DataSources.Clear();
            reportViewer1.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.NoteReport.rdlc";
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Points", testReportDataSetObject.PrimaryPoints));
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("JobInfo", testReportDataSetObject.JobInfo));
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Notes", testReportDataSetObject.Notes));
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("HeaderInfo", testReportDataSetObject.HeaderInfo));

            ReportParameter[] param = new ReportParameter[2];
            param[0] = new ReportParameter("SourceName", " ", false);
            param[1] = new ReportParameter("HidePageNumbers", "false", false);
            reportViewer1.LocalReport.SetParameters(param);

            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.PageWidth;
            reportViewer1.RefreshReport();
        }
    }
}
