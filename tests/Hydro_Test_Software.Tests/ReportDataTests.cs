using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using Data_Management_Software;
using Hydro_Test_Software;
using iTextSharp.text.pdf;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace Hydro_Test_Software.Tests
{
    /// <summary>
    /// The report data and its pages: View data ▸ Preview points and Set reporting interval,
    /// Graph ▸ Print, Notes ▸ Preview notes page and the section PDFs that Report ▸
    /// Preview/Export merge.
    /// </summary>
    public class ReportDataTests
    {
        static readonly DateTime Start = new DateTime(2024, 3, 15, 10, 0, 0);

        /// <summary>
        /// A page holding one pressure gauge (Welberen Hydro SIM7, 1000 PSI, resolution 2), imported as
        /// File ▸ Import does from a one-variable run logged once a minute from Start: minute i reads
        /// 500.4567 + i. More gauges are imported the same way as SIM8, SIM9 and so on.
        /// </summary>
        static PressureTestPage PageWithRun(int samples, int gauges = 1)
        {
            PressureTestPage page = Repo.StoppedPage();
            for (int g = 0; g < gauges; g++)
                ImportRun(page, samples, "SIM" + (7 + g));
            page.jobInfoFormObject = new SetJobInfoForm();
            page.jobInfoFormObject.jobTitleComboBox.Text = "Job 7";
            page.jobInfoFormObject.PO_TextBox.Text = "PO-7";
            page.jobInfoFormObject.technicainsComboBox.Text = "Ann,Bob";
            return page;
        }

        static void ImportRun(PressureTestPage page, int samples, string serialNumber)
        {
            Logging_Run run = new Logging_Run();
            run.GaugeIdObject = new GaugeId { Make = "Welberen", Model = "Hydro", SerialNumber = serialNumber, FirmwareRevision = "3.0" };
            run.DeviceFullScale = 1000;
            run.DeviceResolution = 2;
            run.DeviceNumberOfVarariables = 1;
            BitConverter.GetBytes(-100.1f).CopyTo(run.Header.ByteBuffer, 0);
            BitConverter.GetBytes(60).CopyTo(run.Header.ByteBuffer, 4);
            BitConverter.GetBytes((short)0).CopyTo(run.Header.ByteBuffer, 16);
            // Day and month count from the header's base of 31 Dec 1999, so the month is written less one.
            new byte[] { 0, 0, 10, 15, 2, 24 }.CopyTo(run.Header.ByteBuffer, 18);
            for (int i = 0; i < samples; i++)
                BitConverter.GetBytes(500.4567f + i).CopyTo(run.DataByteBuffer, 4 * i);
            run.SizeOfRunInBytesWithHeaderRemoved = (uint)(4 * samples);
            run.SizeOfRunInDoubleWordWithHeaderRemoved = (uint)samples;
            run.TotalSizeOfRunInBytes = (uint)(4 * samples) + Logging_Header.SizeInBytes;

            string path = Path.Combine(Repo.TempFolder(), "Session1_SN" + serialNumber + ".dat");
            using (FileStream file = File.Create(path))
                new XmlSerializer(typeof(Logging_Run)).Serialize(file, run);
            Assert.True(page.importDataFile(path));
        }

        /// <summary>Runs a menu item's handler (an imported page leaves the viewing menus disabled).</summary>
        static void Click(PressureTestPage page, string menuItem)
        {
            Repo.Call(page, menuItem + "_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Reads each dialog that opens, then closes it even when the reading throws (asserting in
        /// there would leave the dialog open): the test asserts what was read afterwards.
        /// </summary>
        static DialogAnswerer Reading(Action<Form> read)
        {
            return new DialogAnswerer(form =>
            {
                try { read(form); }
                finally { form.Close(); }
            });
        }

        /// <summary>Renders a viewer's report as the program's CreatePDF does; gives the warnings (a failed subreport leaves one).</summary>
        static string Render(ReportViewer viewer)
        {
            string mimeType, encoding, extension;
            string[] streams;
            Warning[] warnings;
            byte[] pdf = viewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streams, out warnings);
            return pdf.Length > 0 ? string.Join(", ", warnings.Select(w => w.Message)) : "empty";
        }

        static string Row(testReportDataSet.PointsRow row)
        {
            return string.Join("|", row.dateTime, row.ColumnOneData, row.ColumnTwoData, row.ColumnThreeData, row.ColumnFourData, row.ColumnFiveData, row.ColumnSixData);
        }

        [Fact]
        public void PreviewPointsListsTheRowsAtTheIntervalChosenInTheDialog()
        {
            string rendered = null;
            using (PressureTestPage page = PageWithRun(31))
            using (Reading(form => rendered = Render(Repo.Field<ReportViewer>(form, "reportViewer1"))))
            {
                Click(page, "setReportingIntervalToolStripMenuItem");
                Form intervalForm = Repo.Field<Form>(page, "SetIntervalFormObject");
                ((ComboBox)intervalForm.Controls["reportingIntervalComboBox"]).SelectedItem = "10";
                ((Button)intervalForm.Controls["okButton"]).PerformClick();
                Assert.Equal(10, page.ReportingIntervalTimeValue);
                Assert.Equal(10, page.firstHourSampleRate);

                Click(page, "previewPointsDataToolStripMenuItem");
                Assert.Equal("", rendered);

                // Each row shows the first reading after its time (the one on the time is skipped),
                // cut to the gauge's two decimals; the 10:30 row has no reading after it.
                string[] expected = { "10:00|501.45", "10:10|511.45", "10:20|521.45", "10:30|" };
                Assert.Equal(expected.Select(e => Start.Date.Add(TimeSpan.Parse(e.Split('|')[0])).ToString() + "|" + e.Split('|')[1] + "| | | | | "),
                    page.testReportDataSetObject.Points.Select(Row));
                Assert.Equal(new[] { "Pressure|SIM7|PSI" }, page.testReportDataSetObject.ColumnHeadings.Select(h => h.Name + "|" + h.SerialNumber + "|" + h.Units));
            }
        }

        /// <summary>
        /// A live reading parsed from the gauge's text, such as 4.35 PSI, whose value times 100 falls
        /// just below the whole number in binary (434.99999999999994), shows as read.
        /// </summary>
        [Fact]
        public void PreviewPointsShowsATwoDecimalReadingAsRead()
        {
            using (PressureTestPage page = PageWithRun(31))
            using (Reading(form => { }))
            {
                page.WelberenGaugeList[0].statusPanel.primaryMeasurementPanel.PointsSeries.Points[1].YValues[0] = 4.35;
                Click(page, "previewPointsDataToolStripMenuItem");
                Assert.Equal("4.35", page.testReportDataSetObject.Points.First().ColumnOneData);
            }
        }

        /// <summary>
        /// Rows run from the start of the log at the reporting interval, or, when data outside a shown
        /// test window is excluded, from the window's start at the first-hour rate for its first hour
        /// (the whole window when it is an hour or less) and then at the interval, the end included.
        /// </summary>
        [Theory]
        [InlineData(false, true, 10, 55, "0 15 30 45 60 75 90 105 120 135 150")]
        [InlineData(true, false, 10, 55, "0 15 30 45 60 75 90 105 120 135 150")]
        [InlineData(true, true, 10, 55, "10 15 20 25 30 35 40 45 50 55")]
        [InlineData(true, true, 0, 150, "0 5 10 15 20 25 30 35 40 45 50 55 60 75 90 105 120 135 150")]
        public void PointsRowsFollowTheIntervalTheFirstHourRateAndTheTestWindow(bool exclude, bool windowShown, int windowStart, int windowEnd, string offsets)
        {
            using (PressureTestPage page = Repo.LivePage())
            {
                page.Show();
                page.testWindowPanel.Visible = windowShown;
                page.excludeDataOutSideOfTestWindow = exclude;
                page.startOfTestPoint = new DataPoint(Start.AddMinutes(windowStart).ToOADate(), 0);
                page.endOfTestPoint = new DataPoint(Start.AddMinutes(windowEnd).ToOADate(), 0);
                page.StartOfLogTimeStamp = Start;
                page.EndOfLogDateTimeStamp = Start.AddMinutes(160);
                page.ReportingIntervalTimeValue = 15;
                page.firstHourSampleRate = 5;
                page.testReportDataSetObject = new testReportDataSet();

                Repo.Call(page, "loadPointsDataIntoTestReportDataset", new Chart());

                Assert.Equal(offsets.Split(' ').Select(m => Start.AddMinutes(int.Parse(m)).ToString()), page.testReportDataSetObject.Points.Select(r => r.dateTime));
            }
        }

        /// <summary>
        /// A column holds the first reading strictly inside (row time, row time + interval), cut (not
        /// rounded) to the resolution: a pressure's from its range and the pressure units, a
        /// temperature's one decimal. No reading gives "", a missing series " ".
        /// </summary>
        [Fact]
        public void PointsColumnsHoldTheFirstReadingAfterTheRowTimeCutToTheResolution()
        {
            Series Make(AxisType axis, string properties, params object[] minutesAndValues)
            {
                Series series = new Series { YAxisType = axis, CustomProperties = properties };
                for (int i = 0; i < minutesAndValues.Length; i += 2)
                    series.Points.Add(new DataPoint(Start.AddMinutes((double)minutesAndValues[i]).ToOADate(), (double)minutesAndValues[i + 1]));
                return series;
            }

            using (PressureTestPage page = Repo.LivePage())
            {
                Chart chart = new Chart();
                chart.Series.Add(new Series());
                chart.Series.Add(Make(AxisType.Primary, "resolution=2,range=1000", 0.0, 99.0, 0.5, 12.3456, 1.0, 13.0, 20.0, -1.239, 45.0, 7.0));
                chart.Series.Add(Make(AxisType.Secondary, "resolution=1,range=1000", 1.0, 68.79, 44.9, 70.05));
                page.StartOfLogTimeStamp = Start;
                page.EndOfLogDateTimeStamp = Start.AddMinutes(45);
                page.ReportingIntervalTimeValue = 15;
                page.testReportDataSetObject = new testReportDataSet();

                Repo.Call(page, "loadPointsDataIntoTestReportDataset", chart);
                Assert.Equal(new[] { "0|12.34|68.7", "15|-1.23|", "30||70", "45||" }.Select(r => Start.AddMinutes(int.Parse(r.Split('|')[0])) + r.Substring(r.IndexOf('|')) + "| | | | "),
                    page.testReportDataSetObject.Points.Select(Row));

                // In bar a 1000 PSI range shows 68.9 bar: Get_Resolution gives three decimals.
                page.pressureUnitsComboBox.SelectedValue = 1;
                page.testReportDataSetObject = new testReportDataSet();
                Repo.Call(page, "loadPointsDataIntoTestReportDataset", chart);
                Assert.Equal("12.345", page.testReportDataSetObject.Points.First().ColumnOneData);
            }
        }

        /// <summary>
        /// Graph ▸ Print shows the A4 (or A3) graph report with the chart image, the page's labels and
        /// the key of the measurements; the Loggers subreport gets its data.
        /// </summary>
        [Fact]
        public void PrintShowsTheGraphReportWithTheChartAndThePageLabels()
        {
            using (PressureTestPage page = PageWithRun(31))
            {
                Dictionary<string, string> parameters = null;
                string report = null;
                byte[] image = null;
                string rendered = null;
                using (Reading(form =>
                {
                    LocalReport local = ((PrintGraphForm)form).reportViewer1.LocalReport;
                    report = local.ReportEmbeddedResource;
                    parameters = Repo.Field<Dictionary<string, ReportParameter>>(local, "parameterValues").ToDictionary(p => p.Key, p => p.Value.Values[0]);
                    image = page.testReportDataSetObject.Charts.Single().PressureTemperatureChartImage;
                    rendered = Render(((PrintGraphForm)form).reportViewer1);
                }))
                {
                    Click(page, "printToolStripMenuItem");
                    Assert.Equal("Hydro_Test_Software.GraphA4.rdlc", report);
                    Assert.Equal("", rendered);
                    Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, image.Take(4));
                    Assert.Equal(38, parameters.Count);
                    Assert.Equal("Job 7", parameters["clientJobLabel"]);
                    Assert.Equal("Test Date: " + Start.ToLongDateString(), parameters["dateOfTestLabel"]);
                    Assert.Equal("Start: " + Start.ToLongTimeString(), parameters["startOfLogLabel"]);
                    Assert.Equal("End: " + Start.AddMinutes(30).ToLongTimeString(), parameters["endOfLogLabel"]);
                    Assert.Equal("Welberen Hydro SIM7", parameters["makeModelSerialNumberLabel"]);
                    Assert.Equal(" |Welberen Hydro SIM7| | ", string.Join("|", parameters["loggersLine1"], parameters["loggersLine2"], parameters["loggersLine3"], parameters["loggersLine4"]));
                    Assert.Equal("Pressure|SIM7| | ", string.Join("|", parameters["parameterNameForKey1"], parameters["serialNumberForKey1"], parameters["parameterNameForKey2"], parameters["serialNumberForKey2"]));
                    Assert.Equal("Pressure (PSI)", parameters["PressureAxisLabel"]);
                    Assert.Equal("Reporting Interval: 15 Min", parameters["recordingInterval"]);
                    Assert.Equal("False", parameters["showTestWindow"]);

                    page.graphOptionsFormObject.A3RadioButton.Checked = true;
                    Click(page, "printToolStripMenuItem");
                    Assert.Equal("Hydro_Test_Software.GraphA3.rdlc", report);
                }
            }
        }

        /// <summary>
        /// Graph ▸ Print with more gauges than the graph report has logger lines (four): the report
        /// opens with the first four loggers, and the export's graph section is made.
        /// </summary>
        [Fact]
        public void PrintShowsTheFirstLoggersWhenMoreGaugesThanTheReportHasLinesFor()
        {
            using (PressureTestPage page = PageWithRun(31, 5))
            {
                Dictionary<string, string> parameters = null;
                using (DialogAnswerer answerer = Reading(form => parameters = Repo.Field<Dictionary<string, ReportParameter>>(((PrintGraphForm)form).reportViewer1.LocalReport, "parameterValues").ToDictionary(p => p.Key, p => p.Value.Values[0])))
                {
                    Click(page, "printToolStripMenuItem");
                    Assert.Empty(answerer.Messages);
                }
                Assert.NotNull(parameters);
                Assert.Equal("Logger1: Welberen,Hydro,SIM7|Logger4: Welberen,Hydro,SIM10", parameters["loggersLine1"] + "|" + parameters["loggersLine4"]);
                Assert.Equal("Pressure|SIM11", parameters["parameterNameForKey5"] + "|" + parameters["serialNumberForKey5"]);
                Assert.Equal(" | ", parameters["parameterNameForKey6"] + "|" + parameters["serialNumberForKey6"]);
                // Report ▸ Export builds its graph section from the same lines and slots.
                Directory.SetCurrentDirectory(Repo.MakeDrive());
                Repo.Call(page, "createPDF_ForGraph");
            }
        }

        /// <summary>
        /// Notes ▸ Preview notes page lists the notes in order, a ticked note with its time stamp.
        /// </summary>
        [Fact]
        public void PreviewNotesShowsEachNoteWithItsTimeStampWhenTicked()
        {
            using (PressureTestPage page = PageWithRun(31))
            {
                foreach (bool stamp in new[] { true, false })
                {
                    Repo.Call(page, "addANote");
                    noteEntryForm note = Application.OpenForms.OfType<noteEntryForm>().Last();
                    note.noteTextBox.Text = stamp ? "Pump on" : "Valve closed";
                    note.includeTimeStampCheckBox.Checked = stamp;
                    ((Button)note.Controls["button1"]).PerformClick();
                }

                string[] notes = null;
                string rendered = null;
                using (Reading(form =>
                {
                    notes = page.testReportDataSetObject.Notes.Select(n => n.noteNumber + " " + n.text).ToArray();
                    rendered = Render(Repo.Field<ReportViewer>(form, "reportViewer1"));
                }))
                {
                    Click(page, "previewNotesPageToolStripMenuItem");
                }
                Assert.Equal("", rendered);
                // A note is anchored to the first pressure reading, at the start of the log.
                Assert.Equal(new[] { "1 " + Start.ToLongTimeString() + " " + Start.ToShortDateString() + " Pump on", "2 Valve closed" }, notes);
            }
        }

        /// <summary>
        /// Report ▸ Preview/Export first write each section as a PDF under C:\ProgramData (here a
        /// temporary folder) from the report data: cover sheet, data, notes, sign-off sheet, graph.
        /// </summary>
        [Fact]
        public void EachSectionPdfIsWrittenWithItsValues()
        {
            string folder = Repo.TempFolder();
            string programData = Path.Combine(folder, "C:", "ProgramData");
            Directory.CreateDirectory(programData);
            string current = Directory.GetCurrentDirectory();
            using (PressureTestPage page = PageWithRun(31))
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                Repo.Call(page, "addANote");
                noteEntryForm note = Application.OpenForms.OfType<noteEntryForm>().Last();
                note.noteTextBox.Text = "Valve closed";
                ((Button)note.Controls["button1"]).PerformClick();
                try
                {
                    Repo.Call(page, "loadtestReportDataSetObject");
                    foreach (string section in new[] { "CoverSheet", "Data", "Notes", "SignOffSheet", "Graph" })
                    {
                        // CreatePDF changes into C:\ProgramData, which MONO_IOMAP finds below the current folder.
                        Directory.SetCurrentDirectory(folder);
                        Repo.Call(page, "createPDF_For" + section);
                    }
                }
                finally
                {
                    Directory.SetCurrentDirectory(current);
                }
                Assert.Empty(answerer.Messages);
            }

            string Text(string file)
            {
                PdfReader reader = new PdfReader(Path.Combine(programData, file));
                return string.Concat(Enumerable.Range(1, reader.NumberOfPages).Select(i => Encoding.GetEncoding(28591).GetString(reader.GetPageContent(i))));
            }
            Assert.Contains("(PO_Field: PO-7)", Text("CoverSheetTempFile"));
            Assert.Contains("(jobTitle: Job 7)", Text("CoverSheetTempFile"));
            Assert.Contains("(501.45)", Text("DataTempFile"));
            Assert.Contains("(HidePageNumbers: true)", Text("DataTempFile"));
            Assert.Contains("(text: Valve closed)", Text("NotesTempFile"));
            Assert.Contains("(Ann)", Text("SignOffTempFile"));
            Assert.Contains("(Bob)", Text("SignOffTempFile"));
            Assert.Contains("(serialNumberForKey1: SIM7)", Text("GraphTempFile"));
            Assert.Contains("/Subtype/Image", Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(Path.Combine(programData, "GraphTempFile"))));
        }
    }
}
