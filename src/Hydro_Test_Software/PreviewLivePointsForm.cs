/*
 * Builds a printable table of logged readings from the live pressure chart and shows it in a
 * report viewer. The constructor stores the shared dataset and test page and reads the reporting
 * interval; on load, the form fills the ColumnHeadings table from each logger's measurement
 * panels, then fills the Points table by sampling chart series 1 to 6 at fixed time steps. The
 * filled tables are bound to the report by data source name, and a subreport handler supplies the
 * headings again whenever a subreport asks for data. retrieveColumnDatum picks one chart value per
 * step and formats it by truncating to the series' resolution.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Hydro_Test_Software
{
    public partial class PreviewLivePointsForm : Form
    {
        /// <summary>
        /// Minutes between rows after the first hour, and also the width of the search window that
        /// retrieveColumnDatum uses after each row time; it is read from the test page in the
        /// constructor.
        /// </summary>
        int intervalValue = 0;
        /// <summary>
        /// The dataset passed in by the caller, so the rows added here go into the caller's tables;
        /// nothing in this form clears them before adding.
        /// </summary>
        testReportDataSet testReportDataSetObject;
        PressureTestPage pressureTestPageObject;

        public PreviewLivePointsForm(testReportDataSet inputTestReportDataSetObject, PressureTestPage inputPressureTestPageObject) : base()
        {
            InitializeComponent();
            this.testReportDataSetObject = inputTestReportDataSetObject;
            this.pressureTestPageObject = inputPressureTestPageObject;
            // Copied once at construction, so a change to the page's interval after the form is
            // built does not affect this preview.
            this.intervalValue = pressureTestPageObject.ReportingIntervalTimeValue;
        }

        private void PreviewLivePointsForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Replaces the report set in the designer, so the data source names added below
                // must match the datasets this report declares.
                this.reportViewer1.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.MultiLoggerPointsReport.rdlc";

                //fill the ColumnHeadings table
                foreach (WelberenGaugeClass nextPointLogger in pressureTestPageObject.WelberenGaugeList)
                {
                    // One heading row is added per measurement panel, in list order, so a logger
                    // with three panels adds three rows carrying the same serial number.
                    foreach (measurementPanel nextMeasurementPanel in nextPointLogger.statusPanel.listOfMeasurementPanels)
                    {
                        // A row made by NewColumnHeadingsRow is not part of the table until
                        // AddColumnHeadingsRow is called below.
                        testReportDataSet.ColumnHeadingsRow currentColumnHeading = testReportDataSetObject.ColumnHeadings.NewColumnHeadingsRow();
                        currentColumnHeading.Name = nextMeasurementPanel.measurementDescriptionTextBox.Text;
                        currentColumnHeading.SerialNumber = nextPointLogger.SerialNumber;
                        currentColumnHeading.Units = nextMeasurementPanel.unitsLabel.Text;

                        testReportDataSetObject.ColumnHeadings.AddColumnHeadingsRow(currentColumnHeading);
                    }
                }

                // The chart's series hold the logged values; loadPointsDataIntoTestReportDataset
                // reads series 1 to 6 from it.
                Chart pressureChart = pressureTestPageObject.pressureTestGraphPanel.pressureChart;

                this.loadPointsDataIntoTestReportDataset(pressureChart);

                // Each name given here must equal a dataset name in the report definition, or the
                // report cannot find the table.
                this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("JobInfo", testReportDataSetObject.JobInfo));
                this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Points", testReportDataSetObject.Points));
                this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("HeaderInfo", testReportDataSetObject.HeaderInfo));
                this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Loggers", testReportDataSetObject.Loggers));

                this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("ColumnHeadings", testReportDataSetObject.ColumnHeadings));

                // Subreports do not inherit the main report's data sources, so this handler adds
                // ColumnHeadings each time a subreport is processed.
                this.reportViewer1.LocalReport.SubreportProcessing += this.ColumnHeadingsSubreportProcessor;

                // Two parameters, SourceName and HidePageNumbers; the false argument keeps each of
                // them out of the viewer's parameter prompt.
                ReportParameter[] reportParameters = new ReportParameter[2];

                // With no job info form there is no job title, so a single space is passed as
                // SourceName.
                if (pressureTestPageObject.jobInfoFormObject == null)
                {
                    reportParameters[0] = new ReportParameter("SourceName", " ", false);
                }
                else
                {
                    reportParameters[0] = new ReportParameter("SourceName", pressureTestPageObject.jobInfoFormObject.jobTitleComboBox.Text, false);
                }

                reportParameters[1] = new ReportParameter("HidePageNumbers", "false", false);

                this.reportViewer1.LocalReport.SetParameters(reportParameters);

                this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);

                this.reportViewer1.ZoomMode = ZoomMode.PageWidth;

                this.reportViewer1.RefreshReport();
            }
            catch (Exception err)
            {
                // Any failure while filling or binding is shown with its full text, including the
                // stack trace, and the form stays open.
                MessageBox.Show(err.ToString());
            }


            // Runs whether or not the try block finished.
            this.reportViewer1.RefreshReport();
        }

        private void ColumnHeadingsSubreportProcessor(object sender, Microsoft.Reporting.WinForms.SubreportProcessingEventArgs e)
        {
            // Gives the subreport the same ColumnHeadings table that was filled in the Load
            // handler.
            e.DataSources.Add((new Microsoft.Reporting.WinForms.ReportDataSource("ColumnHeadings", testReportDataSetObject.ColumnHeadings)));
        }

        /// <summary>
        /// Adds one Points row per time step, each holding the time and the text of up to six chart
        /// series at that time. With a visible test window that excludes outside data, rows come
        /// every firstHourSampleRate minutes for the first hour and every intervalValue minutes
        /// after that; otherwise every row is intervalValue minutes apart. A column whose lookup
        /// throws gets a single space, while a lookup that finds no point gives an empty string.
        /// </summary>
        private void loadPointsDataIntoTestReportDataset(Chart chart)
        {
            //first determine if test uses test window
            DateTime loopTime;
            DateTime startTime;
            TimeSpan duration;

            // Both settings must hold for the test window markers to set the range; otherwise the
            // whole log is used.
            if (pressureTestPageObject.excludeDataOutSideOfTestWindow && pressureTestPageObject.testWindowPanel.Visible)
            {
                // Chart X values are OLE Automation dates, so FromOADate converts the marker
                // positions to DateTime.
                loopTime = DateTime.FromOADate(pressureTestPageObject.startOfTestPoint.XValue);
                startTime = loopTime;
                duration = DateTime.FromOADate(pressureTestPageObject.endOfTestPoint.XValue).Subtract(loopTime);
            }
            else//use start and end of log from all data
            {
                loopTime = pressureTestPageObject.StartOfLogTimeStamp;
                startTime = loopTime;
                duration = pressureTestPageObject.EndOfLogDateTimeStamp - pressureTestPageObject.StartOfLogTimeStamp;
            }


            if (pressureTestPageObject.excludeDataOutSideOfTestWindow && pressureTestPageObject.testWindowPanel.Visible && pressureTestPageObject.excludeDataOutSideOfTestWindow)
            {
                int firstHourRowCount;
                int laterIntervalCount;

                // The cast drops fractional minutes, so a duration of 60.9 minutes still counts as
                // 60 and takes this branch.
                if ((int)(duration.TotalMinutes) <= 60)
                {
                    firstHourRowCount = (int)(duration.TotalMinutes) / pressureTestPageObject.firstHourSampleRate;

                    laterIntervalCount = (0);
                }
                else
                {
                    // Example: 150 minutes at a first-hour rate of 5 and an interval of 15 gives
                    // 12 first-hour rows, at 0 to 55 minutes, and laterIntervalCount = 90 / 15 =
                    // 6.
                    firstHourRowCount = (60 / pressureTestPageObject.firstHourSampleRate);

                    laterIntervalCount = ((int)(duration.TotalMinutes) - 60) / intervalValue;
                }

                // Each row advances loopTime by the first-hour rate; for a 40-minute window at
                // rate 5 this makes 8 rows, at minutes 0 to 35.
                for (int i = 0; i < firstHourRowCount; i++)
                {
                    testReportDataSet.PointsRow nextRow = testReportDataSetObject.Points.NewPointsRow();

                    nextRow.dateTime = loopTime.ToString();

                    try
                    {
                        // Series index 0 is not read; columns one to six map to series 1 to 6. A
                        // missing series or a parse error inside retrieveColumnDatum lands in the
                        // catch below.
                        nextRow.ColumnOneData = this.retrieveColumnDatum(loopTime, chart.Series[1]);
                    }
                    catch
                    {
                        nextRow.ColumnOneData = " ";
                    }

                    try
                    {
                        nextRow.ColumnTwoData = this.retrieveColumnDatum(loopTime, chart.Series[2]);
                    }
                    catch
                    {
                        nextRow.ColumnTwoData = " ";
                    }

                    try
                    {
                        nextRow.ColumnThreeData = this.retrieveColumnDatum(loopTime, chart.Series[3]);
                    }
                    catch
                    {
                        nextRow.ColumnThreeData = " ";
                    }

                    try
                    {
                        nextRow.ColumnFourData = this.retrieveColumnDatum(loopTime, chart.Series[4]);
                    }
                    catch
                    {
                        nextRow.ColumnFourData = " ";
                    }

                    try
                    {
                        nextRow.ColumnFiveData = this.retrieveColumnDatum(loopTime, chart.Series[5]);
                    }
                    catch
                    {
                        nextRow.ColumnFiveData = " ";
                    }

                    try
                    {
                        nextRow.ColumnSixData = this.retrieveColumnDatum(loopTime, chart.Series[6]);
                    }
                    catch
                    {
                        nextRow.ColumnSixData = " ";
                    }

                    //advance
                    loopTime = loopTime.AddMinutes((double)(pressureTestPageObject.firstHourSampleRate));
                    testReportDataSetObject.Points.AddPointsRow(nextRow);
                }

                // The inclusive bound adds one row past laterIntervalCount, so the end time
                // itself is reported. loopTime carries on from where the first-hour loop stopped.
                for (int j = 0; j <= laterIntervalCount; j++)
                {
                    // Continuing the 150-minute example, j runs 0 to 6, giving 7 rows at 60, 75,
                    // up to 150 minutes; in the 40-minute case laterIntervalCount is 0, so one row
                    // is added at minute 40.
                    testReportDataSet.PointsRow nextRow = testReportDataSetObject.Points.NewPointsRow();

                    nextRow.dateTime = loopTime.ToString();

                    try
                    {
                        nextRow.ColumnOneData = this.retrieveColumnDatum(loopTime, chart.Series[1]);
                    }
                    catch
                    {
                        nextRow.ColumnOneData = " ";
                    }

                    try
                    {
                        nextRow.ColumnTwoData = this.retrieveColumnDatum(loopTime, chart.Series[2]);
                    }
                    catch
                    {
                        nextRow.ColumnTwoData = " ";
                    }

                    try
                    {
                        nextRow.ColumnThreeData = this.retrieveColumnDatum(loopTime, chart.Series[3]);
                    }
                    catch
                    {
                        nextRow.ColumnThreeData = " ";
                    }

                    try
                    {
                        nextRow.ColumnFourData = this.retrieveColumnDatum(loopTime, chart.Series[4]);
                    }
                    catch
                    {
                        nextRow.ColumnFourData = " ";
                    }

                    try
                    {
                        nextRow.ColumnFiveData = this.retrieveColumnDatum(loopTime, chart.Series[5]);
                    }
                    catch
                    {
                        nextRow.ColumnFiveData = " ";
                    }

                    try
                    {
                        nextRow.ColumnSixData = this.retrieveColumnDatum(loopTime, chart.Series[6]);
                    }
                    catch
                    {
                        nextRow.ColumnSixData = " ";
                    }

                    //advance
                    loopTime = loopTime.AddMinutes((double)(intervalValue));


                    testReportDataSetObject.Points.AddPointsRow(nextRow);
                }
            }
            else
            {
                int numIntervals;

                //obtain number of intervals
                numIntervals = ((int)duration.TotalMinutes / intervalValue);

                // The inclusive bound gives numIntervals + 1 rows; 120 minutes at 15 gives 9 rows,
                // at 0, 15 and so on up to 120.
                for (int i = 0; i <= numIntervals; i++)
                {
                    testReportDataSet.PointsRow nextRow = testReportDataSetObject.Points.NewPointsRow();

                    nextRow.dateTime = loopTime.ToString();

                    try
                    {
                        nextRow.ColumnOneData = this.retrieveColumnDatum(loopTime, chart.Series[1]);
                    }
                    catch
                    {
                        nextRow.ColumnOneData = " ";
                    }

                    try
                    {
                        nextRow.ColumnTwoData = this.retrieveColumnDatum(loopTime, chart.Series[2]);
                    }
                    catch
                    {
                        nextRow.ColumnTwoData = " ";
                    }

                    try
                    {
                        nextRow.ColumnThreeData = this.retrieveColumnDatum(loopTime, chart.Series[3]);
                    }
                    catch
                    {
                        nextRow.ColumnThreeData = " ";
                    }

                    try
                    {
                        nextRow.ColumnFourData = this.retrieveColumnDatum(loopTime, chart.Series[4]);
                    }
                    catch
                    {
                        nextRow.ColumnFourData = " ";
                    }

                    try
                    {
                        nextRow.ColumnFiveData = this.retrieveColumnDatum(loopTime, chart.Series[5]);
                    }
                    catch
                    {
                        nextRow.ColumnFiveData = " ";
                    }

                    try
                    {
                        nextRow.ColumnSixData = this.retrieveColumnDatum(loopTime, chart.Series[6]);
                    }
                    catch
                    {
                        nextRow.ColumnSixData = " ";
                    }

                    //advance
                    loopTime = loopTime.AddMinutes((double)(intervalValue));


                    testReportDataSetObject.Points.AddPointsRow(nextRow);
                }
            }
        }

        /// <summary>
        /// Returns the first point in series order whose time falls strictly between timeOfInterest
        /// and timeOfInterest plus intervalValue minutes, formatted at the series' resolution. A
        /// point exactly at either bound is not taken, and an empty string is returned if none
        /// falls inside. A bad CustomProperties string throws, and the caller turns that into a
        /// single space.
        /// </summary>
        private string retrieveColumnDatum(DateTime timeOfInterest, System.Windows.Forms.DataVisualization.Charting.Series series)
        {
            int seriesResolution = 1;

            // Splitting on '=' and ',' turns a string shaped like "a=2, b=100" into four pieces,
            // "a", "2", " b" and "100", so index 1 holds the resolution and index 3 the range
            // value.
            string[] propertiesArray = series.CustomProperties.Split(new char[] { '=', ',', });

            List<double> yValues = new List<double>();

            // int.Parse accepts the leading and trailing spaces left by the split.
            seriesResolution = int.Parse(propertiesArray[1]);

            // Only primary-axis series read the range value; for them the resolution becomes
            // whatever Get_Resolution returns for the page's pressure units, the range and the
            // parsed resolution.
            if (series.YAxisType == AxisType.Primary)
            {
                double measurementPanelMeasurementRangeValue = double.Parse(propertiesArray[3]);

                seriesResolution = Serial_Port_Example.DataLoggingHomePage.Get_Resolution(pressureTestPageObject.pressureUnitsComboBox.Text, measurementPanelMeasurementRangeValue, seriesResolution);

            }


            string columnText = "";

            // The window is intervalValue minutes wide even for rows spaced by the first-hour
            // rate.
            DateTime cutOffTime = timeOfInterest.AddMinutes(intervalValue);


            foreach (System.Windows.Forms.DataVisualization.Charting.DataPoint nextPoint in series.Points)
            {
                yValues.Add(nextPoint.YValues[0]);
                DateTime pointTime = DateTime.FromOADate(nextPoint.XValue);

                // Both sides are compared as OLE Automation dates, which are the units the chart's
                // X values already use.
                if (nextPoint.XValue > timeOfInterest.ToOADate() && nextPoint.XValue < cutOffTime.ToOADate())
                {
                    double nextValue = nextPoint.YValues[0];
                    columnText = this.getValueAsStringWithProperResolution(nextValue, seriesResolution);
                    // Stopping at the first match means a later point in the same window is
                    // ignored.
                    break;
                }

            }

            return columnText;
        }

        /// <summary>
        /// prepare temperature for display with one decimal point only
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string getTemperatureStringWithProperResolution(double value)
        {
            // This truncates to one decimal, so 21.67 gives 21.6; the product is rounded to six
            // decimals first, so -17 °C in °F (1.3999999999999986 in binary) gives 1.4, not 1.3.
            int newValue = (int)Math.Round(value * 10.0, 6);
            value = newValue / 10.0;

            return value.ToString();
        }

        private string getValueAsStringWithProperResolution(double value, int resolution)
        {
            // This truncates toward zero rather than rounding. For example, 12.3456 at resolution
            // 2 becomes 1234 / 100 = 12.34, and -1.239 becomes -1.23. The product is rounded to
            // six decimals first, so 4.35 (434.99999999999994 in binary) gives 4.35.
            double multiplier = Math.Pow(10.0, resolution);
            int newValue = (int)Math.Round(value * multiplier, 6);
            value = newValue / multiplier;

            // double.ToString uses the current culture, so the decimal separator follows the
            // machine's regional settings.
            return value.ToString();
        }
    }
}
