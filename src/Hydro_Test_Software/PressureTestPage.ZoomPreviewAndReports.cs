/*
 * Builds chart view settings and report data for the pressure test page: it toggles point markers,
 * zooms or crops the time axis, updates the start, end and elapsed-time labels, and fills
 * testReportDataSetObject for the points preview, notes preview, printed graph and merged PDF
 * report. The preview, print and PDF handlers each replace testReportDataSetObject with a new
 * dataset. They fill it with one Loggers row per gauge in WelberenGaugeList, a JobInfo row from
 * jobInfoFormObject (or blank values when that form does not exist yet) and a HeaderInfo row built
 * from the first gauge. For the full report, loadtestReportDataSetObject must run before the
 * section PDFs are created, and those PDFs must exist before they are merged in the order set in
 * reportOptionsFormObject. Shared state includes myGuid, fileMayHaveChanged, timeIsZoomed and the
 * StartOfLogTimeStamp and EndOfLogDateTimeStamp window, which also decides which notes get
 * timestamps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

using System.Data.OleDb;


using System.IO;
using System.Xml.Linq;
using System.Net.NetworkInformation;

using System.Security.Cryptography;



using Microsoft.Reporting.WinForms;

using System.Data.SqlClient;

using System.Data;

using System.Drawing.Printing;
using Serial_Port_Example;
using System.Management;
using AxAcroPDFLib;

using Control.Draggable;
using Data_Management_Software;


namespace Hydro_Test_Software
{
    public partial class PressureTestPage : Form
    {
        /// <summary>
        /// Creates a movable image annotation anchored to the given chart point and adds it to the
        /// pressure chart's annotation collection, so it is drawn at once. The annotation is
        /// returned so the caller can set further properties, such as the image, on the same object
        /// the chart holds.
        /// </summary>
        public ImageAnnotation AddSignature(DataPoint AnchorDataPoint)
        {
            ImageAnnotation signature = new ImageAnnotation();
            signature.AnchorDataPoint = AnchorDataPoint;
            signature.ForeColor = Color.Black;
            signature.Font = new Font("Arial", 8);
            signature.LineWidth = 2;
            signature.Alignment = ContentAlignment.BottomLeft;
            signature.BackColor = Color.White;
            signature.LineDashStyle = ChartDashStyle.Solid;
            // AllowMoving lets the user drag the annotation away from its anchor point on the
            // chart.
            signature.AllowMoving = true;
            pressureTestGraphPanel.pressureChart.Annotations.Add(signature);

            return signature;
        }

        //██╗███╗   ██╗███████╗ ██████╗     ████████╗ █████╗ ██████╗ 
        //██║████╗  ██║██╔════╝██╔═══██╗    ╚══██╔══╝██╔══██╗██╔══██╗
        //██║██╔██╗ ██║█████╗  ██║   ██║       ██║   ███████║██████╔╝
        //██║██║╚██╗██║██╔══╝  ██║   ██║       ██║   ██╔══██║██╔══██╗
        //██║██║ ╚████║██║     ╚██████╔╝       ██║   ██║  ██║██████╔╝
        //╚═╝╚═╝  ╚═══╝╚═╝      ╚═════╝        ╚═╝   ╚═╝  ╚═╝╚═════╝ 
        #region infotab

        private void PressureTestPage_MouseMove(object sender, MouseEventArgs e)
        {
           
        }


        #endregion

        //███████╗██╗██╗     ███████╗    ███╗   ███╗███████╗███╗   ██╗██╗   ██╗
        //██╔════╝██║██║     ██╔════╝    ████╗ ████║██╔════╝████╗  ██║██║   ██║
        //█████╗  ██║██║     █████╗      ██╔████╔██║█████╗  ██╔██╗ ██║██║   ██║
        //██╔══╝  ██║██║     ██╔══╝      ██║╚██╔╝██║██╔══╝  ██║╚██╗██║██║   ██║
        //██║     ██║███████╗███████╗    ██║ ╚═╝ ██║███████╗██║ ╚████║╚██████╔╝
        //╚═╝     ╚═╝╚══════╝╚══════╝    ╚═╝     ╚═╝╚══════╝╚═╝  ╚═══╝ ╚═════╝ 

        #region File

        #region Edit
        #region




        #endregion
        #endregion
        #endregion

        //██████╗  █████╗ ████████╗ █████╗ 
        //██╔══██╗██╔══██╗╚══██╔══╝██╔══██╗
        //██║  ██║███████║   ██║   ███████║
        //██║  ██║██╔══██║   ██║   ██╔══██║
        //██████╔╝██║  ██║   ██║   ██║  ██║
        //╚═════╝ ╚═╝  ╚═╝   ╚═╝   ╚═╝  ╚═╝
        #region Data
        private void showPointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item's own text holds the toggle state: "Show Points" turns circle markers
            // on for every series and relabels the item "Hide Points", and any text without "Show"
            // turns markers off again.
            MarkerStyle NewSetting;
            if (showPointsToolStripMenuItem.Text.Contains("Show"))
            {
                showPointsToolStripMenuItem.Text = "Hide Points";
                NewSetting = MarkerStyle.Circle;
                foreach (Series series in pressureTestGraphPanel.pressureChart.Series)
                {
                    series.MarkerStyle = NewSetting;
                }
            }
            else
            {
                showPointsToolStripMenuItem.Text = "Show Points";
                NewSetting = MarkerStyle.None;
                foreach (Series series in pressureTestGraphPanel.pressureChart.Series)
                {
                    series.MarkerStyle = NewSetting;
                }
            }
        }

     
        

        /// <summary>
        /// Builds a new report dataset holding job info, logger rows and a header row, then opens
        /// PreviewLivePointsForm modally with the dataset and this page. Any exception, including
        /// one from an empty gauge list or an unknown pressure unit key, is shown as a message box
        /// and no preview opens.
        /// </summary>
        private void previewPointsDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The status panel is shown and DoEvents lets it repaint before the dataset work
                // starts. The panel is hidden again after the try block, both after the dialog
                // closes and after an error.
                generalStatusLabel.Text = "Preparing data";
                generalStatusPanel.Visible = true;
                generalStatusPanel.BringToFront();
                Application.DoEvents();
              
                // A new dataset replaces the previous one, so rows from an earlier preview or
                // report do not build up.
                testReportDataSetObject = new testReportDataSet();

                testReportDataSet.JobInfoRow jobInfoRow = testReportDataSetObject.JobInfo.NewJobInfoRow();

                // When the job info form has never been created, one is created here so later
                // reports can read its combo boxes, and every JobInfo column is set to an empty
                // string so the row has a value in each field.
                if (jobInfoFormObject == null)
                {
                    jobInfoFormObject = new SetJobInfoForm();

                    jobInfoRow.jobTitle = "";
                    jobInfoRow.clientName = "";
                    jobInfoRow.projectTitle = "";
                    jobInfoRow.locationLine1 = "";
                    jobInfoRow.locationLine2 = "";
                    jobInfoRow.yourCompany = "";
                    jobInfoRow.yourCompanyAddress1 = "";
                    jobInfoRow.yourCompanyAddress2 = "";
                    jobInfoRow.technician = "";
                }
                else
                {
                    jobInfoRow.jobTitle = jobInfoFormObject.jobTitleComboBox.Text.Trim();
                    jobInfoRow.clientName = jobInfoFormObject.clientNameComboBox.Text.Trim();
                    jobInfoRow.projectTitle = jobInfoFormObject.projectTitleComboBox.Text.Trim();
                    jobInfoRow.locationLine1 = jobInfoFormObject.locationLine1ComboBox.Text.Trim();
                    jobInfoRow.locationLine2 = jobInfoFormObject.locationLine2ComboBox.Text.Trim();
                    jobInfoRow.yourCompany = jobInfoFormObject.yourCompanyComboBox.Text.Trim();
                    jobInfoRow.yourCompanyAddress1 = jobInfoFormObject.yourCompanyAddress1ComboBox.Text.Trim();
                    jobInfoRow.yourCompanyAddress2 = jobInfoFormObject.yourCompanyAddress2ComboBox.Text.Trim();
                    jobInfoRow.technician = jobInfoFormObject.technicainsComboBox.Text.Trim();
                }



                testReportDataSetObject.JobInfo.AddJobInfoRow(jobInfoRow);



                // Adds one Loggers row per connected gauge, copying make, model and serial number.
                foreach (WelberenGaugeClass gauge in WelberenGaugeList)
                {
                    testReportDataSet.LoggersRow newLoggersRow = testReportDataSetObject.Loggers.NewLoggersRow();
                    newLoggersRow.Make = gauge.Make;
                    newLoggersRow.Model = gauge.Model;
                    newLoggersRow.SerialNumber = gauge.SerialNumber;
                    testReportDataSetObject.Loggers.AddLoggersRow(newLoggersRow);
                }


                testReportDataSet.HeaderInfoRow headerRow = testReportDataSetObject.HeaderInfo.NewHeaderInfoRow();

                // Only the first gauge supplies the header's make, model, serial number and range.
                // First() throws on an empty gauge list, and the catch below reports the error.
                WelberenGaugeClass firstDevice = WelberenGaugeList.First();
               

               



                headerRow.ClientInfoJobName = jobInfoRow.clientName + " " + jobInfoRow.projectTitle;
                headerRow.MakeModel = firstDevice.Make + " " + firstDevice.Model;


                headerRow.SerialNumber = firstDevice.SerialNumber;

                // Converts the gauge's full scale into the final pressure unit by multiplying by
                // that unit's factor. For example, a full scale of 5000 with a factor of 1 gives
                // 5000. An unknown unit key throws KeyNotFoundException.
                double gaugeRangeConv = firstDevice.fullScale * DataLoggingHomePage.PressureConversionDictionary[finalpressureunitstring];


                // The format string is built from ResolutionInChosenUnit. For example, a
                // resolution of 2 gives "{0:F2}", so 5000 is shown as "Range: 5000.00" followed by
                // the unit.
                headerRow.Range = "Range: " + string.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", gaugeRangeConv) + " " + finalpressureunitstring;	//total pressure range to display on graph for devices that log pressure (eg: 0-5000psi)
                headerRow.ReportNumber = "";
                headerRow.TemperatureUnits = temperatureUnitsComboBox.Text.Trim();
                headerRow.PressureUnits = finalpressureunitstring;

                testReportDataSetObject.HeaderInfo.AddHeaderInfoRow(headerRow);


                PreviewLivePointsForm previewPointsForm = new PreviewLivePointsForm( testReportDataSetObject, this);
                previewPointsForm.ShowDialog();

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);

            }
            generalStatusPanel.Visible = false;
        }

        /// <summary>
        /// Opens the window-times form with a new instance on each call and acts on its result
        /// after the dialog closes. If clearTimeZoom is set, the unzoomed series are restored.
        /// Otherwise the X axis is limited to the chosen start and end times, and the labels and
        /// min/max values are recalculated for that window.
        /// </summary>
        private void zoomTimeMenuItem_Click(object sender, EventArgs e)
        {
            setTestWindowTimesFormObject = null;
            setZoomWindowTimesFormObject = new SetTestWindowTimesForm(this, true);
            setZoomWindowTimesFormObject.ShowDialog();
            if (setZoomWindowTimesFormObject.clearTimeZoom)
            {
                timeIsZoomed = false;
                RestoreUnzoomedSeries();
            }
            else
            {
                // ToOADate turns each picker value into the day-count double used for the chart's
                // X values, so the axis limits and the points share one scale.
                double zoomEnd = setZoomWindowTimesFormObject.endDateTimePicker.Value.ToOADate();
                double zoomStart = setZoomWindowTimesFormObject.startDateTimePicker.Value.ToOADate();
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Maximum = zoomEnd;
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Minimum = zoomStart;
                timeIsZoomed = true;
                // Besides the labels, this call overwrites StartOfLogTimeStamp and
                // EndOfLogDateTimeStamp, which later decide which notes get a timestamp in the
                // report.
                updateTotalElapsedTime(setZoomWindowTimesFormObject.startDateTimePicker.Value, setZoomWindowTimesFormObject.endDateTimePicker.Value);
                updateMinMax();



            }


        }

        /// <summary>
        /// Sets the X axis to the given range and removes every point outside it from each series.
        /// Unlike the time zoom, which only moves the axis limits, this changes the series data, so
        /// the page is marked as possibly changed. Points exactly on either bound are kept.
        /// </summary>
        public void cropTime(double AxisXMaximum, double AxisXMinimum)
        {
            pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Maximum = AxisXMaximum;
            pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Minimum = AxisXMinimum;

            // Series are addressed by name as "Series1" up to "SeriesN", where N is the series
            // count read once at the start. For example, 3 series gives Series1, Series2 and
            // Series3. Each filter writes back into the same series.
            for (int i = 1, j = pressureTestGraphPanel.pressureChart.Series.Count; i <= j; i++)
            {
                // Filter removes the points that match the comparison: first those later than the
                // maximum, then, in the next call, those earlier than the minimum.
                pressureTestGraphPanel.pressureChart.DataManipulator.Filter(CompareMethod.MoreThan, AxisXMaximum, "Series" + i.ToString(), "Series" + i.ToString(), "X");
                pressureTestGraphPanel.pressureChart.DataManipulator.Filter(CompareMethod.LessThan, AxisXMinimum, "Series" + i.ToString(), "Series" + i.ToString(), "X");
            }

          

            fileMayHaveChanged = true;

            timeIsZoomed = true;


        }

        
        /// <summary>
        /// Shows the new start and end times, stores them as the log window and writes the elapsed
        /// time with total hours followed by minutes and seconds. Any exception is swallowed, which
        /// can leave the labels partly updated.
        /// </summary>
        public void updateTotalElapsedTime(DateTime newStartTime, DateTime newEndTime)
        {
            try
            {
                // Setting this label raises startOfLogLabel_TextChanged, which reads
                // StartOfLogTimeStamp to fill the test date label, so the order of these two
                // assignments decides which start time that handler sees.
                startOfLogLabel.Text = "Start: " + newStartTime.ToLongTimeString();
                StartOfLogTimeStamp = newStartTime;
                EndOfLogDateTimeStamp = newEndTime;

                recordingIntevalAndEndOfLogLabel.Text = "End: " + newEndTime.ToLongTimeString();
                TimeSpan ElapsedTimeSpan = newEndTime - newStartTime;
                // Hours are whole hours rather than the hour-of-day field, so spans over a day
                // keep counting. For example, 26 h 5 min 3 s gives TotalHours of about 26.08, cast
                // to 26, followed by ":05:03", which makes "26:05:03".
                totalElapsedTimeLabel.Text = "Total Elapsed Time: " + ((int)ElapsedTimeSpan.TotalHours).ToString() + ElapsedTimeSpan.ToString(@"\:mm\:ss");
            }
            catch
            {

            }

        }

        private void setReportingIntervalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The interval form is created once, using the interval value current at that moment,
            // and the same instance is then shown modelessly on every call.
            if (SetIntervalFormObject == null)
            {
                SetIntervalFormObject = new SetReportIntervalForm(ReportingIntervalTimeValue, this);
            }
            SetIntervalFormObject.Show();
        }

        #endregion

        //████████╗ ██████╗  ██████╗ ██╗     ███████╗
        //╚══██╔══╝██╔═══██╗██╔═══██╗██║     ██╔════╝
        //   ██║   ██║   ██║██║   ██║██║     ███████╗
        //   ██║   ██║   ██║██║   ██║██║     ╚════██║
        //   ██║   ╚██████╔╝╚██████╔╝███████╗███████║
        //   ╚═╝    ╚═════╝  ╚═════╝ ╚══════╝╚══════╝

        #region Report Tools
        #region Edit

        #region

        #endregion

        #region Preview/Report





        private void previewNotesPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Builds a new report dataset with logger, job info and header rows, then opens the
            // notes preview only when the graph has at least one note. Errors are shown as a
            // message box.
            try
            {
                testReportDataSetObject = new testReportDataSet();

                foreach (WelberenGaugeClass gauge in WelberenGaugeList)
                {
                    testReportDataSet.LoggersRow newLoggersRow = testReportDataSetObject.Loggers.NewLoggersRow();
                    newLoggersRow.Make = gauge.Make;
                    newLoggersRow.Model = gauge.Model;
                    newLoggersRow.SerialNumber = gauge.SerialNumber;
                    testReportDataSetObject.Loggers.AddLoggersRow(newLoggersRow);
                }

                testReportDataSet.JobInfoRow jobInfoRow = testReportDataSetObject.JobInfo.NewJobInfoRow();

                if (jobInfoFormObject == null)
                {
                    jobInfoFormObject = new SetJobInfoForm();

                    jobInfoRow.jobTitle = "";
                    jobInfoRow.clientName = "";
                    jobInfoRow.projectTitle = "";
                    jobInfoRow.locationLine1 = "";
                    jobInfoRow.locationLine2 = "";
                    jobInfoRow.yourCompany = "";
                    jobInfoRow.yourCompanyAddress1 = "";
                    jobInfoRow.yourCompanyAddress2 = "";
                    jobInfoRow.technician = "";
                }
                else
                {
                    jobInfoRow.jobTitle = jobInfoFormObject.jobTitleComboBox.Text.Trim();
                    jobInfoRow.clientName = jobInfoFormObject.clientNameComboBox.Text.Trim();
                    jobInfoRow.projectTitle = jobInfoFormObject.projectTitleComboBox.Text.Trim();
                    jobInfoRow.locationLine1 = jobInfoFormObject.locationLine1ComboBox.Text.Trim();
                    jobInfoRow.locationLine2 = jobInfoFormObject.locationLine2ComboBox.Text.Trim();
                    jobInfoRow.yourCompany = jobInfoFormObject.yourCompanyComboBox.Text.Trim();
                    jobInfoRow.yourCompanyAddress1 = jobInfoFormObject.yourCompanyAddress1ComboBox.Text.Trim();
                    jobInfoRow.yourCompanyAddress2 = jobInfoFormObject.yourCompanyAddress2ComboBox.Text.Trim();
                    jobInfoRow.technician = jobInfoFormObject.technicainsComboBox.Text.Trim();
                }




                testReportDataSetObject.JobInfo.AddJobInfoRow(jobInfoRow);


                testReportDataSet.HeaderInfoRow headerRow = testReportDataSetObject.HeaderInfo.NewHeaderInfoRow();
                headerRow.ClientInfoJobName = jobInfoRow.clientName + " " + jobInfoRow.projectTitle;
                headerRow.MakeModel = WelberenGaugeList.First().Make + " " + WelberenGaugeList.First().Model;
                headerRow.SerialNumber = WelberenGaugeList.First().SerialNumber;

                double gaugeRangeConv = WelberenGaugeList.First().fullScale * DataLoggingHomePage.PressureConversionDictionary[finalpressureunitstring];

                // A zero converted range, for example from a gauge with a full scale of 0, leaves
                // the header range blank instead of showing "Range: 0.00".
                if (gaugeRangeConv == 0) { headerRow.Range = ""; }
                else { headerRow.Range = "Range: " + string.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", gaugeRangeConv) + " " + finalpressureunitstring; }	//total pressure range to display on graph for devices that log pressure (eg: 0-5000psi)
                headerRow.ReportNumber = "";
                // Any temperature unit text containing "°F" becomes "°F". Everything else,
                // including an empty box, becomes "°C".
                if (temperatureUnitsComboBox.Text.Contains("°F")) { headerRow.TemperatureUnits = "°F"; }
                else { headerRow.TemperatureUnits = "°C"; }


                headerRow.PressureUnits = finalpressureunitstring;

                testReportDataSetObject.HeaderInfo.AddHeaderInfoRow(headerRow);



                // With no notes, only a message is shown and no preview form is created.
                if (pressureTestGraphPanel.noteEntryFormsList.Count != 0)
                {
                    notesPreviewFormObject = new PreviewNotesForm(this);
                    notesPreviewFormObject.ShowDialog();
                }
                else
                {
                    MessageBox.Show("No notes to preview");
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);

            }

        }

        /// <summary>
        /// The attachment form is created once, linked to the report options form, and the same
        /// instance is reused for each modal showing, so its state carries over between uses.
        /// </summary>
        private void addFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AddAppendixObject == null)
            {
                AddAppendixObject = new AddAttachmentForm(reportOptionsFormObject);
            }
            AddAppendixObject.ShowDialog();
        }
        #endregion
        #region Print



        #region Picture



        #endregion

        /// <summary>
        /// Shows the shared graph options dialog. Its A3 radio button later sets the image size
        /// used when the graph is printed.
        /// </summary>
        private void optionsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            graphOptionsFormObject.ShowDialog();
        }
        #endregion

        #region



        /// <summary>
        /// Renders the chart to a PNG at a fixed print size, stores the bytes in a new Charts row,
        /// adds job info carrying the report number and a header row, then opens PrintGraphForm
        /// modally. Errors are shown with their full exception text.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                testReportDataSetObject = new testReportDataSet();
                testReportDataSet.ChartsRow newChartsRow = testReportDataSetObject.Charts.NewChartsRow();
                byte[] buffer = new byte[1000000];
                using (MemoryStream ms = new MemoryStream())
                {

                    // Both axis titles are saved and blanked so they are left out of the image,
                    // then put back after rendering.
                    string yAxisTitle = pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.Title;
                    pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.Title = "";

                    string y2AxisTitle = pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.Title;
                    pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.Title = "";

                    // Scrollbars and anti-aliasing are turned off for the saved image and turned
                    // on again after it is written.
                    pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
                    pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.ScrollBar.Enabled = false;

                    pressureTestGraphPanel.pressureChart.AntiAliasing = AntiAliasingStyles.None;
                    //CREATE IMAGE
                    int originalImageHeight = pressureTestGraphPanel.pressureChart.Size.Height;
                    int originalImageWidth = pressureTestGraphPanel.pressureChart.Size.Width;

                    int newImageHeight;
                    int newImageWidth;

                    // A3 renders at 1600 by 800 pixels and any other choice at 1050 by 580. The
                    // chart is resized to this size before saving, because SaveImage draws at the
                    // chart's current size.
                    if (graphOptionsFormObject.A3RadioButton.Checked)
                    {
                        newImageHeight = 800;
                        newImageWidth = 1600;
                    }
                    else
                    {
                        newImageHeight = 580;
                        newImageWidth = 1050;
                    }

                    // The chart is resized only for the length of SaveImage and then returned to
                    // its on-screen size.
                    pressureTestGraphPanel.pressureChart.Size = new Size(newImageWidth, newImageHeight);
                    pressureTestGraphPanel.pressureChart.SaveImage(ms, System.Drawing.Imaging.ImageFormat.Png);
                    pressureTestGraphPanel.pressureChart.Size = new Size(originalImageWidth, originalImageHeight);
                    pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.Title = yAxisTitle;
                   
                    pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.Title = y2AxisTitle;
                    pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.ScrollBar.Enabled = true;
                    pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.ScrollBar.Enabled = true;
                    pressureTestGraphPanel.pressureChart.AntiAliasing = AntiAliasingStyles.All;
                    buffer = ms.ToArray();
                }

                newChartsRow.PressureTemperatureChartImage = buffer;
                testReportDataSetObject.Charts.AddChartsRow(newChartsRow);

                testReportDataSet.JobInfoRow newJobInfoRow = testReportDataSetObject.JobInfo.NewJobInfoRow();
                if (jobInfoFormObject == null)
                {
                    jobInfoFormObject = new SetJobInfoForm();

                    newJobInfoRow.jobTitle = "";
                    newJobInfoRow.clientName = "";
                    newJobInfoRow.projectTitle = "";
                    newJobInfoRow.locationLine1 = "";
                    newJobInfoRow.locationLine2 = "";
                    newJobInfoRow.yourCompany = "";
                    newJobInfoRow.yourCompanyAddress1 = "";
                    newJobInfoRow.yourCompanyAddress2 = "";
                    newJobInfoRow.technician = "";
                }
                else
                {
                    newJobInfoRow.jobTitle = jobInfoFormObject.jobTitleComboBox.Text.Trim();
                    newJobInfoRow.clientName = jobInfoFormObject.clientNameComboBox.Text.Trim();
                    newJobInfoRow.projectTitle = jobInfoFormObject.projectTitleComboBox.Text.Trim();
                    newJobInfoRow.locationLine1 = jobInfoFormObject.locationLine1ComboBox.Text.Trim();
                    newJobInfoRow.locationLine2 = jobInfoFormObject.locationLine2ComboBox.Text.Trim();
                    newJobInfoRow.yourCompany = jobInfoFormObject.yourCompanyComboBox.Text.Trim();
                    newJobInfoRow.yourCompanyAddress1 = jobInfoFormObject.yourCompanyAddress1ComboBox.Text.Trim();
                    newJobInfoRow.yourCompanyAddress2 = jobInfoFormObject.yourCompanyAddress2ComboBox.Text.Trim();
                    newJobInfoRow.technician = jobInfoFormObject.technicainsComboBox.Text.Trim();
                }


                // The report number is created once and then kept, so later prints and PDFs reuse
                // it. Creating it marks the page as possibly changed.
                if (myGuid == System.Guid.Empty)
                {
                    myGuid = System.Guid.NewGuid();
                    fileMayHaveChanged = true;
                }

                // The GUID goes into JobInfo.reportNumber, while the header's ReportNumber field
                // below is left empty.
                newJobInfoRow.reportNumber = myGuid.ToString();
               


                testReportDataSetObject.JobInfo.AddJobInfoRow(newJobInfoRow);

                testReportDataSet.HeaderInfoRow headerRow = testReportDataSetObject.HeaderInfo.NewHeaderInfoRow();
                WelberenGaugeClass firstgauge = WelberenGaugeList.First();

                headerRow.ClientInfoJobName = newJobInfoRow.clientName + " " + newJobInfoRow.projectTitle;
                headerRow.MakeModel = firstgauge.Make + " " + firstgauge.Model;


                headerRow.SerialNumber = firstgauge.SerialNumber;

                double gaugeRangeConv = firstgauge.fullScale * DataLoggingHomePage.PressureConversionDictionary[finalpressureunitstring];


                headerRow.Range = "Range: " + string.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", gaugeRangeConv) + " " + finalpressureunitstring;	//total pressure range to display on graph for devices that log pressure (eg: 0-5000psi)
                headerRow.ReportNumber = "";
                headerRow.TemperatureUnits = temperatureUnitsComboBox.Text.Trim();
                headerRow.PressureUnits = finalpressureunitstring;

                testReportDataSetObject.HeaderInfo.AddHeaderInfoRow(headerRow);


                PrintGraphForm printGraphFormObject = new PrintGraphForm(testReportDataSetObject,this);
                printGraphFormObject.ShowDialog();
            }
            catch (Exception ee)
            {
                // Uses the full exception text, including the stack trace, rather than the message
                // alone.
                MessageBox.Show(ee.ToString());

            }


        }

        private void startOfLogLabel_TextChanged(object sender, EventArgs e)
        {
            // Refreshes the test date each time the start label changes, using whatever
            // StartOfLogTimeStamp holds at that moment.
            dateOfTestLabel.Text = "Test Date: " + StartOfLogTimeStamp.ToLongDateString();
        }
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The page is marked as possibly changed before the report options dialog opens,
            // whatever the user then does in it.
            fileMayHaveChanged = true;
            reportOptionsFormObject.ShowDialog();
        }



        /// <summary>
        /// Shows a wait cursor, fills the dataset, writes the cover, data, notes, sign-off and
        /// graph section PDFs, then merges and previews them. The dataset must be filled first
        /// because the section steps read from it. The cursor returns to normal only after the
        /// preview dialog closes, since that dialog is modal.
        /// </summary>
        private void previewReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            loadtestReportDataSetObject();
          
            createPDF_ForCoverSheet();
            createPDF_ForData();
            createPDF_ForNotes();
            createPDF_ForSignOffSheet();
            createPDF_ForGraph();
            
            createPreviewPDFBasedOnReportOptions();

           

            this.Cursor = Cursors.Default;
            Application.DoEvents();
        }

        /// <summary>
        /// Builds the full report dataset: loggers, job info with the persistent report number, a
        /// header including the test date, notes, one row per technician and the chart's points. If
        /// any step throws, the error is shown and the later steps are skipped, leaving the dataset
        /// partly filled for the PDF steps that follow.
        /// </summary>
        private void loadtestReportDataSetObject()
        {
            try
            {
                testReportDataSetObject = new testReportDataSet();

                foreach (WelberenGaugeClass gauge in WelberenGaugeList)
                {
                    testReportDataSet.LoggersRow newLoggersRow = testReportDataSetObject.Loggers.NewLoggersRow();
                    newLoggersRow.Make = gauge.Make;
                    newLoggersRow.Model = gauge.Model;
                    newLoggersRow.SerialNumber = gauge.SerialNumber;
                    testReportDataSetObject.Loggers.AddLoggersRow(newLoggersRow);
                }

                testReportDataSet.JobInfoRow jobInfoRow = testReportDataSetObject.JobInfo.NewJobInfoRow();

                if (jobInfoFormObject == null)
                {
                    jobInfoFormObject = new SetJobInfoForm();

                    jobInfoRow.jobTitle = "";
                    jobInfoRow.clientName = "";
                    jobInfoRow.projectTitle = "";
                    jobInfoRow.locationLine1 = "";
                    jobInfoRow.locationLine2 = "";
                    jobInfoRow.yourCompany = "";
                    jobInfoRow.yourCompanyAddress1 = "";
                    jobInfoRow.yourCompanyAddress2 = "";
                    jobInfoRow.technician = "";
                }
                else
                {
                    jobInfoRow.jobTitle = jobInfoFormObject.jobTitleComboBox.Text.Trim();
                    jobInfoRow.clientName = jobInfoFormObject.clientNameComboBox.Text.Trim();
                    jobInfoRow.projectTitle = jobInfoFormObject.projectTitleComboBox.Text.Trim();
                    jobInfoRow.locationLine1 = jobInfoFormObject.locationLine1ComboBox.Text.Trim();
                    jobInfoRow.locationLine2 = jobInfoFormObject.locationLine2ComboBox.Text.Trim();
                    jobInfoRow.yourCompany = jobInfoFormObject.yourCompanyComboBox.Text.Trim();
                    jobInfoRow.yourCompanyAddress1 = jobInfoFormObject.yourCompanyAddress1ComboBox.Text.Trim();
                    jobInfoRow.yourCompanyAddress2 = jobInfoFormObject.yourCompanyAddress2ComboBox.Text.Trim();
                    jobInfoRow.technician = jobInfoFormObject.technicainsComboBox.Text.Trim();
                }

                if (myGuid == System.Guid.Empty)
                {
                    myGuid = System.Guid.NewGuid();
                    fileMayHaveChanged = true;
                }

                jobInfoRow.reportNumber = myGuid.ToString();
                testReportDataSetObject.JobInfo.AddJobInfoRow(jobInfoRow);

                testReportDataSet.HeaderInfoRow headerRow = testReportDataSetObject.HeaderInfo.NewHeaderInfoRow();
                headerRow.ClientInfoJobName = jobInfoRow.clientName + " " + jobInfoRow.projectTitle;
                headerRow.MakeModel = WelberenGaugeList.First().Make + " " + WelberenGaugeList.First().Model;
                headerRow.SerialNumber = WelberenGaugeList.First().SerialNumber;
                double gaugeRangeConv = WelberenGaugeList.First().fullScale * DataLoggingHomePage.PressureConversionDictionary[finalpressureunitstring];

                // Here a zero range becomes a single space rather than an empty string as in the
                // notes preview.
                if (gaugeRangeConv == 0) { headerRow.Range = " "; }
                else { headerRow.Range = "Range: " + string.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", gaugeRangeConv) + " " + finalpressureunitstring; }	//total pressure range to display on graph for devices that log pressure (eg: 0-5000psi)
                headerRow.ReportNumber = "";
                headerRow.TestDate = StartOfLogTimeStamp.ToLongDateString();
                headerRow.TemperatureUnits = temperatureUnitsComboBox.Text.Trim();
                headerRow.PressureUnits = finalpressureunitstring;

                testReportDataSetObject.HeaderInfo.AddHeaderInfoRow(headerRow);

                // Notes are loaded after the log window is set, because their timestamp rule
                // compares each note against StartOfLogTimeStamp and EndOfLogDateTimeStamp.
                loadNotesIntoTestReportDataset();

                // Splits the technician text on commas without trimming. For example, "A, B" makes
                // the rows "A" and " B", and an empty technician field still makes one empty row.
                string[] allTechnicians = testReportDataSetObject.JobInfo.First().technician.Split(',');

                foreach (string tech in allTechnicians)
                {
                    testReportDataSet.TechniciansRow newTechniciansRow = testReportDataSetObject.Technicians.NewTechniciansRow();
                    newTechniciansRow.Technician = tech;
                    testReportDataSetObject.Technicians.AddTechniciansRow(newTechniciansRow);

                }

             

                // Point rows are read from the live chart, so any zoom or crop already applied to
                // it decides what the chart supplies.
                loadPointsDataIntoTestReportDataset(pressureTestGraphPanel.pressureChart);
                


            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.ToString());

            }


        }

        /// <summary>
        /// Fills the Notes table of the report dataset from the graph's notes; the notes preview
        /// uses it too.
        /// </summary>
        public void loadNotesIntoTestReportDataset()
        {
            // Existing note rows are cleared first, so repeated calls give one row per note rather
            // than duplicates.
            testReportDataSetObject.Notes.Rows.Clear();
            foreach (noteEntryForm noteForm in pressureTestGraphPanel.noteEntryFormsList)
            {
                testReportDataSet.NotesRow newNotesRow = testReportDataSetObject.Notes.NewNotesRow();
                newNotesRow.noteNumber = noteForm.noteNumber.ToString();

                DateTime noteTime;

                // An annotation with no explicit X position takes its time from the data point it
                // is anchored to. Both values are day-count doubles converted back with
                // FromOADate.
                if (double.IsNaN(noteForm.note.X))
                {
                    noteTime = DateTime.FromOADate(noteForm.note.AnchorDataPoint.XValue);
                }
                else
                { noteTime = DateTime.FromOADate(noteForm.note.X); }

                // The time and date prefix is added only when the note falls inside the current
                // log window, bounds included, and its timestamp box is checked. For example, a
                // note at 10:15 in a 10:00 to 11:00 window with the box checked gets its long time
                // and short date before its text. Any other note keeps its text unchanged.
                if (noteTime >= StartOfLogTimeStamp && noteTime <= EndOfLogDateTimeStamp && noteForm.includeTimeStampCheckBox.Checked == true)
                {
                    newNotesRow.text = noteTime.ToLongTimeString() + " " + noteTime.ToShortDateString() + " " + noteForm.text;
                }
                else
                {
                    newNotesRow.text = noteForm.text;
                }
                testReportDataSetObject.Notes.AddNotesRow(newNotesRow);
            }
        }

        private void createPreviewPDFBasedOnReportOptions()
        {
            // The merged file is a relative path, so it is written to the process's current
            // working directory.
            string dest = "Temporary Report.pdf".Trim();

            // Sections are taken in ascending rowNumber order. A section is included when it is
            // not excluded and has a file name.
            List<sectionControl> reportOrder = (from o in reportOptionsFormObject.sectionControlList orderby o.rowNumber select o).ToList();
            List<string> fileList = new List<string>();
            foreach ( sectionControl item in reportOrder)
            {
                if (!item.excludeCheckBox.Checked && item.fileLabel.Text != "")
                {
                    // The Notes section is dropped when the graph has no notes. Every other
                    // section passes this check.
                    if (pressureTestGraphPanel.noteEntryFormsList.Count != 0 || item.itemLabel.Text != "Notes")
                    {
                        fileList.Add(item.fileLabel.Text);
                    }
                }
            }

            try
            {
                // Merges the listed PDFs into the destination and opens the result modally. A
                // failure in either step is shown as a message.
                SilentPDF_Merge(fileList, dest);
               
                PreviewPDF_Form pdfViewerForm = new PreviewPDF_Form(dest);

                pdfViewerForm.ShowDialog();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }

        }

        /// <summary>
        /// Renders the points table to dataTempPDF from the embedded multi-logger report. It first
        /// adds one ColumnHeadings row per measurement panel of each gauge, then binds the dataset
        /// tables and parameters. Errors are shown with their full text.
        /// </summary>
        private void createPDF_ForData()
        {
            try
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.MultiLoggerPointsReport.rdlc";

                foreach (WelberenGaugeClass gauge in WelberenGaugeList)
                {
                    foreach (measurementPanel measurementPanelObject in gauge.statusPanel.listOfMeasurementPanels)
                    {
                        // These heading rows are appended to the current dataset. Because
                        // loadtestReportDataSetObject creates a new dataset before each preview,
                        // the headings are not repeated across previews.
                        testReportDataSet.ColumnHeadingsRow newColumnHeadingsRow = testReportDataSetObject.ColumnHeadings.NewColumnHeadingsRow();
                        newColumnHeadingsRow.Name = measurementPanelObject.measurementDescriptionTextBox.Text;
                        newColumnHeadingsRow.SerialNumber = gauge.SerialNumber;
                        newColumnHeadingsRow.Units = measurementPanelObject.unitsLabel.Text;

                        testReportDataSetObject.ColumnHeadings.AddColumnHeadingsRow(newColumnHeadingsRow);
                    }
                }



                Chart pressureTemperatureChart = pressureTestGraphPanel.pressureChart;

                // Each data source name must match a dataset name declared in the report
                // definition for the table to bind.
                reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("JobInfo", (DataTable)testReportDataSetObject.JobInfo));
                reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("Points", (DataTable)testReportDataSetObject.Points));
                reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("HeaderInfo", (DataTable)testReportDataSetObject.HeaderInfo));
                reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("Loggers", (DataTable)testReportDataSetObject.Loggers));
                reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("ColumnHeadings", (DataTable)testReportDataSetObject.ColumnHeadings));

                // Removing the handler before adding it keeps exactly one subscription, even
                // though this runs on every preview. Removing a handler that was never added does
                // nothing.
                reportViewer1.LocalReport.SubreportProcessing -= new SubreportProcessingEventHandler(ColumnHeadingsSubreportProcessor);
                reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(ColumnHeadingsSubreportProcessor);

                // SourceName is the job title, or a single space when no job info form exists.
                // HidePageNumbers is passed as the text "true".
                Microsoft.Reporting.WinForms.ReportParameter[] reportParameters = new Microsoft.Reporting.WinForms.ReportParameter[2];
                if (jobInfoFormObject == null)
                {

                    reportParameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("SourceName", " ", false);

                }
                else
                {
                    reportParameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("SourceName", jobInfoFormObject.jobTitleComboBox.Text, false);

                }

                reportParameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("HidePageNumbers", "true", false);
                reportViewer1.LocalReport.SetParameters(reportParameters);

                // Print layout and full-page zoom are set on the viewer before CreatePDF renders
                // it to the data section file.
                reportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
                reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
                CreatePDF(dataTempPDF, reportViewer1);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.ToString());

            }


        }
    }


    #endregion
    #endregion
    #endregion
}
