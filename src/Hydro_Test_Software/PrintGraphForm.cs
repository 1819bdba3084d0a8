/*
 * Builds and shows a printable graph report from the live pressure test page. On form load it
 * appends logger and trace-key rows to the shared report dataset, picks the A3 or A4 report
 * definition, binds three dataset tables and passes 38 string parameters read from the page's
 * labels, menus and option forms. Subreports get their Loggers and GraphKeys tables through the
 * SubreportProcessing handler, which reads the same dataset field. A separate handler on the
 * viewer's own Load event hides the Excel and Word export choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Hydro_Test_Software
{
    public partial class PrintGraphForm : Form
    {
        /// <summary>
        /// Passed in by the caller. The load step appends rows to this same instance, so those rows
        /// stay in the caller's dataset after the form closes.
        /// </summary>
        testReportDataSet testReportDataSetObject;
        /// <summary>
        /// Source of every header value, gauge list and option state placed on the report.
        /// </summary>
        PressureTestPage pressureTestPageObject;

        /// <summary>
        /// Only stores the two references. Nothing is read from them until the Load event, so the
        /// page's labels are sampled at load time rather than at construction.
        /// </summary>
        public PrintGraphForm(testReportDataSet inputTestReportDataSetObject, PressureTestPage inputPressureTestPageObject)
        {
            InitializeComponent();

            testReportDataSetObject = inputTestReportDataSetObject;
            pressureTestPageObject = inputPressureTestPageObject;

        }//public PrintGraphForm()

        private void PrintGraphForm_Load(object sender, EventArgs e)
        {
            // All report setup runs here, after InitializeComponent has created the viewer.
            PrintGraphForm_Load_From_PressureTestPage();
        }

        /// <summary>
        /// Fills the report from the live test page. WelberenGaugeList must hold at least one gauge,
        /// since First() is read for the header line.
        /// </summary>
        private void PrintGraphForm_Load_From_PressureTestPage()
        {
            // Determine the number of sensors and the info for each
            var makeModelSerialNumberTotalHardwareString = pressureTestPageObject.WelberenGaugeList.First().Make +
                " " +
                pressureTestPageObject.WelberenGaugeList.First().Model +
                " " +
                pressureTestPageObject.WelberenGaugeList.First().SerialNumber;

            // Adds one GraphKeys row per measurement panel, walking gauge by gauge. The
            // key-parameter loop further down walks the same order, so key slot N describes the
            // same trace as the Nth row added here.
            foreach (WelberenGaugeClass welberenGauge in pressureTestPageObject.WelberenGaugeList)
            {
                foreach (measurementPanel measurement in welberenGauge.statusPanel.listOfMeasurementPanels)
                {
                    var myGraphKeysRow = testReportDataSetObject.GraphKeys.NewGraphKeysRow();
                    myGraphKeysRow.TraceName = measurement.measurementDescriptionTextBox.Text.Trim();
                    myGraphKeysRow.SerialNumber = welberenGauge.SerialNumber;
                    testReportDataSetObject.GraphKeys.AddGraphKeysRow(myGraphKeysRow);
                }
            }

            // Adds one Loggers row per gauge, in list order. These rows feed both the subreport
            // and the logger lines built further down.
            foreach (WelberenGaugeClass welberenGauge in pressureTestPageObject.WelberenGaugeList)
            {
                var myLoggersRow = testReportDataSetObject.Loggers.NewLoggersRow();
                myLoggersRow.Make = welberenGauge.Make;
                myLoggersRow.Model = welberenGauge.Model;
                myLoggersRow.SerialNumber = welberenGauge.SerialNumber;
                testReportDataSetObject.Loggers.AddLoggersRow(myLoggersRow);
            }

            // Select proper RDLC based on print format selection
            if (pressureTestPageObject.graphOptionsFormObject.A3RadioButton.Checked == true)
            {
                // The definition is set before SetParameters is called, because the parameters are
                // checked against whichever definition is loaded at that point.
                reportViewer1.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.GraphA3.rdlc";
            }
            else
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.GraphA4.rdlc";
            }

            // Lets the report load images referenced from outside the report definition.
            reportViewer1.LocalReport.EnableExternalImages = true;

            // Connect data tables to RDLC dataset tables.
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Charts", testReportDataSetObject.Charts));
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("JobInfo", testReportDataSetObject.JobInfo));
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("HeaderInfo", testReportDataSetObject.HeaderInfo));
            // The main report receives only the three tables above. The handler supplies the
            // Loggers and GraphKeys tables by name each time a subreport is processed.
            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LoggersSubreportProcessor);

            // Fixed at 38 slots, indices 0 to 37. Every slot is assigned below before
            // SetParameters, including index 37, which is filled out of order.
            ReportParameter[] parameters = new ReportParameter[38];

            // Setup parameters for RDLC report and load values from app instance (pressureTestPageObject)
            parameters[0] = new ReportParameter("clientJobLabel", pressureTestPageObject.jobInfoFormObject.jobTitleComboBox.Text.Trim());
            parameters[1] = new ReportParameter("dateOfTestLabel", pressureTestPageObject.dateOfTestLabel.Text.Trim());
            // The header line is built from the first gauge only, even when several loggers are
            // connected.
            parameters[2] = new ReportParameter("makeModelSerialNumberLabel", makeModelSerialNumberTotalHardwareString);
            parameters[3] = new ReportParameter("sourceFileLabel", " ");
            parameters[4] = new ReportParameter("startOfLogLabel", pressureTestPageObject.startOfLogLabel.Text.Trim());
            parameters[5] = new ReportParameter("endOfLogLabel", pressureTestPageObject.recordingIntevalAndEndOfLogLabel.Text.Trim());
            parameters[6] = new ReportParameter("totalElapsedTimeLabel", pressureTestPageObject.totalElapsedTimeLabel.Text.Trim());
            parameters[7] = new ReportParameter("maxTestPressureLabel", pressureTestPageObject.maxTestPressureLabel.Text.Trim());
            parameters[8] = new ReportParameter("minTestPressureLabel", pressureTestPageObject.minTestPressureLabel.Text.Trim());
            parameters[9] = new ReportParameter("highAlarmLabel", pressureTestPageObject.highAlarmLabel.Text.Trim());
            parameters[10] = new ReportParameter("lowAlarmLabel", pressureTestPageObject.lowAlarmLabel.Text.Trim());
            parameters[11] = new ReportParameter("startTimeOfTestLabel", pressureTestPageObject.startTimeOfTestLabel.Text.Trim());
            parameters[12] = new ReportParameter("endTimeOfTestLabel", pressureTestPageObject.endTimeOfTestLabel.Text.Trim());
            parameters[13] = new ReportParameter("testElapsedTimeLabel", pressureTestPageObject.testElapsedTimeLabel.Text.Trim());
            parameters[14] = new ReportParameter("ambientTempLabel", "ambientTempLabel");
            parameters[15] = new ReportParameter("RTD_TempLabel", "RTD_TempLabel");
            parameters[16] = new ReportParameter("rangeLabel", " ");
            parameters[17] = new ReportParameter("PressureAxisLabel", "Pressure (" + pressureTestPageObject.finalpressureunitstring.Trim() + ")");
            parameters[18] = new ReportParameter("TemperatureAxisLabel", "Temperature (" + pressureTestPageObject.temperatureUnitsComboBox.Text.Trim() + ")");
            // The interval value is formatted with ToString, so a value of 5 yields "Reporting
            // Interval: 5 Min".
            parameters[37] = new ReportParameter("recordingInterval", "Reporting Interval: " + pressureTestPageObject.ReportingIntervalTimeValue.ToString() + " Min");

            // The menu caption is read as the toggle's state. A caption containing "Hide" passes
            // the string "True" to the report; any other caption passes "False".
            if (pressureTestPageObject.showAlarmsToolStripMenuItem.Text.Contains("Hide"))
            {
                parameters[19] = new ReportParameter("showAlarms", "True");
            }
            else
            {
                parameters[19] = new ReportParameter("showAlarms", "False");
            }

            // Same caption test as above, applied to the test window option.
            if (pressureTestPageObject.showTestWindowToolStripMenuItem.Text.Contains("Hide"))
            {
                parameters[20] = new ReportParameter("showTestWindow", "True");
            }
            else
            {
                parameters[20] = new ReportParameter("showTestWindow", "False");
            }

            List<string> loggerInfoStringList = new List<string>();

            // Single logger
            if (testReportDataSetObject.Loggers.Count() == 1)
            {
                // With a single logger, the first line is left blank and the logger text goes on
                // the second line. Lines three and four then come from the catch branches below,
                // because this list has only two entries.
                loggerInfoStringList.Add(" ");
                loggerInfoStringList.Add(pressureTestPageObject.WelberenGaugeList.First().Make +
                " " +
                pressureTestPageObject.WelberenGaugeList.First().Model +
                " " +
                pressureTestPageObject.WelberenGaugeList.First().SerialNumber);
            }
            else
            {
                // Four lines at least, one per logger beyond that; the report shows the first four.
                for (int i = 0; i < Math.Max(4, testReportDataSetObject.Loggers.Count()); i++)
                {
                    loggerInfoStringList.Add(" ");
                }

                int countLoggers = 0;

                foreach (var logger in testReportDataSetObject.Loggers)
                {
                    // Example: with two loggers the list has four slots. Slots 0 and 1 become
                    // "Logger1: make,model,serial" and "Logger2: make,model,serial", and slots 2
                    // and 3 stay a single space.
                    loggerInfoStringList[countLoggers] = "Logger" + (countLoggers + 1).ToString() + ": " + logger.Make + "," + logger.Model + "," + logger.SerialNumber;
                    countLoggers++;
                }
            }

            parameters[21] = new ReportParameter("loggersLine1", loggerInfoStringList[0]);
            // Indexing past the end of a short list throws ArgumentOutOfRangeException, which the
            // catch turns into a blank line. Only the two-entry single-logger list is short enough
            // to reach these catches.
            try
            {
                parameters[22] = new ReportParameter("loggersLine2", loggerInfoStringList[1]);
            }
            catch
            {
                parameters[22] = new ReportParameter("loggersLine2", " ");
            }
            try
            {
                parameters[23] = new ReportParameter("loggersLine3", loggerInfoStringList[2]);
            }
            catch
            {
                parameters[23] = new ReportParameter("loggersLine3", " ");
            }
            try
            {
                parameters[24] = new ReportParameter("loggersLine4", loggerInfoStringList[3]);
            }
            catch
            {
                parameters[24] = new ReportParameter("loggersLine4", " ");
            }

            List<string> seriesDescriptionList = new List<string>();
            List<string> seriesLoggerList = new List<string>();

            // Blank out shortened descriptions and hide logger series: six slots at least, one per
            // measurement panel beyond that; the report's key shows the first six.
            for (int i = 0; i < Math.Max(6, testReportDataSetObject.GraphKeys.Count()); i++)
            {
                seriesDescriptionList.Add(" ");
                seriesLoggerList.Add(" ");
            }

            int countDescriptions = 0;

            foreach (WelberenGaugeClass welberenGauge in pressureTestPageObject.WelberenGaugeList)
            {
                foreach (measurementPanel measurement in welberenGauge.statusPanel.listOfMeasurementPanels)
                {
                    // The list has at least as many slots as there are panels, because the first
                    // loop added one GraphKeys row per panel. That keeps countDescriptions in
                    // range.
                    seriesDescriptionList[countDescriptions] = measurement.measurementDescriptionTextBox.Text.Trim();
                    seriesLoggerList[countDescriptions] = " ";

                    if (pressureTestPageObject.WelberenGaugeList.Count > 0)
                    {
                        // Each key slot takes the serial number of the gauge that owns the panel.
                        seriesLoggerList[countDescriptions] = welberenGauge.SerialNumber;
                    }

                    countDescriptions++;
                }
            }

            // Only the first six slots reach the report. Example: two gauges with two panels each
            // fill slots 0 to 3, so keys 5 and 6 are passed a single space.
            parameters[25] = new ReportParameter("parameterNameForKey1", seriesDescriptionList[0]);
            parameters[26] = new ReportParameter("serialNumberForKey1", seriesLoggerList[0]);
            parameters[27] = new ReportParameter("parameterNameForKey2", seriesDescriptionList[1]);
            parameters[28] = new ReportParameter("serialNumberForKey2", seriesLoggerList[1]);
            parameters[29] = new ReportParameter("parameterNameForKey3", seriesDescriptionList[2]);
            parameters[30] = new ReportParameter("serialNumberForKey3", seriesLoggerList[2]);
            parameters[31] = new ReportParameter("parameterNameForKey4", seriesDescriptionList[3]);
            parameters[32] = new ReportParameter("serialNumberForKey4", seriesLoggerList[3]);
            parameters[33] = new ReportParameter("parameterNameForKey5", seriesDescriptionList[4]);
            parameters[34] = new ReportParameter("serialNumberForKey5", seriesLoggerList[4]);
            parameters[35] = new ReportParameter("parameterNameForKey6", seriesDescriptionList[5]);
            parameters[36] = new ReportParameter("serialNumberForKey6", seriesLoggerList[5]);

            reportViewer1.LocalReport.SetParameters(parameters);

            // Print layout shows pages as they will print, and PageWidth scales each page to the
            // viewer's width. RefreshReport then renders using the data sources and parameters set
            // above.
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.PageWidth;
            reportViewer1.RefreshReport();

        }//private void PrintGraphForm_Load_From_PressureTestPage()

        /// <summary>
        /// Wired to SubreportProcessing during load. It adds both tables to every subreport,
        /// whichever one is being processed, so any subreport can bind to either name.
        /// </summary>
        private void LoggersSubreportProcessor(object sender, SubreportProcessingEventArgs e)
        {
            e.DataSources.Add(new ReportDataSource("Loggers", testReportDataSetObject.Loggers));
            e.DataSources.Add(new ReportDataSource("GraphKeys", testReportDataSetObject.GraphKeys));
        }

        /// <summary>
        /// Supplies only the GraphKeys table to the subreport being processed.
        /// </summary>
        private void GraohKeySubreportProcessor(object sender, SubreportProcessingEventArgs e)
        {
            e.DataSources.Add(new ReportDataSource("GraphKeys", testReportDataSetObject.GraphKeys));
        }

        /// <summary>
        /// Wired to the viewer's Load event in the designer. It hides Excel and Word from the
        /// export list by finding each rendering extension by its localized name and setting its
        /// non-public m_isVisible field to false through reflection.
        /// </summary>
        private void reportViewerLoad(object sender, EventArgs e)
        {
            //Hiding export Word and Excel in the downdown of Report viewer      
            string exportOption = "Excel";
            // The match ignores case under the current culture. If no extension has that localized
            // name, Find returns null and this step is skipped.
            RenderingExtension extension = reportViewer1.LocalReport.ListRenderingExtensions().ToList().Find(x => x.LocalizedName.Equals(exportOption, StringComparison.CurrentCultureIgnoreCase));
            if (extension != null)
            {
                System.Reflection.FieldInfo info;
                info = extension.GetType().GetField("m_isVisible", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                info.SetValue(extension, false);
            }
            exportOption = "Word";
            extension = reportViewer1.LocalReport.ListRenderingExtensions().ToList().Find(x => x.LocalizedName.Equals(exportOption, StringComparison.CurrentCultureIgnoreCase));
            if (extension != null)
            {
                System.Reflection.FieldInfo info;
                info = extension.GetType().GetField("m_isVisible", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                info.SetValue(extension, false);
            }
        }
    }
}
