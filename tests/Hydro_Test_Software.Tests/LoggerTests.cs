/*
 * Drives the data-logger window against simulated loggers and checks what it shows, sends and
 * stores. Each test first sets the working directory to a prepared drive tree so the connect-time
 * firmware check can find its folder. It then starts one or more SimulatedGauge loggers and
 * reaches the window's handlers and fields through Repo by their names as strings, so a renamed
 * handler or control is not caught by the compiler. Message boxes and forms raised inside a
 * handler are answered by a DialogAnswerer, whose recorded messages are asserted once the steps
 * are done. Connected is the usual entry point: it builds the window and requires exactly one
 * logger to be found before any button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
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
    /// connecting them, logging sessions and deleting them, device options and the
    /// firmware check on connect.
    /// </summary>
    public class LoggerTests
    {
        /// <summary>
        /// The C: tree the window reads its firmware folder from, made once; every connect looks
        /// there, and fails without it.
        /// </summary>
        static readonly string Drive = Repo.MakeDrive();

        /// <summary>
        /// Short wrappers over Repo, so each step reads as the window's own control or handler
        /// name.
        /// </summary>
        static T Field<T>(object form, string name) => Repo.Field<T>(form, name);

        /// <summary>
        /// Calls a named event handler as a click would, but with a null sender and empty event
        /// args.
        /// </summary>
        static void Click(object form, string handler) => Repo.Call(form, handler, null, EventArgs.Empty);

        /// <summary>
        /// The working directory must be set before construction, because the window reads its
        /// firmware folder from that tree on connect. The assert fails the test when
        /// CheckForDevices finds no logger or more than one.
        /// </summary>
        static DataLoggingHomePage Connected()
        {
            Directory.SetCurrentDirectory(Drive);
            DataLoggingHomePage logger = new DataLoggingHomePage();
            Assert.Equal(1, Repo.Call(logger, "CheckForDevices"));
            return logger;
        }

        /// <summary>
        /// Setting Value in code does not raise Scroll, so the handler is called by hand to refresh
        /// the interval text and its units.
        /// </summary>
        static void SetInterval(DataLoggingHomePage logger, int position)
        {
            Field<TrackBar>(logger, "trackBar1").Value = position;
            Click(logger, "trackBar1_Scroll");
        }

        /// <summary>
        /// The interval as the user sees it, number and unit joined by a space; for example,
        /// position 91 reads "2 Mins".
        /// </summary>
        static string Interval(DataLoggingHomePage logger) =>
            Field<TextBox>(logger, "intervalTextBox").Text + " " + Field<Label>(logger, "loggingIntervalUnits").Text;

        /// <summary>
        /// The start/stop caption shows the logging state: "Stop Session" while a session runs,
        /// "Start New Session" otherwise.
        /// </summary>
        static string StateButton(DataLoggingHomePage logger) => Field<Button>(logger, "loggingStateButton").Text;

        /// <summary>
        /// The user's path: the menu opens the window, which finds the logger by itself; a session is
        /// started at one second, stopped, uploaded, ticked and imported, and its points land on the
        /// page at the times they were logged.
        /// </summary>
        [Fact]
        public void UploadDataFromDeviceImportsTheTickedSessionOntoThePage()
        {
            // The logger must already exist when the menu opens the window, because the window
            // searches for it on its own.
            using (new SimulatedGauge(25))
            using (PressureTestPage page = Repo.StoppedPage())
            {
                Directory.SetCurrentDirectory(Drive);
                // The answerer captures these. logger stays null until the window reports it is
                // connected, and that null check makes the session steps run only on the first
                // such call.
                DataLoggingHomePage logger = null;
                DateTime started = default(DateTime), stopped = default(DateTime);
                List<string> messages = new List<string>(), states = new List<string>();
                // This caps the flow: after 30 s the answerer closes the window, so a connect that
                // never happens ends in the NotNull assert instead of a hang.
                Stopwatch watch = Stopwatch.StartNew();
                using (DialogAnswerer answerer = new DialogAnswerer(form =>
                {
                    // The variable chooser raised during the import is accepted as offered, so the
                    // points reach the page.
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
                        // The steps run in the order a user would take them: read the interval,
                        // start, wait, stop, upload, tick the first session, then import.
                        states.Add(Interval(logger));
                        started = DateTime.Now;
                        Click(logger, "loggingStateButton_Click");
                        states.Add(StateButton(logger));
                        // About 4.5 s at one record per second gives roughly five points, inside
                        // the 4 to 7 the asserts allow.
                        DialogAnswerer.Pump(4500);
                        stopped = DateTime.Now;
                        Click(logger, "loggingStateButton_Click");
                        Click(logger, "uploadButton_Click");
                        logger.ArrayOfLoggingRuns[0].LoggingRunSessionInfo.checkbox.Checked = true;
                        // A nested answerer with no action catches the import's message box on its
                        // own, so that box is added to messages separately.
                        using (DialogAnswerer inner = new DialogAnswerer(f => { }))
                        {
                            Click(logger, "saveSelectedButton_Click");
                            messages.AddRange(inner.Messages);
                        }
                    }
                }))
                {
                    // The answerer drives the window from inside this call. The finally stops the
                    // disconnect timer even when the click throws, so the timer cannot keep firing
                    // on a window the test has left.
                    try
                    {
                        Click(page, "uploadDataFromDeviceToolStripMenuItem_Click");
                    }
                    finally
                    {
                        if (logger != null) Field<Timer>(logger, "checkforDisconnectTimer").Stop();
                    }
                    // The outer answerer's messages are appended as well, so any extra box, such
                    // as one raised during connect, breaks the single-message assert.
                    messages.AddRange(answerer.Messages);
                }

                // states holds the interval shown before Start and the button caption after it.
                Assert.NotNull(logger);
                Assert.Equal(new[] { "1 Secs", "Stop Session" }, states);
                Assert.Equal(new[] { "Imported 1 session" }, messages);
                Logging_Run run = logger.ArrayOfLoggingRuns[0];
                // The caption starts with the session number and the header's start time. The end
                // time is not checked, because it depends on when logging stopped.
                Assert.StartsWith("Session 1: " + run.Header.RunStartTimeStamp + " to ", run.LoggingRunSessionInfo.checkbox.Text);

                // The import added exactly one gauge to the page, labelled with the logger's model
                // and serial.
                WelberenGaugeClass gauge = page.WelberenGaugeList.Single();
                Assert.Equal("Hydro SIM25", gauge.statusPanel.IdLabel.Text);
                Series pressure = gauge.statusPanel.listOfMeasurementPanels.Single(m => m.measurementDesciptionString.Contains("Pressure")).PointsSeries;
                Assert.Contains(pressure, page.pressureTestGraphPanel.pressureChart.Series);
                // X values are OLE Automation dates, so FromOADate turns them back into logging
                // times.
                List<DateTime> times = pressure.Points.Select(p => DateTime.FromOADate(p.XValue)).ToList();
                Assert.InRange(times.Count, 4, 7);
                // Both ends must lie within 1.5 s of the clicks. Zip pairs each point with the one
                // before it, and each step must be 1 s to three decimals; for example, 12:00:00
                // then 12:00:01 gives 1.000.
                Assert.InRange(times.First(), started.AddSeconds(-1.5), started.AddSeconds(1.5));
                Assert.InRange(times.Last(), stopped.AddSeconds(-1.5), stopped.AddSeconds(1.5));
                Assert.All(times.Skip(1).Zip(times, (b, a) => (b - a).TotalSeconds), step => Assert.Equal(1, step, 3));
                // Every logged pressure must lie between 590 and 610.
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
            // The logger must be running before Connected looks for it; the answerer collects any
            // box raised during the steps.
            using (new SimulatedGauge(25))
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                // The first session runs at position 1 (one second) for about 2.5 s. The second
                // runs at position 2 (two seconds) for about 3 s. The upload then reads both
                // sessions from one memory.
                DataLoggingHomePage logger = Connected();
                Click(logger, "loggingStateButton_Click");
                DialogAnswerer.Pump(2500);
                Click(logger, "loggingStateButton_Click");
                SetInterval(logger, 2);
                Click(logger, "loggingStateButton_Click");
                DialogAnswerer.Pump(3000);
                Click(logger, "loggingStateButton_Click");
                Click(logger, "uploadButton_Click");

                // The sessions lie back to back: the first starts at byte 0, and the second starts
                // where the first one's size ends. A run is a 24-byte header plus 12-byte records,
                // so size − 24 must divide by 12; for example, 60 bytes gives 3 records. About 2.5
                // s at one second leaves 2 to 5 records.
                Assert.Equal(2u, Field<uint>(logger, "NumberOfLoggingRuns"));
                Logging_Run first = logger.ArrayOfLoggingRuns[0], second = logger.ArrayOfLoggingRuns[1];
                Assert.Equal(0, first.LocationInLoggedDataBufferInBytes);
                Assert.Equal((int)first.TotalSizeOfRunInBytes, second.LocationInLoggedDataBufferInBytes);
                Assert.Equal(0u, (first.TotalSizeOfRunInBytes - 24) % 12);
                Assert.InRange((first.TotalSizeOfRunInBytes - 24) / 12, 2u, 5u);
                // Each header keeps the period its session was started with, in seconds.
                Assert.Equal(new long[] { 1, 2 }, new[] { first.Header.SamplePeriodInSeconds, second.Header.SamplePeriodInSeconds });
                Assert.True(second.Header.RunStartTimeStamp >= first.RunEndTimeStamp);
                Panel sessions = Field<Panel>(logger, "sessionInfoPanel");
                // sessionInfoPanel holds one row per run, in run order and with nothing else.
                Assert.Equal(new WinControl[] { first.LoggingRunSessionInfo, second.LoggingRunSessionInfo }, sessions.Controls.Cast<WinControl>());
                Assert.Equal("Session 2: " + second.Header.RunStartTimeStamp + " to " + second.RunEndTimeStamp, second.LoggingRunSessionInfo.checkbox.Text);
                // The default import name joins the session number with the logger's serial.
                Assert.Equal("Session2_SNSIM25", second.LoggingRunSessionInfo.filenameTextbox.Text);

                // Only the second session is ticked, so exactly one document is queued.
                second.LoggingRunSessionInfo.checkbox.Checked = true;
                Click(logger, "saveSelectedButton_Click");
                Assert.Equal(new[] { "Imported 1 session" }, answerer.Messages);
                // The queued XML is read back with the window's own deserialiser, and its byte
                // buffer is parsed again. This rebuilds the start time, end time, variable count
                // and serial, which shows the export kept all of them.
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
            // Positions 1–90 show seconds one for one. Positions 91–179 show minutes, from 2 up to
            // 90. From 180, the hour count rises by one every four positions: 180 and 182 both
            // give 2, 183 gives 3 and 267 gives 24.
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
            // The logger allows exactly as many sessions as there are cases (eight), so the ninth
            // Start is the one refused.
            using (new SimulatedGauge(25, "--max-sessions " + cases.Length))
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                DataLoggingHomePage logger = Connected();
                // Each case starts and stops one session, so that session's header records the
                // period that was sent.
                foreach (var c in cases)
                {
                    SetInterval(logger, c.position);
                    Assert.Equal(c.shown, Interval(logger));
                    Click(logger, "loggingStateButton_Click");
                    Assert.Equal("Stop Session", StateButton(logger));
                    Click(logger, "loggingStateButton_Click");
                    Assert.Equal("Start New Session", StateButton(logger));
                }
                // On the ninth Start, the caption stays at Start, the logging flag stays off, and
                // exactly one message is shown.
                Click(logger, "loggingStateButton_Click");
                Assert.Equal("Start New Session", StateButton(logger));
                Assert.False(logger.UnitIsLogging);
                Assert.Equal(new[] { "Session limit exceeded" }, answerer.Messages);

                // The uploaded headers, in order, must carry each case's seconds; for example, 2
                // Mins becomes 120 and 24 Hours becomes 86400.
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
                // The 24-hour interval keeps the first session to its first record. The clicks are
                // start, stop, then a second start that finds the memory full.
                DataLoggingHomePage logger = Connected();
                SetInterval(logger, 267);
                Click(logger, "loggingStateButton_Click");
                Click(logger, "loggingStateButton_Click");
                Click(logger, "loggingStateButton_Click");
                Assert.Equal("Start New Session", StateButton(logger));
                Assert.Equal(new[] { "Memory is full" }, answerer.Messages);

                // After Delete, the upload finds no sessions and the panel stays empty, and a new
                // Start succeeds again.
                Click(logger, "deleteDeviceDataButton_Click");
                Click(logger, "uploadButton_Click");
                Assert.False(Field<Panel>(logger, "sessionInfoPanel").Controls.Cast<WinControl>().Any());
                Click(logger, "loggingStateButton_Click");
                Assert.Equal("Stop Session", StateButton(logger));
                Click(logger, "loggingStateButton_Click");

                // Import with nothing ticked queues no document and asks the user to tick a
                // session.
                Click(logger, "saveSelectedButton_Click");
                Assert.Empty(logger.xmlDocumentsToImport);
                // The expected list fixes both the number and the order of the boxes shown across
                // every step above.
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
            // As in Connected, the directory is set before any window exists. The third logger
            // sits on a port whose name falls outside the pattern the scan lists, and it has its
            // own serial.
            Directory.SetCurrentDirectory(Drive);
            using (new SimulatedGauge(25))
            using (new SimulatedGauge(26))
            using (new SimulatedGauge(25, "--port /dev/ttyUSB25 --serial U25"))
            using (DialogAnswerer answerer = new DialogAnswerer(form =>
            {
                // Answers the F1 port form: it types the unlisted port's name and confirms.
                form.Controls["comPortTextBox"].Text = "ttyUSB25";
                ((Button)form.Controls["okButton"]).PerformClick();
            }))
            using (DataLoggingHomePage logger = new DataLoggingHomePage())
            {
                ComboBox picker = Field<ComboBox>(logger, "portComboBox");
                Label device = Field<Label>(logger, "makeModelSerialNumberLabel");
                // The logger names offered by the picker, sorted so the assert does not depend on
                // the order ports are scanned.
                Func<string> choices = () => string.Join(", ", picker.Items.Cast<KeyValuePair<string, string>>().Select(i => i.Value).OrderBy(v => v));
                try
                {
                    // Show starts the window's own search; the loop waits, up to 30 s, for the
                    // Connect button to appear.
                    logger.Show();
                    Stopwatch watch = Stopwatch.StartNew();
                    Button connect = Field<Button>(logger, "btnConnect");
                    while (!connect.Visible && watch.ElapsedMilliseconds < 30000) DialogAnswerer.Pump(100);
                    Assert.True(picker.Visible);
                    Assert.Equal("Simulated Hydro S/N SIM25, Simulated Hydro S/N SIM26", choices());
                    Assert.Equal("Device Not Connected", device.Text);

                    // Picker values are port paths. Choosing the 26 port connects that logger,
                    // hides the picker and enables upload.
                    picker.SelectedValue = "/dev/ttyACM26";
                    Click(logger, "ConnectButton_Click");
                    Assert.Equal("Simulated    Model Hydro    S/N SIM26", device.Text);
                    Assert.False(picker.Visible);
                    Assert.True(Field<Button>(logger, "uploadDataButton").Enabled);

                    // Change Device drops the connection and shows the picker again.
                    Click(logger, "changeDeviceButton_Click");
                    Assert.True(picker.Visible);
                    Assert.Equal("Device Not Connected", device.Text);

                    // F1 goes through the key handler and opens the port form. The next rescan
                    // includes the named port, so three loggers are listed.
                    Repo.Call(logger, "Form1_KeyDown", logger, new KeyEventArgs(Keys.F1));
                    Click(logger, "changeDeviceButton_Click");
                    Assert.Equal("Simulated Hydro S/N SIM25, Simulated Hydro S/N SIM26, Simulated Hydro S/N U25", choices());
                    Assert.Empty(answerer.Messages);
                }
                finally
                {
                    // The disconnect timer is stopped before the using block disposes the window.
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
            // The handle is kept so the logger's port can be opened directly after the window has
            // sent.
            using (SimulatedGauge gauge = new SimulatedGauge(25))
            {
                DataLoggingHomePage logger = Connected();
                List<string> shown = new List<string>();
                // Records what the dialog showed, then sets a mixed-case name and a factor and
                // presses the given button. Send runs first, showing the logger's starting unit
                // "CUST 1". The cancelled second opening then shows the sent values with their
                // case kept, which proves they were stored.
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

                // Queried directly: the logger's measurement reply must end in CUST, the custom
                // unit selected by Send.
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
            // Each case gives the logger a different revision. 1.00 equals the folder's file, so
            // neither a form nor a message appears.
            using (new SimulatedGauge(25, "--firmware " + firmware))
            {
                List<string> forms = new List<string>();
                List<string> labels = new List<string>();
                // Each warning form is recorded by its title and label, then dismissed with Not
                // Now.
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
                    // Any label that is shown names the folder's file for this logger's type.
                    Assert.All(labels, l => Assert.Contains("Hydro Rev 1.00.txt", l));
                }
            }
        }

        /// <summary>
        /// A logger's memory of one session at one second: the 24-byte header (marker, period,
        /// alarms, unit code, 2026-01-01 12:00:00) and the records of its three variables.
        /// </summary>
        static string Memory(int records)
        {
            // The header is written field by field as 4+4+4+4+2+6 = 24 bytes: float, int period of
            // one second, two floats, short, then six date bytes.
            MemoryStream bytes = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(bytes))
            {
                writer.Write(-100.1f); writer.Write(1); writer.Write(0f); writer.Write(0f); writer.Write((short)0);
                writer.Write(new byte[] { 0, 0, 12, 1, 0, 26 });
                // Each record repeats the same three floats, 12 bytes in all, so a complete upload
                // is easy to check by size.
                for (int i = 0; i < records; i++) { writer.Write(600f); writer.Write(16.5f); writer.Write(15f); }
            }
            string memory = Path.Combine(Repo.TempFolder(), "gauge.json");
            // The simulator takes this file through --memory: the bytes base64-encoded, with a
            // session count of one.
            File.WriteAllText(memory, "{\"memory\": \"" + Convert.ToBase64String(bytes.ToArray()) + "\", \"sessions\": 1}");
            return memory;
        }

        /// <summary>
        /// The logger is unplugged a third of the way through an upload. Plugged in again with the
        /// same memory, the retry reads it from the start and the session is whole; left unplugged,
        /// the upload gives up with the error after a few rescans, not minutes later.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AnUploadCutPartwayIsReadAgainOrGivenUp(bool pluggedInAgain)
        {
            // 5000 records make 24 + 12 × 5000 = 60,024 bytes, long enough for the timer to catch
            // the upload partway through.
            string memory = Memory(5000);
            SimulatedGauge gauge = new SimulatedGauge(25, "--memory " + memory);
            // A WinForms timer ticks on the UI thread every 10 ms, and fires only while the upload
            // lets messages run.
            Timer unplug = new Timer { Interval = 10 };
            try
            {
                DataLoggingHomePage logger = Connected();
                ProgressBar bar = Field<ProgressBar>(logger, "uploadProgressBar");
                unplug.Tick += (s, e) =>
                {
                    // Once the bar reaches 30 the timer stops and unplugs the logger by disposing
                    // it. When it is to be plugged in again, a new logger with the same memory
                    // file takes its place.
                    if (bar.Value < 30) return;
                    unplug.Stop();
                    gauge.Dispose();
                    if (pluggedInAgain) gauge = new SimulatedGauge(25, "--memory " + memory);
                };
                using (DialogAnswerer answerer = new DialogAnswerer())
                {
                    unplug.Start();
                    Stopwatch watch = Stopwatch.StartNew();
                    Click(logger, "uploadButton_Click");
                    // The timer must have fired during the upload; otherwise the cut never
                    // happened and the test proves nothing.
                    Assert.False(unplug.Enabled);
                    if (pluggedInAgain)
                    {
                        Assert.Empty(answerer.Messages);
                        Assert.Equal(1u, Field<uint>(logger, "NumberOfLoggingRuns"));
                        Logging_Run run = logger.ArrayOfLoggingRuns[0];
                        // The session was read again in full: a 24-byte header and 5000 records,
                        // with the start time from the header.
                        Assert.Equal(24u + 12 * 5000, run.TotalSizeOfRunInBytes);
                        Assert.Equal(new DateTime(2026, 1, 1, 12, 0, 0), run.Header.RunStartTimeStamp);
                    }
                    else
                    {
                        // Left unplugged, the single error must arrive within 20 s.
                        Assert.InRange(watch.ElapsedMilliseconds, 0, 20000);
                        Assert.Single(answerer.Messages);
                    }
                }
            }
            finally
            {
                // gauge is reassigned in the tick, so whichever logger is current, the original or
                // its replacement, is the one disposed.
                unplug.Dispose();
                gauge.Dispose();
            }
        }

        /// <summary>A serial port that nothing answers on, as /dev/ttyACM&lt;port&gt;.</summary>
        sealed class SilentPort : IDisposable
        {
            /// <summary>
            /// A Python child that holds a pseudo-terminal open for up to ten minutes; nothing
            /// reads from it or writes to it.
            /// </summary>
            readonly Process process;

            public SilentPort(int port)
            {
                // The script opens a pty, removes any existing link at the ACM path, and links the
                // pty's slave end there. On SIGTERM it removes the link and exits; it prints ready
                // once the link exists.
                string script = "import os,signal,time; m,s=os.openpty(); l='/dev/ttyACM" + port + "'; os.path.lexists(l) and os.unlink(l); os.symlink(os.ttyname(s),l); "
                    + "signal.signal(signal.SIGTERM,lambda *a: os.unlink(l) or os._exit(0)); print('ready',flush=True); time.sleep(600)";
                process = Process.Start(new ProcessStartInfo("python3", "-c \"" + script + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                // Blocks until ready, so a probe cannot run before the link exists.
                Assert.Equal("ready", process.StandardOutput.ReadLine());
            }

            public void Dispose()
            {
                // Plain kill sends SIGTERM, so the handler removes the link; the process is then
                // given up to 5 s to exit.
                Process.Start("kill", process.Id.ToString()).WaitForExit();
                process.WaitForExit(5000);
            }
        }

        /// <summary>
        /// Silent ports probed before and after the logger: the logger's port is the one connected.
        /// A chosen logger that has stopped answering fails its four tries and leaves the port closed.
        /// </summary>
        [Fact]
        public void SilentPortsAreNotConnectedAndAFailedConnectClosesThePort()
        {
            // Silent ports are numbered on both sides of the logger, so a search that stops at the
            // first or last port number fails the test.
            using (new SilentPort(24))
            using (new SimulatedGauge(25))
            using (new SilentPort(27))
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                DataLoggingHomePage logger = Connected();
                Assert.Equal("/dev/ttyACM25", Field<string>(logger, "Connected_Comport"));
                Assert.Equal("Simulated    Model Hydro    S/N SIM25", Field<Label>(logger, "makeModelSerialNumberLabel").Text);
                Assert.Empty(answerer.Messages);

                // A second logger briefly makes the rescan count two, which leaves the 26 port in
                // the picker. A silent port then stands on that path before Connect.
                using (new SimulatedGauge(26))
                    Assert.Equal(2, Repo.Call(logger, "CheckForDevices"));
                using (new SilentPort(26))
                {
                    Field<ComboBox>(logger, "portComboBox").SelectedValue = "/dev/ttyACM26";
                    Click(logger, "ConnectButton_Click");
                }
                // The failed connect must leave the serial port closed and show exactly one
                // message.
                Assert.False(Field<SerialPort>(logger, "serialPort1").IsOpen);
                Assert.Single(answerer.Messages);
            }
        }

        /// <summary>
        /// With no firmware folder, or no file in it for the logger's type, there is nothing to
        /// compare: the logger connects without a message.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ALoggerConnectsWithoutAFirmwareFileForItsType(bool emptyFolder)
        {
            // false uses a bare temporary folder with no firmware tree; true uses a full drive
            // whose firmware .txt files are deleted.
            string drive = emptyFolder ? Repo.MakeDrive() : Repo.TempFolder();
            if (emptyFolder)
                foreach (string file in Directory.GetFiles(Path.Combine(drive, "C:", "ProgramData", "HydroApp", "Firmware"), "*.txt")) File.Delete(file);
            using (new SimulatedGauge(25))
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                // Connects the same way Connected does, but against this drive.
                Directory.SetCurrentDirectory(drive);
                DataLoggingHomePage logger = new DataLoggingHomePage();
                Assert.Equal(1, Repo.Call(logger, "CheckForDevices"));
                Assert.Equal("Simulated    Model Hydro    S/N SIM25", Field<Label>(logger, "makeModelSerialNumberLabel").Text);
                Assert.Empty(answerer.Messages);
            }
        }

        /// <summary>
        /// On a PC whose decimal separator is a comma, the logger's numbers, written with a dot,
        /// are read as written: the firmware revision on connect (1.5 is newer than the folder's
        /// 1.00), the full scale and the custom-unit factor on upload.
        /// </summary>
        [Fact]
        public void TheLoggersNumbersAreReadWithADotOnACommaPC()
        {
            // de-DE uses a comma as its decimal separator, so the logger's dotted numbers must
            // still parse as written: 1.5, newer than 1.00, and a full scale of 100.5.
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            List<string> forms = new List<string>();
            try
            {
                using (new SimulatedGauge(25, "--fullscale 100.5 --firmware 1.5"))
                using (DialogAnswerer answerer = new DialogAnswerer(f => { forms.Add(f.Text); f.Close(); }))
                {
                    DataLoggingHomePage logger = Connected();
                    Click(logger, "uploadButton_Click");
                    // There is no warning form, because 1.5 is newer and gives a message instead.
                    // The empty memory adds the second message.
                    Assert.Empty(forms);
                    Assert.Equal(2, answerer.Messages.Count);
                    Assert.StartsWith("Your may not be running the latest software", answerer.Messages[0]);
                    Assert.Equal("MEMORY IS EMPTY", answerer.Messages[1]);
                    Assert.Equal(100.5f, DataLoggingHomePage.DeviceFullScale);
                    // The custom-unit factor is read from the logger as 1.
                    Assert.Equal(1f, DataLoggingHomePage.DeviceCustomUnitsFactor);
                }
            }
            finally
            {
                // Restores the thread's culture so later tests run under their own.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
