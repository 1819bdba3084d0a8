using Data_Management_Software;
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

            // The Notes rows are made as loadtestReportDataSetObject makes them for the report's notes section.
            testReportDataSetObject.Notes.Rows.Clear();
            foreach (noteEntryForm noteForm in pressureTestPageObject.pressureTestGraphPanel.noteEntryFormsList)
            {
                testReportDataSet.NotesRow newNotesRow = testReportDataSetObject.Notes.NewNotesRow();
                newNotesRow.noteNumber = noteForm.noteNumber.ToString();

                DateTime X_AsDateTimeValue;
                if (double.IsNaN(noteForm.note.X))
                {
                    X_AsDateTimeValue = DateTime.FromOADate(noteForm.note.AnchorDataPoint.XValue);
                }
                else
                { X_AsDateTimeValue = DateTime.FromOADate(noteForm.note.X); }

                if (X_AsDateTimeValue >= pressureTestPageObject.StartOfLogTimeStamp && X_AsDateTimeValue <= pressureTestPageObject.EndOfLogDateTimeStamp && noteForm.includeTimeStampCheckBox.Checked == true)
                {
                    newNotesRow.text = X_AsDateTimeValue.ToLongTimeString() + " " + X_AsDateTimeValue.ToShortDateString() + " " + noteForm.text;
                }
                else
                {
                    newNotesRow.text = noteForm.text;
                }
                testReportDataSetObject.Notes.AddNotesRow(newNotesRow);
            }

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
