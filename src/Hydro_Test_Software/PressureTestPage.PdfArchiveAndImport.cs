/*
 * Builds the exported report PDF from the pressure chart and the other report sections, saves and
 * reopens the page's state as an XML archive, and imports logged data onto the graph. An export
 * loads the report dataset and then calls the section PDF methods in a fixed order. The graph step
 * snapshots the chart into the Charts table, renders an RDLC report through CreatePDF, and then
 * MergePDFs joins the chosen section files in the order the report options set. Archives go
 * through PressureTestPageSerializableDataClass and XmlSerializer in both directions, and opening
 * one shows a new PressureTestPage built from it as a modal dialog. Imports turn a Logging_Run
 * into graph data and then rescale the time, pressure and temperature axes from the accumulated
 * point lists.
 */
using Serial_Port_Example;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Management;
using Microsoft.Reporting.WinForms;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Permissions;

namespace Hydro_Test_Software
{
    public partial class PressureTestPage : Form
    {
        /// <summary>
        /// Adds a Charts row holding a PNG snapshot of the chart, binds the Charts, JobInfo and
        /// HeaderInfo tables, fills all 38 report parameters from the form, and renders the result
        /// to graphTempPDF through CreatePDF.
        /// </summary>
        private void createPDF_ForGraph()
        {
            testReportDataSet.ChartsRow newChartsRow = testReportDataSetObject.Charts.NewChartsRow();

            Chart chart = pressureTestGraphPanel.pressureChart;

            byte[] bytes = new byte[1000000];

            // create a memory stream to hold the chart image
            using (MemoryStream ms = new MemoryStream())
            {
                // The axis titles are blanked only for the snapshot and restored after it; the
                // report gets the axis captions separately as PressureAxisLabel and
                // TemperatureAxisLabel.
                string yAxisTitle = chart.ChartAreas[0].AxisY.Title;
                chart.ChartAreas[0].AxisY.Title = "";

                string y2AxisTitle = chart.ChartAreas[0].AxisY2.Title;
                chart.ChartAreas[0].AxisY2.Title = "";

                // Scrollbars and anti-aliasing are switched off for the image and set back below
                // to enabled and All, which are fixed values rather than the settings the chart
                // had before.
                chart.ChartAreas[0].AxisY.ScrollBar.Enabled = false;
                chart.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
                chart.AntiAliasing = AntiAliasingStyles.None;

                // The on-screen size is kept so the chart can be returned to it once the larger
                // image has been saved.
                int tempsavedchartheight = chart.Size.Height;
                int tempsavedchartwidth = chart.Size.Width;

                int newheight;
                int newwidth;
                // The same radio button chooses the RDLC layout further down, so an A3 export
                // pairs a 1600 by 800 pixel image with GraphA3 and an A4 export pairs 1050 by 580
                // with GraphA4.
                if (graphOptionsFormObject.A3RadioButton.Checked)
                {
                    newheight = 800;
                    newwidth = 1600;
                }
                else
                {
                    newheight = 580;
                    newwidth = 1050;
                }
                chart.Size = new Size(newwidth, newheight);
                // The image is rendered at the temporary size, so the on-screen size has no effect
                // on the PDF's resolution.
                chart.SaveImage(ms, System.Drawing.Imaging.ImageFormat.Png);

                chart.Size = new Size(tempsavedchartwidth, tempsavedchartheight);

                chart.ChartAreas[0].AxisY.Title = yAxisTitle;
                chart.ChartAreas[0].AxisY2.Title = y2AxisTitle;

                chart.ChartAreas[0].AxisY.ScrollBar.Enabled = true;
                chart.ChartAreas[0].AxisX.ScrollBar.Enabled = true;
                chart.AntiAliasing = AntiAliasingStyles.All;

                // ToArray copies the whole stream, so bytes ends up the exact length of the PNG,
                // whatever the buffer size was.
                bytes = ms.ToArray();
            }
            // The report reads the image from this column through the Charts data source bound
            // below.
            newChartsRow.PressureTemperatureChartImage = bytes;
            testReportDataSetObject.Charts.AddChartsRow(newChartsRow);

            // bind the data sources for the report
            reportViewer2.LocalReport.DataSources.Clear();

            if (graphOptionsFormObject.A3RadioButton.Checked)
            {
                reportViewer2.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.GraphA3.rdlc";
            }
            else
            {
                reportViewer2.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.GraphA4.rdlc";
            }


            reportViewer2.LocalReport.EnableExternalImages = true;

            // Each ReportDataSource name has to match a dataset name in the RDLC for the report to
            // receive that table.
            reportViewer2.LocalReport.DataSources.Add(new ReportDataSource("Charts", (DataTable)testReportDataSetObject.Charts));
            reportViewer2.LocalReport.DataSources.Add(new ReportDataSource("JobInfo", (DataTable)testReportDataSetObject.JobInfo));
            reportViewer2.LocalReport.DataSources.Add(new ReportDataSource("HeaderInfo", (DataTable)testReportDataSetObject.HeaderInfo));

            // Every index from 0 to 37 is assigned below, so adding a parameter means enlarging
            // this array as well.
            ReportParameter[] parameters = new ReportParameter[38];
            parameters[0] = new ReportParameter("clientJobLabel", jobInfoFormObject.jobTitleComboBox.Text.Trim());
            parameters[1] = new ReportParameter("dateOfTestLabel", dateOfTestLabel.Text.Trim());
            // First() throws when WelberenGaugeList is empty, which stops the graph export at this
            // point.
            string make_model_serialNumberString = this.WelberenGaugeList.First().Make + " " + this.WelberenGaugeList.First().Model + " " + this.WelberenGaugeList.First().SerialNumber;
            parameters[2] = new ReportParameter("makeModelSerialNumberLabel", make_model_serialNumberString);

            parameters[3] = new ReportParameter("sourceFileLabel", " ");

            parameters[4] = new ReportParameter("startOfLogLabel", startOfLogLabel.Text.Trim());
            parameters[5] = new ReportParameter("endOfLogLabel", recordingIntevalAndEndOfLogLabel.Text.Trim());
            parameters[6] = new ReportParameter("totalElapsedTimeLabel", totalElapsedTimeLabel.Text.Trim());

            parameters[7] = new ReportParameter("maxTestPressureLabel", maxTestPressureLabel.Text.Trim());
            parameters[8] = new ReportParameter("minTestPressureLabel", minTestPressureLabel.Text.Trim());
            parameters[9] = new ReportParameter("highAlarmLabel", highAlarmLabel.Text.Trim());
            parameters[10] = new ReportParameter("lowAlarmLabel", lowAlarmLabel.Text.Trim());

            parameters[11] = new ReportParameter("startTimeOfTestLabel", startTimeOfTestLabel.Text.Trim());
            parameters[12] = new ReportParameter("endTimeOfTestLabel", endTimeOfTestLabel.Text.Trim());
            parameters[13] = new ReportParameter("testElapsedTimeLabel", testElapsedTimeLabel.Text.Trim());


            parameters[14] = new ReportParameter("ambientTempLabel", "ambientTempLabel");
            parameters[15] = new ReportParameter("RTD_TempLabel", "RTD_TempLabel");
            parameters[16] = new ReportParameter("rangeLabel", " ");

            parameters[17] = new ReportParameter("PressureAxisLabel", "Pressure (" + finalpressureunitstring.Trim() + ")");
            parameters[18] = new ReportParameter("TemperatureAxisLabel", "Temperature (" + temperatureUnitsComboBox.Text.Trim() + ")");


            // The parameter is passed as text: a menu caption containing "Hide" sends "True" and
            // any other caption sends "False". The same rule applies to the test window.
            if (showAlarmsToolStripMenuItem.Text.Contains("Hide"))
                parameters[19] = new ReportParameter("showAlarms", "True");
            else
                parameters[19] = new ReportParameter("showAlarms", "False");

            if (showTestWindowToolStripMenuItem.Text.Contains("Hide"))
                parameters[20] = new ReportParameter("showTestWindow", "True");
            else
                parameters[20] = new ReportParameter("showTestWindow", "False");
            //Loggers = one line per logger, up to 4 lines
            List<string> loggerLinesOfText = new List<string>();
            if (testReportDataSetObject.Loggers.Count() == 1)
            {
                loggerLinesOfText.Add(" ");
                loggerLinesOfText.Add(make_model_serialNumberString.Trim());
            }
            else
            {
                // Four blank lines at least, so the indexes up to 3 always exist, and one per
                // logger beyond that; the report shows the first four.
                for (int i = 0; i < Math.Max(4, testReportDataSetObject.Loggers.Count()); i += 1)
                {
                    loggerLinesOfText.Add(" ");
                }
                int j = 0;
                foreach (testReportDataSet.LoggersRow loggerRow in testReportDataSetObject.Loggers)
                {
                    // For example, the second row becomes "Logger2: make,model,serial". With no
                    // logger rows, all four lines stay blank.
                    loggerLinesOfText[j] = "Logger" + (j + 1).ToString() + ": " + loggerRow.Make + "," + loggerRow.Model + "," + loggerRow.SerialNumber;
                    j++;
                }
            }

            parameters[21] = new ReportParameter("loggersLine1", loggerLinesOfText[0]);
            // The index fails only in the one-logger case; the catch replaces the missing line
            // with a blank.
            try { parameters[22] = new ReportParameter("loggersLine2", loggerLinesOfText[1]); }
            catch { parameters[22] = new ReportParameter("loggersLine2", " "); }

            try { parameters[23] = new ReportParameter("loggersLine3", loggerLinesOfText[2]); }
            catch { parameters[23] = new ReportParameter("loggersLine3", " "); }

            try { parameters[24] = new ReportParameter("loggersLine4", loggerLinesOfText[3]); }
            catch { parameters[24] = new ReportParameter("loggersLine4", " "); }


            //Key = parameter name and gauge serial number for each measurement, up to six lines
            List<string> parameterNamesList = new List<string>();
            List<string> markerSerialNumbersList = new List<string>();
            // The key has six fixed slots, and a blank slot prints as an empty key line. k indexes
            // these lists directly, so there is one slot per measurement panel beyond the six; the
            // report shows the first six.
            for (int i = 0; i < Math.Max(6, WelberenGaugeList.Sum(g => g.statusPanel.listOfMeasurementPanels.Count)); i += 1)
            {
                parameterNamesList.Add(" ");
                markerSerialNumbersList.Add(" ");
            }
            // k runs across all gauges in list order, so every panel of the first gauge takes a
            // slot before any panel of the second.
            int k = 0;
            foreach (WelberenGaugeClass gauge in WelberenGaugeList)
            {
                foreach (measurementPanel loggerpanel in gauge.statusPanel.listOfMeasurementPanels)
                {
                    parameterNamesList[k] = loggerpanel.measurementDescriptionTextBox.Text.Trim();
                    markerSerialNumbersList[k] = " ";
                    if (WelberenGaugeList.Count > 0)
                    {
                        // Each slot gets the serial number of the gauge that owns the panel. For
                        // example, gauge A with two panels and gauge B with one fill slots 0 and 1
                        // with A's serial and slot 2 with B's, and slots 3 to 5 stay blank.
                        markerSerialNumbersList[k] = gauge.SerialNumber;
                    }
                    k++;
                }
            }

            parameters[25] = new ReportParameter("parameterNameForKey1", parameterNamesList[0]);
            parameters[26] = new ReportParameter("serialNumberForKey1", markerSerialNumbersList[0]);
            parameters[27] = new ReportParameter("parameterNameForKey2", parameterNamesList[1]);
            parameters[28] = new ReportParameter("serialNumberForKey2", markerSerialNumbersList[1]);
            parameters[29] = new ReportParameter("parameterNameForKey3", parameterNamesList[2]);
            parameters[30] = new ReportParameter("serialNumberForKey3", markerSerialNumbersList[2]);
            parameters[31] = new ReportParameter("parameterNameForKey4", parameterNamesList[3]);
            parameters[32] = new ReportParameter("serialNumberForKey4", markerSerialNumbersList[3]);
            parameters[33] = new ReportParameter("parameterNameForKey5", parameterNamesList[4]);
            parameters[34] = new ReportParameter("serialNumberForKey5", markerSerialNumbersList[4]);
            parameters[35] = new ReportParameter("parameterNameForKey6", parameterNamesList[5]);
            parameters[36] = new ReportParameter("serialNumberForKey6", markerSerialNumbersList[5]);
            // For example, an interval value of 5 prints as "Reporting Interval: 5 Min".
            parameters[37] = new ReportParameter("recordingInterval", "Reporting Interval: " + this.ReportingIntervalTimeValue.ToString() + " Min");
            reportViewer2.LocalReport.SetParameters(parameters);

            // The handler is detached before it is attached, so however often the report is
            // exported it fires once and adds one Loggers data source to the subreport.
            reportViewer2.LocalReport.SubreportProcessing -= new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(LoggersSubreportProcessor);
            reportViewer2.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(LoggersSubreportProcessor);
            // CreatePDF renders the report as configured here, so the parameters and subreport
            // handler must be in place before this call.
            CreatePDF(graphTempPDF, reportViewer2);
        }

        /// <summary>
        /// The report engine raises this for subreport processing, and it always supplies the whole
        /// Loggers table whichever subreport asks.
        /// </summary>
        private void LoggersSubreportProcessor(object sender, SubreportProcessingEventArgs e)
        {
            e.DataSources.Add(new ReportDataSource("Loggers", (DataTable)testReportDataSetObject.Loggers));
        }

        /// <summary>
        /// Renders the viewer's local report to PDF bytes and writes them to fileName, replacing
        /// any file already there.
        /// </summary>
        private void CreatePDF(string fileName, ReportViewer viewer)
        {
            Warning[] warnings;
            string[] streamids;
            string mimeType = string.Empty;
            string encoding = string.Empty;
            string extension = string.Empty;

            // set the local directory path to save the PDF
            string DirectoryPath = "C:\\ProgramData\\";
            // This changes the process-wide current directory to the ProgramData folder, so a
            // relative fileName, and any later relative path in the program, resolves there.
            Directory.SetCurrentDirectory(DirectoryPath);

            viewer.ProcessingMode = ProcessingMode.Local;
            // Render returns the whole PDF in memory; the null device info leaves the renderer's
            // default settings.
            byte[] bytes = viewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamids, out warnings);

            if (File.Exists(fileName))
                File.Delete(fileName);

            File.WriteAllBytes(fileName, bytes);
        }


        private void notRecordingPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void saveToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            openSaveArchiveDialog();
        }

        /// <summary>
        /// Only a successful write clears fileMayHaveChanged. Cancelling the dialog, or any failure
        /// in CreateArchive, leaves the flag set and shows no success message.
        /// </summary>
        private void openSaveArchiveDialog()
        {
            SaveFileDialog saveGraphArchiveFileDialog = new SaveFileDialog();
            string defaultArchiveFileName = "Report.arc".Trim();
            saveGraphArchiveFileDialog.FileName = defaultArchiveFileName;
            saveGraphArchiveFileDialog.Filter = "report Files (*.arc)|*.arc";
            saveGraphArchiveFileDialog.Title = "Save Archive File";
            DialogResult result = saveGraphArchiveFileDialog.ShowDialog();
            bool returnValue = false;
            if (result == DialogResult.OK)
            {
                returnValue = CreateArchive(saveGraphArchiveFileDialog.FileName);
            }
            if (returnValue)
            {
                MessageBox.Show("Report saved sucessfully");
                this.fileMayHaveChanged = false;
            }
        }

        /// <summary>
        /// Deletes any existing file at the path and then writes a new XML snapshot of this form
        /// there. True means the archive was written.
        /// </summary>
        private bool CreateArchive(string filnameWithPath)
        {
            try
            {
                // A locked or otherwise undeletable file is reported to the user and ends the save
                // as failed.
                File.Delete(filnameWithPath);
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The snapshot is built from this form's current state at the moment of saving.
            PressureTestPageSerializableDataClass pressureTestPageSerializableDataObject
                                                          = new PressureTestPageSerializableDataClass(this);

            return SerializeObject(pressureTestPageSerializableDataObject, filnameWithPath);
        }

        /// <summary>
        /// False, after the error is shown, when the object cannot be written to the file.
        /// </summary>
        public bool SerializeObject<T>(T serializableObject, string fileName)
        {
            // A null object returns false without showing any message.
            if (serializableObject == null)
            {
                return false;
            }

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // The serializer is built for the runtime type, so an object of a derived type is
                // written with that type's own members.
                XmlSerializer serializer = new XmlSerializer(serializableObject.GetType());
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Serializing into memory and reloading as an XmlDocument means a serializer
                    // error is caught before anything is written to fileName.
                    serializer.Serialize(memoryStream, serializableObject);
                    memoryStream.Position = 0;
                    xmlDocument.Load(memoryStream);
                    xmlDocument.Save(fileName);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs a full export: the dataset is loaded first because the graph section reads its
        /// tables, the section PDFs are built next, and the merge comes last because it reads the
        /// files those steps produce.
        /// </summary>
        private void exportToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // DoEvents lets the wait cursor appear before the long rendering work blocks the UI
            // thread.
            Application.DoEvents();
            loadtestReportDataSetObject();

            createPDF_ForCoverSheet();
            createPDF_ForData();
            createPDF_ForNotes();
            createPDF_ForSignOffSheet();
            createPDF_ForGraph();
            createFinalPDFBasedOnReportAndExportOptions();
            this.Cursor = Cursors.Default;
            Application.DoEvents();
        }

        private void createFinalPDFBasedOnReportAndExportOptions()
        {
            // For example, project "Bridge" gives "Bridge Report.pdf", while an empty project
            // title gives " Report.pdf", which the outer Trim reduces to "Report.pdf".
            string reportFileName = (jobInfoFormObject.projectTitleComboBox.Text.Trim() + " Report.pdf").Trim();
            List<string> FileList = new List<string>();
            // Sorting by rowNumber makes the page order of the merged PDF follow the row order set
            // in the report options form.
            List<sectionControl> sectionControlListInOrder = reportOptionsFormObject.sectionControlList.OrderBy(o => o.rowNumber).ToList();
            foreach (sectionControl sectionObject in sectionControlListInOrder)
            {
                // A section is left out when it is excluded or when it has no file name.
                if (sectionObject.excludeCheckBox.Checked == false && sectionObject.fileLabel.Text != "")
                {
                    // The Notes section is merged only when at least one note entry form exists;
                    // every other section passes this test.
                    if (pressureTestGraphPanel.noteEntryFormsList.Count != 0
                                               || sectionObject.itemLabel.Text != "Notes")
                    {
                        FileList.Add(sectionObject.fileLabel.Text);
                    }
                }
            }
            MergePDFs(FileList, reportFileName);
        }

        /// <summary>
        /// Asks the user for an output path, then copies every page of each listed PDF into it in
        /// list order and stamps a footer. Cancelling the dialog writes nothing.
        /// </summary>
        private void MergePDFs(List<string> fileList, string defaultFileName)
        {
            string outMergeFile = "";

            /* First Show the SaveDialog. If we recieved the filename then proceed*/
            PdfReader reader = null;
            Document mergedDocument = null;
            PdfCopy pdfCopyProvider = null;
            PdfImportedPage importedPage;
            SaveFileDialog saveFileDialog_MergePDF = new SaveFileDialog();
            saveFileDialog_MergePDF.FileName = defaultFileName;
            saveFileDialog_MergePDF.Filter = "pdf Files (*.pdf)|*.pdf";

            DialogResult result = saveFileDialog_MergePDF.ShowDialog();
            if (result == DialogResult.OK)
            {
                outMergeFile = saveFileDialog_MergePDF.FileName;
            }

            if (outMergeFile != "")
            {
                /* Open the output file */
                try
                {
                    mergedDocument = new Document();
                    // FileMode.Create empties an existing file at this path before writing.
                    System.IO.FileStream mergedStream = new System.IO.FileStream(outMergeFile, System.IO.FileMode.Create);
                    pdfCopyProvider = new PdfCopy(mergedDocument, mergedStream);
                    mergedDocument.Open();

                    /*Iterate through all the files in the List, and then merge them*/
                    int runningPageCount = 0;
                    foreach (string sectionFileName in fileList)
                    {

                        int noOfPages;
                        try
                        {
                            // We need to know how many pages are there in the PDF document
                            noOfPages = TotalPageCount(sectionFileName);
                            // graphPageNumber is the 1-based page where the graph section starts.
                            // For example, sections of 2 and 3 pages before it give 5 + 1 = 6.
                            if (sectionFileName.Contains("GraphTempFile"))
                            {
                                graphPageNumber = runningPageCount + 1;
                            }
                            runningPageCount = runningPageCount + noOfPages;

                            // Create a reader for a certain file
                            reader = new PdfReader(sectionFileName);

                            // Read pages from every files and write them to destination file
                            for (int i = 1; i <= noOfPages; i++)
                            {
                                importedPage = pdfCopyProvider.GetImportedPage(reader, i);
                                pdfCopyProvider.AddPage(importedPage);
                            }
                        }
                        catch
                        {
                            // Any exception in this block shows this message, and the loop goes on
                            // to the next section. Pages already copied from this file stay in the
                            // output.
                            MessageBox.Show("Export Failed: Attachment " + sectionFileName + " not found.");
                        }
                        try
                        {
                            // The close is attempted for every section, and any error it raises is
                            // ignored.
                            reader.Close();
                        }
                        catch
                        {
                        }
                    }
                    mergedDocument.Close();
                    // iTextSharp.LGPLv2.Core's Close flushes the file but leaves it open.
                    mergedStream.Close();
                    // The footer step gets the same path as both input and output, and runs only
                    // after the merged file has been closed.
                    AddFooter(outMergeFile, outMergeFile);
                }
                catch (Exception f)
                {
                    mergedDocument.Close();
                    MessageBox.Show("Export Failed");
                }
            }
        }

        /// <summary>
        /// While the checkbox is checked, the start time cannot be edited.
        /// </summary>
        private void armedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (armedCheckBox.Checked)
            {
                startDateTimePicker.Enabled = false;
            }
            else
            {
                startDateTimePicker.Enabled = true;
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Remembers whether the display timer was running so that cancelling the open dialog
            // can restore it.
            bool displayWasRunning = DisplayUpdateTimer.Enabled;
            DisplayUpdateTimer.Stop();
            closeCommPorts();
            Application.DoEvents();
            // The save dialog clears the changed flag only when the test is saved.
            if (this.fileMayHaveChanged)
            {
                openSaveArchiveDialog();
            }
            else
            {
                // With nothing to save, the form is hidden while the open dialog is shown.
                this.Hide();
            }
            // The open dialog is shown whether or not the save step ran. Cancelling it returns to
            // this form as it was, its changes and its display kept.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.InitialDirectory = DataLoggingHomePage.workingDirectory;
            fileDialog.Title = "Open files";
            fileDialog.DefaultExt = "arc";
            fileDialog.Filter = "report files (*.arc) | *.arc";
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;

            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                this.Show();
                DisplayUpdateTimer.Enabled = displayWasRunning;
                return;
            }
            try
            {
                // Later open dialogs start in the folder of the chosen file.
                DataLoggingHomePage.workingDirectory = Path.GetDirectoryName(fileDialog.FileName);

                if (fileDialog.FileName.Contains(".arc"))
                {
                    // Unsaved changes were offered for saving above, so closing this form for the
                    // archive does not offer them again.
                    this.fileMayHaveChanged = false;
                    // RetrieveArchiveFile shows the loaded page as a modal dialog, so the menu
                    // lines below run only after that page has closed, and they change this form.
                    RetrieveArchiveFile(fileDialog.FileName);
                    importDataFiledatToolStripMenuItem.Enabled = true;
                    saveToolStripMenuItem1.Enabled = true;
                    uploadDataFromDeviceToolStripMenuItem.Enabled = true;
                    exportToolStripMenuItem1.Enabled = true;
                }
            }
            catch (Exception ex)
            {
            }
            // This form is closed at the end once a file was chosen, whether or not it loaded.
            this.Close();
        }

        /// <summary>
        /// Builds a new page from the archive at the given path and shows it modally, then closes
        /// this form. On any failure it shows the full exception text, plays the exclamation sound
        /// and returns false.
        /// </summary>
        public bool RetrieveArchiveFile(string filnameWithPath)
        {
            bool returnState = true;
            try
            {
                PressureTestPageSerializableDataClass pressureTestPageSerializableDataObject
                                                          = DeSerializePressureTestPageSerializableDataObject(filnameWithPath);

                PressureTestPage pressureTestPageObject = new PressureTestPage(pressureTestPageSerializableDataObject);

                this.Hide();
                // ShowDialog blocks until the loaded page is closed, and only then is this form
                // closed.
                pressureTestPageObject.ShowDialog();
                this.Close();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.ToString());
                System.Media.SystemSounds.Exclamation.Play();
                returnState = false;
            }
            return returnState;
        }

        public PressureTestPageSerializableDataClass DeSerializePressureTestPageSerializableDataObject(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            PressureTestPageSerializableDataClass objectOut = null;
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, the XML load does not fetch external DTDs or entities. The reader
            // below is set the same way.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(fileName);
            // The loaded document is turned back into a string and parsed again by XmlTextReader
            // for the serializer.
            string xmlString = xmlDocument.OuterXml;

            using (StringReader read = new StringReader(xmlString))
            {
                Type outType = typeof(PressureTestPageSerializableDataClass);

                XmlSerializer serializer = new XmlSerializer(outType);
                using (XmlTextReader reader = new XmlTextReader(read))
                {
                    reader.XmlResolver = null;
                    objectOut = (PressureTestPageSerializableDataClass)serializer.Deserialize(reader);
                }
            }
            // This returns null for an empty name; a load or parse error is thrown to the caller.
            return objectOut;
        }

        /// <summary>
        /// Imports one .dat logging file chosen by the user onto this graph.
        /// </summary>
        private void importDataFiledatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DoEvents();

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.InitialDirectory = DataLoggingHomePage.workingDirectory;
            fileDialog.Title = "Open files";
            fileDialog.DefaultExt = "dat";
            fileDialog.Filter = "data files (*.dat) | *.dat";
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;

            // The dialog's result is not checked. After a cancel, FileName is empty, so nothing is
            // imported, and any exception in the block is ignored.
            fileDialog.ShowDialog();
            try
            {
                DataLoggingHomePage.workingDirectory = Path.GetDirectoryName(fileDialog.FileName);

                if (fileDialog.FileName.Contains(".dat"))
                {
                    importDataFile(fileDialog.FileName);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads a Logging_Run from the file, decodes its byte buffer, and lets the user pick the
        /// displayed variable when the device has more than one. It then adds the run to the graph
        /// and rescales the axes. Any failure shows the exception text, plays the exclamation sound
        /// and returns false.
        /// </summary>
        public bool importDataFile(string filnameWithPath)
        {
            bool returnState = true;
            try
            {
                Logging_Run loggingRunObject = DataLoggingHomePage.DeSerializeLoggingRunObject(filnameWithPath);

                loggingRunObject.ProcessByteBufferFromFile(loggingRunObject.DataByteBuffer);

                // The chooser opens only for devices reporting two or more variables, and it is
                // modal, so the run is added after the user closes it.
                if (loggingRunObject.DeviceNumberOfVarariables > 1)
                {
                    ChooseDisplayedVariableForm chooseDisplayedVariableFormObject =
                                                    new ChooseDisplayedVariableForm(loggingRunObject);
                    chooseDisplayedVariableFormObject.ShowDialog();
                }

                addLoggingRunToGraph(loggingRunObject);
                // The rescale methods read listOfAllPressureValues and listOfAllTemperatureValues,
                // so they have to run after the run has been added.
                reScaleTimeAxis();
                reScalePressureAxis();
                try
                {
                    // A failure while rescaling temperature is ignored, and the import still
                    // returns true.
                    reScaleTemperatureAxis();
                }
                catch
                {
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.ToString());
                System.Media.SystemSounds.Exclamation.Play();
                returnState = false;
            }
            return returnState;
        }

        /// <summary>
        /// Follows the same steps as importDataFile, but reads the Logging_Run from an XmlDocument
        /// already in memory instead of a file path.
        /// </summary>
        public bool importXMLData(XmlDocument xmlDocument)
        {
            bool returnState = true;
            try
            {
                Logging_Run loggingRunObject = DataLoggingHomePage.DeSerializeLoggingRunObject(xmlDocument);

                loggingRunObject.ProcessByteBufferFromFile(loggingRunObject.DataByteBuffer);

                if (loggingRunObject.DeviceNumberOfVarariables > 1)
                {
                    ChooseDisplayedVariableForm chooseDisplayedVariableFormObject =
                                                    new ChooseDisplayedVariableForm(loggingRunObject);
                    chooseDisplayedVariableFormObject.ShowDialog();
                }

                addLoggingRunToGraph(loggingRunObject);
                reScaleTimeAxis();
                reScalePressureAxis();
                try
                {
                    reScaleTemperatureAxis();
                }
                catch
                {
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.ToString());
                System.Media.SystemSounds.Exclamation.Play();
                returnState = false;
            }
            return returnState;
        }

        /// <summary>
        /// Sets the X axis to the earliest and latest points across both pressure and temperature
        /// and updates the log start, end and elapsed labels. First() throws when both lists are
        /// empty.
        /// </summary>
        private void reScaleTimeAxis()
        {
            List<DataPoint> listOfAllValues = new List<DataPoint>();

            listOfAllValues.AddRange(listOfAllPressureValues);

            listOfAllValues.AddRange(listOfAllTemperatureValues);

            double minXValue = listOfAllValues.OrderBy(a => a.XValue).First().XValue;
            pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Minimum = minXValue;
            // X values are OLE Automation dates, so FromOADate turns them back into timestamps.
            StartOfLogTimeStamp = DateTime.FromOADate(minXValue);

            double maxXValue = listOfAllValues.OrderBy(a => a.XValue).Last().XValue;
            pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Maximum = maxXValue;
            EndOfLogDateTimeStamp = DateTime.FromOADate(maxXValue);

            startOfLogLabel.Text = "Start: " + StartOfLogTimeStamp.ToLongTimeString();
            recordingIntevalAndEndOfLogLabel.Text = "End: " + EndOfLogDateTimeStamp.ToLongTimeString();

            TimeSpan ts = EndOfLogDateTimeStamp - StartOfLogTimeStamp;
            // Whole hours are printed in front of ":mm:ss", so days fold into the hours. For
            // example, 26 h 5 min 3 s gives "26" + ":05:03", so the label reads "Total Elapsed
            // Time: 26:05:03".
            totalElapsedTimeLabel.Text = "Total Elapsed Time: " + ((int)ts.TotalHours).ToString() + ts.ToString(@"\:mm\:ss");
        }

        /// <summary>
        /// Sets the pressure axis limits to the lowest and highest first Y value among all pressure
        /// points. An empty list makes First() throw, and the calling import catches it.
        /// </summary>
        private void reScalePressureAxis()
        {
            pressureTestGraphPanel.MinPressureValue = listOfAllPressureValues.OrderBy(a => a.YValues[0])
                                                            .First().YValues[0];
            pressureTestGraphPanel.setPressureAxisMin(pressureTestGraphPanel.MinPressureValue);

            pressureTestGraphPanel.MaxPressureValue = listOfAllPressureValues.OrderBy(a => a.YValues[0])
                                                            .Last().YValues[0]; ;
            pressureTestGraphPanel.setPressureAxisMax(pressureTestGraphPanel.MaxPressureValue);


            // The minor tick interval is derived from the span between the highest and lowest
            // pressure.
            pressureTestGraphPanel.setMinorTickInterval(pressureTestGraphPanel.MaxPressureValue - pressureTestGraphPanel.MinPressureValue);

            // Major ticks and axis labels fall on every fifth minor tick. For example, a minor
            // interval of 2 gives 10.
            pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.MajorTickMark.Interval = 5 * pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.MinorTickMark.Interval;
            pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.Interval = 5 * pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.MinorTickMark.Interval;
        }
    }
}
