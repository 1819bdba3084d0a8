using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Hydro_Test_Software;
using Serial_Port_Example;
using Xunit;
using WinControl = System.Windows.Forms.Control;

namespace Hydro_Test_Software.Tests
{
    /// <summary>
    /// The data-logger window (File ▸ Upload data from device) against simulated loggers: finding and
    /// connecting them (J6), logging sessions and deleting them (J7), device options (J8) and the
    /// firmware check on connect (J9).
    /// </summary>
    public class LoggerTests
    {
        /// <summary>
        /// The C: tree the window reads its firmware folder from, made once; every connect looks
        /// there, and fails without it.
        /// </summary>
        static readonly string Drive = Repo.MakeDrive();

        static T Field<T>(object form, string name) => Repo.Field<T>(form, name);

        static void Click(object form, string handler) => Repo.Call(form, handler, null, EventArgs.Empty);

        static DataLoggingHomePage Connected()
        {
            Directory.SetCurrentDirectory(Drive);
            DataLoggingHomePage logger = new DataLoggingHomePage();
            Assert.Equal(1, Repo.Call(logger, "CheckForDevices"));
            return logger;
        }

        static void SetInterval(DataLoggingHomePage logger, int position)
        {
            Field<TrackBar>(logger, "trackBar1").Value = position;
            Click(logger, "trackBar1_Scroll");
        }

        static string Interval(DataLoggingHomePage logger) =>
            Field<TextBox>(logger, "intervalTextBox").Text + " " + Field<Label>(logger, "loggingIntervalUnits").Text;

        static string StateButton(DataLoggingHomePage logger) => Field<Button>(logger, "loggingStateButton").Text;

        /// <summary>
        /// The user's path: the menu opens the window, which finds the logger by itself; a session is
        /// started at one second, stopped, uploaded, ticked and imported, and its points land on the
        /// page at the times they were logged.
        /// </summary>
        [Fact]
        public void UploadDataFromDeviceImportsTheTickedSessionOntoThePage()
        {
            using (new SimulatedGauge(25))
            using (PressureTestPage page = Repo.StoppedPage())
            {
                Directory.SetCurrentDirectory(Drive);
                DataLoggingHomePage logger = null;
                DateTime started = default(DateTime), stopped = default(DateTime);
                List<string> messages = new List<string>(), states = new List<string>();
                Stopwatch watch = Stopwatch.StartNew();
                using (DialogAnswerer answerer = new DialogAnswerer(form =>
                {
                    if (form is ChooseDisplayedVariableForm)
                    {
                        ((Button)form.Controls["okButton"]).PerformClick();
                    }
                    else if (form is DataLoggingHomePage && watch.ElapsedMilliseconds > 30000)
                    {
                        form.Close();
                    }
                    else if (form is DataLoggingHomePage && logger == null && ((DataLoggingHomePage)form).WeAreAlreadyConnected)
                    {
                        // Asserts wait until the dialogs are done: a throw here would end in the message loop.
                        logger = (DataLoggingHomePage)form;
                        states.Add(Interval(logger));
                        started = DateTime.Now;
                        Click(logger, "loggingStateButton_Click");
                        states.Add(StateButton(logger));
                        DialogAnswerer.Pump(4500);
                        stopped = DateTime.Now;
                        Click(logger, "loggingStateButton_Click");
                        Click(logger, "uploadButton_Click");
                        logger.ArrayOfLoggingRuns[0].LoggingRunSessionInfo.checkbox.Checked = true;
                        using (DialogAnswerer inner = new DialogAnswerer(f => { }))
                        {
                            Click(logger, "saveSelectedButton_Click");
                            messages.AddRange(inner.Messages);
                        }
                    }
                }))
                {
                    try
                    {
                        Click(page, "uploadDataFromDeviceToolStripMenuItem_Click");
                    }
                    finally
                    {
                        if (logger != null) Field<Timer>(logger, "checkforDisconnectTimer").Stop();
                    }
                    messages.AddRange(answerer.Messages);
                }

                Assert.NotNull(logger);
                Assert.Equal(new[] { "1 Secs", "Stop Session" }, states);
                Assert.Equal(new[] { "Imported 1 session" }, messages);
                Logging_Run run = logger.ArrayOfLoggingRuns[0];
                Assert.StartsWith("Session 1: " + run.Header.RunStartTimeStamp + " to ", run.LoggingRunSessionInfo.checkbox.Text);

                WelberenGaugeClass gauge = page.WelberenGaugeList.Single();
                Assert.Equal("Hydro SIM25", gauge.statusPanel.IdLabel.Text);
                Series pressure = gauge.statusPanel.listOfMeasurementPanels.Single(m => m.measurementDesciptionString.Contains("Pressure")).PointsSeries;
                Assert.Contains(pressure, page.pressureTestGraphPanel.pressureChart.Series);
                List<DateTime> times = pressure.Points.Select(p => DateTime.FromOADate(p.XValue)).ToList();
                Assert.InRange(times.Count, 4, 7);
                Assert.InRange(times.First(), started.AddSeconds(-1.5), started.AddSeconds(1.5));
                Assert.InRange(times.Last(), stopped.AddSeconds(-1.5), stopped.AddSeconds(1.5));
                Assert.All(times.Skip(1).Zip(times, (b, a) => (b - a).TotalSeconds), step => Assert.Equal(1, step, 3));
                Assert.All(pressure.Points, p => Assert.InRange(p.YValues[0], 590, 610));
            }
        }

        /// <summary>
        /// Two sessions in the memory: the upload splits it at the second session's marker word, and
        /// Import serialises only the ticked session, header and samples.
        /// </summary>
        [Fact]
        public void UploadSplitsTheMemoryIntoSessionsAndImportTakesTheTickedOne()
        {
            using (new SimulatedGauge(25))
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                DataLoggingHomePage logger = Connected();
                Click(logger, "loggingStateButton_Click");
                DialogAnswerer.Pump(2500);
                Click(logger, "loggingStateButton_Click");
                SetInterval(logger, 2);
                Click(logger, "loggingStateButton_Click");
                DialogAnswerer.Pump(3000);
                Click(logger, "loggingStateButton_Click");
                Click(logger, "uploadButton_Click");

                Assert.Equal(2u, Field<uint>(logger, "NumberOfLoggingRuns"));
                Logging_Run first = logger.ArrayOfLoggingRuns[0], second = logger.ArrayOfLoggingRuns[1];
                Assert.Equal(0, first.LocationInLoggedDataBufferInBytes);
                Assert.Equal((int)first.TotalSizeOfRunInBytes, second.LocationInLoggedDataBufferInBytes);
                Assert.Equal(0u, (first.TotalSizeOfRunInBytes - 24) % 12);
                Assert.InRange((first.TotalSizeOfRunInBytes - 24) / 12, 2u, 5u);
                Assert.Equal(new long[] { 1, 2 }, new[] { first.Header.SamplePeriodInSeconds, second.Header.SamplePeriodInSeconds });
                Assert.True(second.Header.RunStartTimeStamp >= first.RunEndTimeStamp);
                Panel sessions = Field<Panel>(logger, "sessionInfoPanel");
                Assert.Equal(new WinControl[] { first.LoggingRunSessionInfo, second.LoggingRunSessionInfo }, sessions.Controls.Cast<WinControl>());
                Assert.Equal("Session 2: " + second.Header.RunStartTimeStamp + " to " + second.RunEndTimeStamp, second.LoggingRunSessionInfo.checkbox.Text);
                Assert.Equal("Session2_SNSIM25", second.LoggingRunSessionInfo.filenameTextbox.Text);

                second.LoggingRunSessionInfo.checkbox.Checked = true;
                Click(logger, "saveSelectedButton_Click");
                Assert.Equal(new[] { "Imported 1 session" }, answerer.Messages);
                Logging_Run imported = DataLoggingHomePage.DeSerializeLoggingRunObject(logger.xmlDocumentsToImport.Single());
                imported.ProcessByteBufferFromFile(imported.DataByteBuffer);
                Assert.Equal(second.Header.RunStartTimeStamp, imported.Header.RunStartTimeStamp);
                Assert.Equal(second.RunEndTimeStamp, imported.RunEndTimeStamp);
                Assert.Equal(3, imported.DeviceNumberOfVarariables);
                Assert.Equal("SIM25", imported.GaugeIdObject.SerialNumber);
            }
        }

        /// <summary>
        /// Track-bar positions give seconds, minutes, then hours four positions apart; Start sends the
        /// interval in seconds (read back from each session's header); a start past the device's
        /// session limit is refused with the code's message.
        /// </summary>
        [Fact]
        public void TrackBarIntervalsAreSentInSecondsAndTheSessionLimitIsReported()
        {
            var cases = new[]
            {
                new { position = 1, shown = "1 Secs", seconds = 1L },
                new { position = 90, shown = "90 Secs", seconds = 90L },
                new { position = 91, shown = "2 Mins", seconds = 120L },
                new { position = 179, shown = "90 Mins", seconds = 5400L },
                new { position = 180, shown = "2 Hours", seconds = 7200L },
                new { position = 182, shown = "2 Hours", seconds = 7200L },
                new { position = 183, shown = "3 Hours", seconds = 10800L },
                new { position = 267, shown = "24 Hours", seconds = 86400L },
            };
            using (new SimulatedGauge(25, "--max-sessions " + cases.Length))
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                DataLoggingHomePage logger = Connected();
                foreach (var c in cases)
                {
                    SetInterval(logger, c.position);
                    Assert.Equal(c.shown, Interval(logger));
                    Click(logger, "loggingStateButton_Click");
                    Assert.Equal("Stop Session", StateButton(logger));
                    Click(logger, "loggingStateButton_Click");
                    Assert.Equal("Start New Session", StateButton(logger));
                }
                Click(logger, "loggingStateButton_Click");
                Assert.Equal("Start New Session", StateButton(logger));
                Assert.False(logger.UnitIsLogging);
                Assert.Equal(new[] { "Session limit exceeded" }, answerer.Messages);

                Click(logger, "uploadButton_Click");
                Assert.Equal(cases.Select(c => c.seconds), logger.ArrayOfLoggingRuns.Take(cases.Length).Select(r => r.Header.SamplePeriodInSeconds));
            }
        }

        /// <summary>
        /// A full memory refuses a new session; Delete empties it, so the next upload finds nothing,
        /// Import has nothing ticked, and a session starts again.
        /// </summary>
        [Fact]
        public void DeleteEmptiesAFullMemory()
        {
            // Room for one session's header and first record (36 bytes) and the end word, not two.
            using (new SimulatedGauge(25, "--capacity 64"))
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                DataLoggingHomePage logger = Connected();
                SetInterval(logger, 267);
                Click(logger, "loggingStateButton_Click");
                Click(logger, "loggingStateButton_Click");
                Click(logger, "loggingStateButton_Click");
                Assert.Equal("Start New Session", StateButton(logger));
                Assert.Equal(new[] { "Memory is full" }, answerer.Messages);

                Click(logger, "deleteDeviceDataButton_Click");
                Click(logger, "uploadButton_Click");
                Assert.False(Field<Panel>(logger, "sessionInfoPanel").Controls.Cast<WinControl>().Any());
                Click(logger, "loggingStateButton_Click");
                Assert.Equal("Stop Session", StateButton(logger));
                Click(logger, "loggingStateButton_Click");

                Click(logger, "saveSelectedButton_Click");
                Assert.Empty(logger.xmlDocumentsToImport);
                Assert.Equal(new[] { "Memory is full", "MEMORY IS EMPTY", "MEMORY IS EMPTY", "Check off the box next to the session(s) you want to import" }, answerer.Messages);
            }
        }

        /// <summary>
        /// Two loggers give the picker, which connects the chosen one; Change Device goes back to it;
        /// F1's name brings in a logger whose port description matches none of the known ones.
        /// </summary>
        [Fact]
        public void SeveralLoggersGiveThePickerAndF1FindsAnUnlistedPort()
        {
            Directory.SetCurrentDirectory(Drive);
            using (new SimulatedGauge(25))
            using (new SimulatedGauge(26))
            using (new SimulatedGauge(25, "--port /dev/ttyUSB25 --serial U25"))
            using (DialogAnswerer answerer = new DialogAnswerer(form =>
            {
                form.Controls["comPortTextBox"].Text = "ttyUSB25";
                ((Button)form.Controls["okButton"]).PerformClick();
            }))
            using (DataLoggingHomePage logger = new DataLoggingHomePage())
            {
                ComboBox picker = Field<ComboBox>(logger, "portComboBox");
                Label device = Field<Label>(logger, "makeModelSerialNumberLabel");
                Func<string> choices = () => string.Join(", ", picker.Items.Cast<KeyValuePair<string, string>>().Select(i => i.Value).OrderBy(v => v));
                try
                {
                    logger.Show();
                    Stopwatch watch = Stopwatch.StartNew();
                    Button connect = Field<Button>(logger, "btnConnect");
                    while (!connect.Visible && watch.ElapsedMilliseconds < 30000) DialogAnswerer.Pump(100);
                    Assert.True(picker.Visible);
                    Assert.Equal("Simulated Hydro S/N SIM25, Simulated Hydro S/N SIM26", choices());
                    Assert.Equal("Device Not Connected", device.Text);

                    picker.SelectedValue = "/dev/ttyACM26";
                    Click(logger, "ConnectButton_Click");
                    Assert.Equal("Simulated    Model Hydro    S/N SIM26", device.Text);
                    Assert.False(picker.Visible);
                    Assert.True(Field<Button>(logger, "uploadDataButton").Enabled);

                    Click(logger, "changeDeviceButton_Click");
                    Assert.True(picker.Visible);
                    Assert.Equal("Device Not Connected", device.Text);

                    Repo.Call(logger, "Form1_KeyDown", logger, new KeyEventArgs(Keys.F1));
                    Click(logger, "changeDeviceButton_Click");
                    Assert.Equal("Simulated Hydro S/N SIM25, Simulated Hydro S/N SIM26, Simulated Hydro S/N U25", choices());
                    Assert.Empty(answerer.Messages);
                }
                finally
                {
                    Field<Timer>(logger, "checkforDisconnectTimer").Stop();
                }
            }
        }

        /// <summary>
        /// Device options (its button is never shown): the dialog shows the logger's custom unit, and
        /// Send writes the edited name (case kept) and factor, stores them and selects the unit.
        /// </summary>
        [Fact]
        public void DeviceOptionsWriteTheCustomUnitToTheLogger()
        {
            using (SimulatedGauge gauge = new SimulatedGauge(25))
            {
                DataLoggingHomePage logger = Connected();
                List<string> shown = new List<string>();
                Action<Form, string> options = (form, button) =>
                {
                    shown.Add(form.Controls["customUnitsNameTextBox"].Text + " " + form.Controls["customUnitsFactorTextBox"].Text);
                    form.Controls["customUnitsNameTextBox"].Text = "kPa x";
                    form.Controls["customUnitsFactorTextBox"].Text = "6.5";
                    ((Button)form.Controls[button]).PerformClick();
                };
                using (new DialogAnswerer(form => options(form, "sendButton")))
                    Click(logger, "deviceOptionsButton_Click");
                using (new DialogAnswerer(form => options(form, "cancelButton")))
                    Click(logger, "deviceOptionsButton_Click");
                Assert.Equal(new[] { "CUST 1", "kPa x 6.5" }, shown);

                using (SerialPort port = new SerialPort(gauge.PortName, 38400) { ReadTimeout = 2000 })
                {
                    port.Open();
                    port.WriteLine("MEAS?");
                    Assert.EndsWith(",CUST", port.ReadTo("\r"));
                }
            }
        }

        /// <summary>
        /// On connect the logger's firmware revision is compared with the firmware folder's file for
        /// its type (Hydro Rev 1.00): older gives the warning form, newer the code's message.
        /// </summary>
        [Theory]
        [InlineData("0.90", "Firmware Update Available", "")]
        [InlineData("1.10", "", "Your may not be running the latest software.  Please got to www.welberen.com to update the software")]
        [InlineData("1.00", "", "")]
        public void ConnectingComparesTheLoggersFirmwareWithTheFolder(string firmware, string form, string message)
        {
            using (new SimulatedGauge(25, "--firmware " + firmware))
            {
                List<string> forms = new List<string>();
                List<string> labels = new List<string>();
                using (DialogAnswerer answerer = new DialogAnswerer(f =>
                {
                    forms.Add(f.Text);
                    labels.Add(f.Controls["warningLabel"].Text);
                    ((Button)f.Controls["notNowButton"]).PerformClick();
                }))
                {
                    DataLoggingHomePage logger = Connected();
                    Assert.Equal("Simulated    Model Hydro    S/N SIM25", Field<Label>(logger, "makeModelSerialNumberLabel").Text);
                    Assert.Equal(form, string.Join(",", forms));
                    Assert.Equal(message, string.Join(",", answerer.Messages));
                    Assert.All(labels, l => Assert.Contains("Hydro Rev 1.00.txt", l));
                }
            }
        }
    }
}
