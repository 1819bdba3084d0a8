/*
 * Builds the pieces of the exported pressure-test report. It fills the Points table from the chart
 * at fixed time steps and formats each value to a set number of decimals. It loads RDLC reports
 * into a ReportViewer and passes each one to CreatePDF, then joins the section PDFs into one file
 * and stamps a footer on every page. SilentPDF_Merge writes graphPageNumber while it copies pages,
 * and AddFooter reads that value afterwards to give the graph page its own footer layout. The
 * other methods share testReportDataSetObject, and the createPDF_ methods reuse reportViewer1,
 * clearing its data sources each time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Reporting.WinForms;
using System.IO;
using System.Drawing;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Hydro_Test_Software
{
    public partial class PressureTestPage : Form
    {
     
        /// <summary>
        /// Adds rows to testReportDataSetObject.Points without clearing it first. In test-window
        /// mode, the first hour is sampled every firstHourSampleRate minutes and the rest every
        /// ReportingIntervalTimeValue minutes. Otherwise the whole log is sampled every
        /// ReportingIntervalTimeValue minutes. Each row holds the time text and one value from each
        /// of chart.Series[1] to Series[6]; Series[0] is not read.
        /// </summary>
        private void loadPointsDataIntoTestReportDataset(Chart chart)
        {
            DateTime startTime;
            DateTime testTime;
            TimeSpan timeSpan;
            // Window mode needs both the flag and a visible testWindowPanel. The window's ends
            // come from the X values of the two marker points, which are OLE Automation dates.
            if (excludeDataOutSideOfTestWindow && testWindowPanel.Visible)
            {
                startTime = DateTime.FromOADate(startOfTestPoint.XValue);
                testTime = startTime;
                timeSpan = DateTime.FromOADate(endOfTestPoint.XValue).Subtract(startTime);
            }
            else
            {
                // Otherwise the span covers the whole log, from StartOfLogTimeStamp to
                // EndOfLogDateTimeStamp.
                startTime = StartOfLogTimeStamp;
                testTime = startTime;
                timeSpan = EndOfLogDateTimeStamp - StartOfLogTimeStamp;
            }

            if (excludeDataOutSideOfTestWindow && testWindowPanel.Visible)
            {
                int firstHourRowCount, laterIntervalCount;

                // Minutes are truncated to a whole number first. With 47 minutes at a rate of 5,
                // this gives 9 rows at 0 to 40. The later loop still runs once with
                // laterIntervalCount 0 and adds a row at 45. A rate of zero throws
                // DivideByZeroException here.
                if ((int)timeSpan.TotalMinutes <= 60)
                {
                    firstHourRowCount = (int) timeSpan.TotalMinutes / firstHourSampleRate;
                    laterIntervalCount = 0;
                }
                else
                {
                    // If the rate does not divide 60, the later rows start before the hour mark. A
                    // rate of 7 gives 8 rows at 0 to 49, and testTime then stands at 56.
                    firstHourRowCount = 60 / firstHourSampleRate;
                    // Past the first hour, laterIntervalCount counts the reporting intervals after
                    // the first-hour rows. For example, 150
                    // minutes at a rate of 5 and an interval of 15 gives 12 rows at 0 to 55 and 6
                    // intervals here.
                    laterIntervalCount = ((int)timeSpan.TotalMinutes - 60) / ReportingIntervalTimeValue;
                }

                //first hour of data
                for (int i = 0; i < firstHourRowCount; ++i)
                {
                    // The row is detached until AddPointsRow runs, so every column is filled
                    // before it joins the table.
                    testReportDataSet.PointsRow row = testReportDataSetObject.Points.NewPointsRow();
                    row.dateTime = testTime.ToString();

                    try
                    {
                        // A missing series index or a parse error in retrieveColumnDatum ends up
                        // in the catch, and the cell gets a single space. When no point falls in
                        // the time window, retrieveColumnDatum returns an empty string instead, so
                        // the two cases leave different cell text.
                        row.ColumnOneData = retrieveColumnDatum(testTime, chart.Series[1]);
                    }
                    catch
                    {
                        row.ColumnOneData = " ";
                    }

                    try
                    {
                        row.ColumnTwoData = retrieveColumnDatum(testTime, chart.Series[2]);
                    }
                    catch
                    {
                        row.ColumnTwoData = " ";
                    }

                    try
                    {
                        row.ColumnThreeData = retrieveColumnDatum(testTime, chart.Series[3]);
                    }
                    catch
                    {
                        row.ColumnThreeData = " ";
                    }

                    try
                    {
                        row.ColumnFourData = retrieveColumnDatum(testTime, chart.Series[4]);
                    }
                    catch
                    {
                        row.ColumnFourData = " ";
                    }

                    try
                    {
                        row.ColumnFiveData = retrieveColumnDatum(testTime, chart.Series[5]);
                    }
                    catch
                    {
                        row.ColumnFiveData = " ";
                    }

                    try
                    {
                        row.ColumnSixData = retrieveColumnDatum(testTime, chart.Series[6]);
                    }
                    catch
                    {
                        row.ColumnSixData = " ";
                    }

                    testTime = testTime.AddMinutes(firstHourSampleRate);
                    testReportDataSetObject.Points.AddPointsRow(row);
                }

                //the rest of the test time, using the user defined interval
                for (int i = 0; i <= laterIntervalCount; i++)
                {
                    // Because the loop bound uses <=, it writes laterIntervalCount + 1 rows. In
                    // the 150-minute example these fall at 60, 75 and so on up to 150, so the end
                    // of the window gets a row.
                    testReportDataSet.PointsRow row = testReportDataSetObject.Points.NewPointsRow();
                    row.dateTime = testTime.ToString();

                    try
                    {
                        row.ColumnOneData = retrieveColumnDatum(testTime, chart.Series[1]);
                    }
                    catch
                    {
                        row.ColumnOneData = " ";
                    }

                    try
                    {
                        row.ColumnTwoData = retrieveColumnDatum(testTime, chart.Series[2]);
                    }
                    catch
                    {
                        row.ColumnTwoData = " ";
                    }

                    try
                    {
                        row.ColumnThreeData = retrieveColumnDatum(testTime, chart.Series[3]);
                    }
                    catch
                    {
                        row.ColumnThreeData = " ";
                    }

                    try
                    {
                        row.ColumnFourData = retrieveColumnDatum(testTime, chart.Series[4]);
                    }
                    catch
                    {
                        row.ColumnFourData = " ";
                    }

                    try
                    {
                        row.ColumnFiveData = retrieveColumnDatum(testTime, chart.Series[5]);
                    }
                    catch
                    {
                        row.ColumnFiveData = " ";
                    }

                    try
                    {
                        row.ColumnSixData = retrieveColumnDatum(testTime, chart.Series[6]);
                    }
                    catch
                    {
                        row.ColumnSixData = " ";
                    }

                    testTime = testTime.AddMinutes(ReportingIntervalTimeValue);
                    testReportDataSetObject.Points.AddPointsRow(row);  
                }
            }
            else
            {
                // i only counts down and is not used as a time. With 62 minutes at an interval of
                // 15, 62/15 is 4, which gives 5 rows at 0, 15, 30, 45 and 60.
                for (int i = (int)timeSpan.TotalMinutes / ReportingIntervalTimeValue; i >= 0; i--)
                {//the totalTime / reportTiming = number of data points to add

                    testReportDataSet.PointsRow row = testReportDataSetObject.Points.NewPointsRow();
                    // DateTime.ToString() uses the current culture's format, so the time text
                    // follows the machine's regional settings.
                    row.dateTime = testTime.ToString();

                    try
                    {
                        row.ColumnOneData = retrieveColumnDatum(testTime, chart.Series[1]);

                    }
                    catch
                    {
                        row.ColumnOneData = " ";
                    }
                    try
                    {
                        row.ColumnTwoData = retrieveColumnDatum(testTime, chart.Series[2]);

                    }
                    catch
                    {
                        row.ColumnTwoData = " ";
                    }
                    try
                    {
                        row.ColumnThreeData = retrieveColumnDatum(testTime, chart.Series[3]);

                    }
                    catch
                    {
                        row.ColumnThreeData = " ";
                    }
                    try
                    {
                        row.ColumnFourData = retrieveColumnDatum(testTime, chart.Series[4]);

                    }
                    catch
                    {
                        row.ColumnFourData = " ";
                    }
                    try
                    {
                        row.ColumnFiveData = retrieveColumnDatum(testTime, chart.Series[5]);

                    }
                    catch
                    {
                        row.ColumnFiveData = " ";
                    }
                    try
                    {
                        row.ColumnSixData = retrieveColumnDatum(testTime, chart.Series[6]);

                    }
                    catch
                    {
                        row.ColumnSixData = " ";
                    }

                    testTime = testTime.AddMinutes(ReportingIntervalTimeValue);
                    testReportDataSetObject.Points.AddPointsRow(row);
                }
            }
        }

        /// <summary>
        /// Returns the Y value of the first point in the series' collection order whose X lies
        /// strictly between timeOfInterest and timeOfInterest plus ReportingIntervalTimeValue
        /// minutes. It returns an empty string when no point is found. A point exactly at
        /// timeOfInterest is skipped. The window is one reporting interval wide even for first-hour
        /// rows. With a rate of 5 and an interval of 15, the row for 10:00 can therefore take a
        /// point from up to 10:15.
        /// </summary>
        private string retrieveColumnDatum(DateTime timeOfInterest, Series series)
        {
            int graphDataPrecision = 1;

            // CustomProperties is split on both '=' and ','. For text shaped like "a=2,b=100",
            // index 1 is the first value and index 3 the second. Missing entries or text that is
            // not a number throw here and reach the caller's catch.
            string[] seriesDescriptions = series.CustomProperties.Split(new[] { '=', ',' });
            graphDataPrecision = Int32.Parse(seriesDescriptions[1]);

            //get the proper precision for the pressure data
            if(series.YAxisType == AxisType.Primary)
            {
                double oneBarMark = Double.Parse(seriesDescriptions[3]);
                // Only series on the primary Y axis have their precision replaced. Get_Resolution
                // receives the units text from pressureUnitsComboBox, the second custom value and
                // the parsed precision.
                graphDataPrecision = Serial_Port_Example.DataLoggingHomePage.Get_Resolution(pressureUnitsComboBox.Text, oneBarMark, graphDataPrecision);
            }
                
            string columnText = "";
            var timeReach = timeOfInterest.AddMinutes(ReportingIntervalTimeValue);

            foreach (DataPoint point in series.Points)
            {
                // Both sides are OLE Automation dates, the same number form the chart uses for its
                // X values.
                if (point.XValue > timeOfInterest.ToOADate() && point.XValue < timeReach.ToOADate())
                {
                    double value = point.YValues[0];
                    // break keeps the first match, so later points in the same window are ignored.
                    columnText = getValueAsStringWithProperResolution(value, graphDataPrecision);
                    break;
                }
            }

            return columnText;
        }

        private string getValueAsStringWithProperResolution(double value, int resolution)
        {
            // This truncates toward zero rather than rounding. For example, 12.3456 at resolution
            // 2 becomes 1234.56, then 1234, then 12.34, and -1.239 becomes -1.23. The product is
            // rounded to six decimals first, so 4.35 (434.99999999999994 in binary) gives 435.
            double p = Math.Pow(10, resolution);
            value *= p;
            // The scaled value must fit in an int for the cast. At resolution 2, that means values
            // up to about 21,474,836 in size.
            value = (int)Math.Round(value, 6);
            value = value / p;
            // double.ToString() drops trailing zeros and uses the current culture. So 12.30 at
            // resolution 2 shows as "12.3", and some cultures use a comma as the decimal
            // separator.
            return value.ToString();
        }

        /// <summary>
        /// Handles SubreportProcessing for any subreport it is attached to. Each time it gives the
        /// subreport the ColumnHeadings table under the data source name "ColumnHeadings".
        /// </summary>
        void ColumnHeadingsSubreportProcessor(object sender, SubreportProcessingEventArgs e)
        {
            e.DataSources.Add(new ReportDataSource("ColumnHeadings", testReportDataSetObject.ColumnHeadings));
        }

        /// <summary>
        /// Copies every page of each listed PDF, in list order, into fileName, then rewrites that
        /// file with AddFooter. An input that fails shows a message and is left out of the merge.
        /// If the failure happens while counting pages, pageNumber is not advanced, so later page
        /// numbers still match the output.
        /// </summary>
        private void SilentPDF_Merge(List<string> fileList, string fileName)
        {
            PdfReader reader = null;
            Document mergedDocument = null;
            PdfCopy pdfCopyProvider = null;
            PdfImportedPage importedPage;

            try
            {
                mergedDocument = new Document();

                // FileMode.Create replaces any existing file at fileName.
                FileStream mergedStream = new FileStream(fileName, FileMode.Create);
                pdfCopyProvider = new PdfCopy(mergedDocument, mergedStream);

                //output file Open  
                mergedDocument.Open();

                int pageNumber = 0;
                foreach (string inputFile in fileList)
                {
                    int noOfPages = 0;
                    try
                    {
                        // Pages are counted with a separate reader before this file's own reader
                        // opens, so each input is opened twice.
                        noOfPages = TotalPageCount(inputFile);

                        // graphPageNumber is 1-based. With a 1-page file and a 2-page file ahead
                        // of it, the graph file starts at page 4. It is assigned only when a path
                        // contains "GraphTempFile"; otherwise it keeps its previous value.
                        if (inputFile.Contains("GraphTempFile"))
                            graphPageNumber = pageNumber + 1;             
                        
                        pageNumber += noOfPages;

                        reader = new PdfReader(inputFile);
                        //Add pages of inputFile to output file  
                        for (int i = 1; i <= noOfPages; i++)
                        {
                            importedPage = pdfCopyProvider.GetImportedPage(reader, i);
                            pdfCopyProvider.AddPage(importedPage);
                        }
                    }
                    catch//can't find the file, let the user know that this attachment will not be in the final pdf
                    {
                        MessageBox.Show("Attachment " + inputFile + " not found");
                    }
                    // reader may still be null after the first file fails, or may still point at
                    // the previous file's reader. The empty catch absorbs a failed Close in either
                    // case.
                    try
                    {
                        reader.Close();
                    }
                    catch { }
                }
                // The merged file must be closed and flushed before AddFooter reads it back from
                // disk. iTextSharp.LGPLv2.Core's Close flushes the file but leaves it open.
                mergedDocument.Close();
                mergedStream.Close();

                // Using fileName for both input and output works because AddFooter reads the whole
                // file into memory before it writes anything.
                AddFooter(fileName, fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                mergedDocument.Close();

                MessageBox.Show("Export Failed");
            }
        }

        /// <summary>
        /// Reads fileIn into memory and stamps a footer on each page through PdfStamper into a
        /// MemoryStream, then writes the result to fileOut. If anything throws, fileOut is not
        /// written, so a merged file keeps no footer.
        /// </summary>
        private void AddFooter(string fileIn, string fileOut)
        {
            try
            {
                // The print date is taken once, so every page shows the same time in the current
                // culture's long format.
                var printDateText = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();
                var bytes = File.ReadAllBytes(fileIn);

                var font = FontFactory.GetFont("Times New Roman", 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
                using (var outputBytes = new MemoryStream())
                {
                    var reader = new PdfReader(bytes);
                    using (var stamper = new PdfStamper(reader, outputBytes))
                    {
                        // PDF pages are numbered from 1 while i starts at 0, so every page
                        // reference below uses i + 1. Example: on a 5-page file the first pass
                        // stamps "Page 1 of 5" on page 1.
                        int pageCount = reader.NumberOfPages;
                        for (int i = 0; i < pageCount; i++)
                        {
                            string pageNumberText = "Page " + (i + 1).ToString() + " of " + pageCount.ToString();

                            // The graph page gets only the page number and report number, at x 590
                            // with the A3 option or 425 otherwise. It gets no print date or
                            // test-date line.
                            if(i+1 == graphPageNumber)
                            {
                                if (graphOptionsFormObject.A3RadioButton.Checked)
                                {
                                    // Coordinates are in PDF points measured from the page's
                                    // lower-left corner. The report number line sits 17 points
                                    // below the page number line.
                                    ColumnText.ShowTextAligned(
                                        stamper.GetOverContent(i + 1),
                                        Element.ALIGN_CENTER,
                                        new Phrase(pageNumberText, font),
                                        590, 35, 0);
                                    ColumnText.ShowTextAligned(
                                        stamper.GetOverContent(i + 1),
                                        Element.ALIGN_CENTER,
                                        new Phrase("Report No. " + myGuid, font),
                                        590, 18, 0);
                                }
                                else
                                {
                                    ColumnText.ShowTextAligned(
                                        stamper.GetOverContent(i + 1),
                                        Element.ALIGN_CENTER,
                                        new Phrase(pageNumberText, font),
                                        425, 35, 0);
                                    ColumnText.ShowTextAligned(
                                        stamper.GetOverContent(i + 1),
                                        Element.ALIGN_CENTER,
                                        new Phrase("Report No. " + myGuid, font),
                                        425, 18, 0);
                                }
                            }
                            else
                            {
                                // Pages other than the graph page get four lines: the page number
                                // and report number centred on x 305, and the test-date label and
                                // print date aligned left at x 34.
                                ColumnText.ShowTextAligned(
                                    stamper.GetOverContent(i + 1),
                                    Element.ALIGN_CENTER,
                                    new Phrase(pageNumberText, font),
                                    305, 50, 0);
                                ColumnText.ShowTextAligned(
                                    stamper.GetOverContent(i + 1),
                                    Element.ALIGN_LEFT,
                                    new Phrase("Print Date: " + printDateText, font),
                                    34, 34, 0);
                                ColumnText.ShowTextAligned(
                                   stamper.GetOverContent(i + 1),
                                   Element.ALIGN_LEFT,
                                   new Phrase(dateOfTestLabel.Text, font),
                                   34, 50, 0);
                                ColumnText.ShowTextAligned(
                                    stamper.GetOverContent(i + 1),
                                    Element.ALIGN_CENTER,
                                    new Phrase("Report No. " + myGuid, font),
                                    305, 18, 0);
                            }
                        }
                    }
                    // ToArray runs after the stamper's using block, because disposing the stamper
                    // is what writes the finished PDF into outputBytes.
                    bytes = outputBytes.ToArray();
                }

                File.WriteAllBytes(fileOut, bytes);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Opens its own reader, closes it after counting, and returns the page count. A missing or
        /// unreadable file throws to the caller.
        /// </summary>
        private static int TotalPageCount(string file)
        {
            // The page tree is read, so pages stored in compressed object streams are counted
            // too.
            PdfReader reader = new PdfReader(file);
            int count = reader.NumberOfPages;
            reader.Close();
            return count;
        }

        /// <summary>
        /// Renders the cover sheet RDLC, using the trimmed PO text as the PO_Field parameter and
        /// JobInfo as its data source, to coverSheetTempPDF. Errors are shown in a message box
        /// rather than thrown to the caller.
        /// </summary>
        private void createPDF_ForCoverSheet()
        {
            try
            {
                // reportViewer1 is shared by all the sections, so sources from an earlier report
                // are removed before new ones are added.
                reportViewer1.LocalReport.DataSources.Clear();

                reportViewer1.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.CoverSheet.rdlc";

                testReportDataSet.JobInfoRow row = testReportDataSetObject.JobInfo.NewJobInfoRow();

                ReportParameter[] param = new ReportParameter[1];
                // The parameter name must match one declared in CoverSheet.rdlc, or SetParameters
                // throws and the catch shows the error.
                param[0] = new ReportParameter("PO_Field", jobInfoFormObject.PO_TextBox.Text.Trim());

                reportViewer1.LocalReport.SetParameters(param);

                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("JobInfo", testReportDataSetObject.JobInfo));

                CreatePDF(coverSheetTempPDF, reportViewer1);
            }
            catch(Exception ex)
            { MessageBox.Show(ex.ToString()); }
        }

        /// <summary>
        /// Renders the notes report to notesTempPDF with the report's own page numbers hidden.
        /// AddFooter stamps "Page n of m" on every page of a merged file. Errors are not caught
        /// here.
        /// </summary>
        private void createPDF_ForNotes()
        {
            loadNotesReport(reportViewer1, true);
            // Set after loadNotesReport because that method does not set it, and the rendered
            // report needs external images enabled.
            reportViewer1.LocalReport.EnableExternalImages = true;

            CreatePDF(notesTempPDF, reportViewer1);
        }

        /// <summary>
        /// Sets the viewer to the notes report and its data sources, for the exported notes section
        /// and for Notes ▸ Preview notes page. The export hides the report's own page numbers.
        /// </summary>
        public void loadNotesReport(ReportViewer viewer, bool hidePageNumbers)
        {
            // The viewer may still hold another report's sources, so they are cleared before the
            // notes sources are added.
            viewer.LocalReport.DataSources.Clear();

            viewer.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.NoteReport.rdlc";

            viewer.LocalReport.DataSources.Add(new ReportDataSource("Points", testReportDataSetObject.PrimaryPoints));
            viewer.LocalReport.DataSources.Add(new ReportDataSource("JobInfo", testReportDataSetObject.JobInfo));
            viewer.LocalReport.DataSources.Add(new ReportDataSource("Notes", testReportDataSetObject.Notes));

            viewer.LocalReport.DataSources.Add(new ReportDataSource("HeaderInfo", testReportDataSetObject.HeaderInfo));

            ReportParameter[] param = new ReportParameter[2];
            // SourceName always receives a single space here.
            param[0] = new ReportParameter("SourceName", " ", false);
            param[1] = new ReportParameter("HidePageNumbers", hidePageNumbers ? "true" : "false", false);
            // Parameters are set after ReportEmbeddedResource because they have to exist in the
            // loaded report definition.
            viewer.LocalReport.SetParameters(param);

            viewer.SetDisplayMode(DisplayMode.PrintLayout);
            viewer.ZoomMode = ZoomMode.PageWidth;
        }

        /// <summary>
        /// Renders the sign-off sheet to signOffTempPDF with the same four sources as the notes
        /// report plus Technicians. It sets no parameters and catches no errors.
        /// </summary>
        private void createPDF_ForSignOffSheet()
        {
            reportViewer1.LocalReport.DataSources.Clear();

            reportViewer1.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.SignOffSheetReport.rdlc";
            reportViewer1.LocalReport.EnableExternalImages = true;

            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Points", testReportDataSetObject.PrimaryPoints));
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("JobInfo", testReportDataSetObject.JobInfo));
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Notes", testReportDataSetObject.Notes));

            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("HeaderInfo", testReportDataSetObject.HeaderInfo));
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Technicians", testReportDataSetObject.Technicians));

            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.PageWidth;


            CreatePDF(signOffTempPDF, reportViewer1);
        }
   }
}
