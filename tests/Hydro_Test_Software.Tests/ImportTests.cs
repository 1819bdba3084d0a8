using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using Hydro_Test_Software;
using Xunit;

namespace Hydro_Test_Software.Tests
{
    /// <summary>
    /// File ▸ Import data file: a .dat file holding an XML-serialised Logging_Run, and Show/Hide
    /// points on the graph it makes.
    /// </summary>
    public class ImportTests
    {
        static readonly DateTime Start = new DateTime(2024, 3, 15, 10, 0, 0);

        /// <summary>
        /// A logging run as the data logger uploads it: the 24-byte header (10 s period, start time)
        /// and the samples. A layout token "p" is one record (pressure 1000 falling by 1 per record, or
        /// 30 °C when the first variable is a temperature; then 25 and 20 °C), "HH:mm" a 12-byte time
        /// stamp packet, any other number a record whose second variable (RTD A) reads that value.
        /// </summary>
        static Logging_Run MakeRun(int variables, bool firstIsTemperature, string layout)
        {
            Logging_Run run = new Logging_Run();
            run.GaugeIdObject = new GaugeId { Make = "Welberen", Model = "Hydro", SerialNumber = "SIM7", FirmwareRevision = "3.0" };
            run.DeviceFullScale = 3000;
            run.DeviceResolution = 1;
            run.DeviceNumberOfVarariables = variables;
            run.FirstMeasuredQuantityIsTemperature = firstIsTemperature;
            BitConverter.GetBytes(-100.1f).CopyTo(run.Header.ByteBuffer, 0);
            BitConverter.GetBytes(10).CopyTo(run.Header.ByteBuffer, 4);
            BitConverter.GetBytes((short)0).CopyTo(run.Header.ByteBuffer, 16);
            TimeBytes(Start).CopyTo(run.Header.ByteBuffer, 18);

            List<byte> data = new List<byte>();
            float pressure = 1000;
            foreach (string token in layout.Split(' '))
            {
                if (token.Contains(":"))
                {
                    data.AddRange(BitConverter.GetBytes(-100.2f));
                    data.AddRange(TimeBytes(Start.Date + TimeSpan.Parse(token)));
                    data.AddRange(new byte[] { 0xFF, 0xFF });
                    continue;
                }
                float[] record = { firstIsTemperature ? 30 : pressure--, token == "p" ? 25 : float.Parse(token, CultureInfo.InvariantCulture), 20 };
                foreach (float value in record.Take(variables)) data.AddRange(BitConverter.GetBytes(value));
            }
            data.CopyTo(run.DataByteBuffer);
            run.SizeOfRunInBytesWithHeaderRemoved = (uint)data.Count;
            run.SizeOfRunInDoubleWordWithHeaderRemoved = (uint)data.Count / 4;
            run.TotalSizeOfRunInBytes = (uint)data.Count + Logging_Header.SizeInBytes;
            return run;
        }

        static byte[] TimeBytes(DateTime t)
        {
            // Day and month count from the header's base of 31 Dec 1999, so the month is written less one.
            return new byte[] { (byte)t.Second, (byte)t.Minute, (byte)t.Hour, (byte)t.Day, (byte)(t.Month - 1), (byte)(t.Year - 2000) };
        }

        static string WriteRun(int variables, bool firstIsTemperature, string layout)
        {
            string path = Path.Combine(Path.GetTempPath(), "Session1_SNSIM7_" + Guid.NewGuid().ToString("N") + ".dat");
            using (FileStream file = File.Create(path))
            {
                new XmlSerializer(typeof(Logging_Run)).Serialize(file, MakeRun(variables, firstIsTemperature, layout));
            }
            return path;
        }

        static string Times(IEnumerable<double> oaDates)
        {
            return string.Join(" ", oaDates.Select(x => DateTime.FromOADate(x).ToString("HH:mm:ss", CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void ImportingADataFileGraphsTheChosenVariablesUnderTheGauge()
        {
            string file = WriteRun(3, false, "p p p 10:30 p p");
            List<string> asked = new List<string>();
            using (PressureTestPage page = Repo.StoppedPage())
            using (new DialogAnswerer(form =>
            {
                // The user leaves out RTD B.
                asked.Add(form.Text);
                ((CheckBox)form.Controls["thirdVariableCheckBox"]).Checked = false;
                ((Button)form.Controls["okButton"]).PerformClick();
            }))
            {
                Assert.True(page.importDataFile(file));

                Assert.Equal(new[] { "Choose Displayed Variables" }, asked);
                WelberenGaugeClass gauge = page.WelberenGaugeList.Single();
                Assert.Equal("Hydro SIM7", gauge.statusPanel.IdLabel.Text);
                Assert.True(page.devicePanel.Controls.Contains(gauge.statusPanel));

                List<measurementPanel> measurements = gauge.statusPanel.listOfMeasurementPanels;
                Assert.Equal(new[] { "Pressure", "RTD A" }, measurements.Select(m => m.measurementDesciptionString));
                Assert.Equal(measurements.Select(m => m.PointsSeries), page.pressureTestGraphPanel.pressureChart.Series.Cast<Series>().Skip(1));
                Assert.All(measurements, m => Assert.Equal(m.PointsSeries.Color, m.keyPanel.BackColor));
                Assert.Equal(2, measurements.Select(m => m.PointsSeries.Color).Distinct().Count());

                Series pressure = measurements[0].PointsSeries;
                Assert.Equal(new double[] { 1000, 999, 998, 997, 996 }, pressure.Points.Select(p => p.YValues[0]));
                Assert.Equal("10:00:00 10:00:10 10:00:20 10:30:00 10:30:10", Times(pressure.Points.Select(p => p.XValue)));

                Assert.Equal("Start: " + Start.ToLongTimeString(), page.startOfLogLabel.Text);
                Assert.Equal("End: " + new DateTime(2024, 3, 15, 10, 30, 10).ToLongTimeString(), page.recordingIntevalAndEndOfLogLabel.Text);
                Assert.Equal("Total Elapsed Time: 0:30:10", page.totalElapsedTimeLabel.Text);
            }
        }

        [Fact]
        public void ShowPointsTogglesTheMarkersOfEverySeries()
        {
            using (PressureTestPage page = Repo.StoppedPage())
            using (new DialogAnswerer())
            {
                Assert.True(page.importDataFile(WriteRun(2, false, "p p p")));
                IEnumerable<DataPoint> points = page.pressureTestGraphPanel.pressureChart.Series.Cast<Series>().SelectMany(s => s.Points);
                Assert.Equal(6, points.Count());

                page.showPointsToolStripMenuItem.PerformClick();
                Assert.Equal("Hide Points", page.showPointsToolStripMenuItem.Text);
                Assert.All(points, p => Assert.Equal(MarkerStyle.Circle, p.MarkerStyle));

                page.showPointsToolStripMenuItem.PerformClick();
                Assert.Equal("Show Points", page.showPointsToolStripMenuItem.Text);
                Assert.All(points, p => Assert.Equal(MarkerStyle.None, p.MarkerStyle));
            }
        }

        /// <summary>
        /// Samples are timed from the run's start until a time stamp packet, then from the last
        /// packet, one period (10 s) per record.
        /// </summary>
        [Theory]
        [InlineData("p p 10:05 p p", "10:00:00 10:00:10 10:05:00 10:05:10")]
        [InlineData("10:05 p p", "10:05:00 10:05:10")]
        [InlineData("p 10:05 10:20 p p", "10:00:00 10:20:00 10:20:10")]
        [InlineData("p p 10:05", "10:00:00 10:00:10")]
        public void SamplesAfterATimeStampAreTimedFromIt(string layout, string times)
        {
            foreach (bool firstIsTemperature in new[] { false, true })
            {
                Logging_Run run = MakeRun(3, firstIsTemperature, layout);
                run.ProcessByteBufferFromFile(run.DataByteBuffer);
                SerializablePointsSeriesClass series = new SerializablePointsSeriesClass(run, firstIsTemperature ? "Temp" : "Pressure", null);
                Assert.Equal(times, Times(series.Points.Select(p => p.X)));
            }
        }

        /// <summary>
        /// A temperature outside (-40, 250) is dropped, that reading only: the later temperatures of
        /// the same series and the other series keep their points (RTD A, then the same readings as
        /// RTD B).
        /// </summary>
        [Theory]
        [InlineData("-39.9 249.9 25", "-39.9 249.9 25")]
        [InlineData("25 250 25", "25 25")]
        [InlineData("-40 25 25", "25 25")]
        [InlineData("25 NaN 25", "25 25")]
        public void TemperaturesOutOfRangeAreDropped(string rtdA, string kept)
        {
            using (PressureTestPage page = Repo.LivePage())
            {
                page.temperatureUnitsComboBox.SelectedItem = "°C";
                Logging_Run run = MakeRun(3, false, rtdA);
                run.ProcessByteBufferFromFile(run.DataByteBuffer);

                string Values(string description) =>
                    string.Join(" ", new SerializablePointsSeriesClass(run, description, page).Points.Select(p => ((float)p.Y).ToString(CultureInfo.InvariantCulture)));
                Assert.Equal(kept, Values("RTD A"));
                Assert.Equal("20 20 20", Values("RTD B"));
                Assert.Equal("1000 999 998", Values("Pressure"));

                for (int record = 0; record < 3; record++) Buffer.BlockCopy(run.DataByteBuffer, record * 12 + 4, run.DataByteBuffer, record * 12 + 8, 4);
                run.ProcessByteBufferFromFile(run.DataByteBuffer);
                Assert.Equal(kept, Values("RTD B"));
            }
        }

        /// <summary>
        /// Graphing is limited to six measurements, those of earlier imports included: a third run
        /// brings only the one measurement left, and the user is told.
        /// </summary>
        [Fact]
        public void ImportsStopAtSixGraphedMeasurements()
        {
            using (PressureTestPage page = Repo.StoppedPage())
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                Assert.True(page.importDataFile(WriteRun(2, false, "p p")));
                Assert.True(page.importDataFile(WriteRun(3, false, "p p")));
                Assert.True(page.importDataFile(WriteRun(3, false, "p p")));
                Assert.Equal(new[] { 2, 3, 1 }, page.WelberenGaugeList.Select(g => g.statusPanel.listOfMeasurementPanels.Count));
                Assert.Equal(new[] { "Measurement import failed, graphing is limited to six measurements" }, answerer.Messages);
            }
        }

        /// <summary>
        /// Trimming a run keeps the samples from the start to the end time on the run's sample grid
        /// (10 s); a start or end before the run's start leaves the start where it is.
        /// </summary>
        [Theory]
        [InlineData(10, 30, "10:00:10", 3)]
        [InlineData(-60, 20, "10:00:00", 3)]
        [InlineData(0, -60, "10:00:00", 1)]
        public void TrimmingKeepsTheSamplesBetweenTheTimes(int startSeconds, int endSeconds, string start, int samples)
        {
            Logging_Run run = MakeRun(3, false, "p p p p p");
            run.ProcessByteBufferFromFile(run.DataByteBuffer);
            Assert.True(Task.Run(() => run.TrimLoggingRun(Start.AddSeconds(startSeconds), Start.AddSeconds(endSeconds))).Wait(10000));
            Assert.Equal(start, run.Header.RunStartTimeStamp.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
            Assert.Equal((uint)samples * 3, run.SizeOfRunInDoubleWordWithHeaderRemoved);
        }

        /// <summary>
        /// On a °F page every imported temperature is converted once: RTD A/B of a pressure run by the
        /// import, a run whose first variable is a temperature (all its series read it) by the page.
        /// </summary>
        [Theory]
        [InlineData(false, "°F", "77 68")]
        [InlineData(true, "°F", "86 86 86")]
        [InlineData(false, "°C", "25 20")]
        public void ImportedTemperaturesAreConvertedToFahrenheitOnce(bool firstIsTemperature, string units, string temperatures)
        {
            using (PressureTestPage page = Repo.StoppedPage())
            using (new DialogAnswerer())
            {
                page.temperatureUnitsComboBox.SelectedItem = units;
                // A pressure already on the page (as after a recording): importDataFile rescales the
                // pressure axis from it, and a temperature run brings none.
                page.listOfAllPressureValues.Add(new DataPoint(Start.ToOADate(), 1000));
                Assert.True(page.importDataFile(WriteRun(3, firstIsTemperature, "p")));
                Assert.Equal(temperatures, string.Join(" ", page.listOfAllTemperatureValues.Select(p => p.YValues[0].ToString(CultureInfo.InvariantCulture))));
            }
        }
    }
}
