using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Data_Management_Software;
using Serial_Port_Example;
using Xunit;

namespace Hydro_Test_Software.Tests
{
    /// <summary>
    /// The live test page against a simulated gauge on /dev/ttyACM24: found and connected with
    /// its firmware check, read and converted, flashing and marked missing when unplugged,
    /// recorded, and alarms set, saved and loaded again; then the rules these rest on.
    /// </summary>
    public class LiveGaugeTests
    {
        const int Port = 24;

        /// <summary>A fresh C: tree, made the current folder: the page reads its alarm settings and firmware files from there.</summary>
        static string MakeDrive()
        {
            string root = Repo.MakeDrive();
            Directory.SetCurrentDirectory(root);
            return root;
        }

        static void PumpUntil(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 90000, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Answers the connect dialogs as a user without the activation code does: a newer firmware
        /// is not loaded now, a wrong code is typed, and every offered variable is recorded.
        /// </summary>
        static DialogAnswerer ConnectAnswerer(List<string> seen)
        {
            return new DialogAnswerer(form =>
            {
                seen.Add(form.GetType().Name);
                if (form is FirmwareWarningForm)
                {
                    seen.Add(form.Controls.Find("warningLabel", true)[0].Text);
                    ((Button)form.Controls.Find("notNowButton", true)[0]).PerformClick();
                }
                else if (form is ActivationKeyForm)
                {
                    ((ActivationKeyForm)form).UpgradeCodeTextBox.Text = "WRONG";
                    ((Button)form.Controls.Find("activateButton", true)[0]).PerformClick();
                }
                else
                {
                    Assert.True(((ChooseToRecordVariableForm)form).recordCheckBox.Checked);
                    form.Close();
                }
            });
        }

        /// <summary>The page's timer finds the gauge and reads it until its pressure shows.</summary>
        static WelberenGaugeClass Connected(PressureTestPage page)
        {
            // Shown as the program shows it: the page checks the alarms only while their panel shows.
            page.Show();
            PumpUntil(() => page.WelberenGaugeList.Count == 1 && page.WelberenGaugeList[0].statusPanel.primaryMeasurementPanel.readingTextBox.Text != "", "the gauge's first reading");
            return page.WelberenGaugeList[0];
        }

        static void Close(PressureTestPage page)
        {
            Repo.Field<System.Windows.Forms.Timer>(page, "DisplayUpdateTimer").Stop();
            page.closeCommPorts();
            page.Dispose();
        }

        [Fact]
        public void GaugeIsConnectedReadInTheChosenUnitsAndMarkedMissingWhenUnplugged()
        {
            MakeDrive();
            List<string> seen = new List<string>();
            SimulatedGauge gauge = new SimulatedGauge(Port, "--type etgt --firmware 0.90");
            PressureTestPage page = Repo.LivePage();
            try
            {
                WelberenGaugeClass device;
                using (ConnectAnswerer(seen))
                {
                    device = Connected(page);
                }
                // Firmware 0.90 against "ETG_WithTemp Rev 1.00.txt", then the activation check, then the
                // one further variable (the first is recorded without asking).
                Assert.Equal(new[] { "FirmwareWarningForm", "ActivationKeyForm", "ChooseToRecordVariableForm" }, seen.Where(s => s.EndsWith("Form")));
                Assert.Contains("ETG_WithTemp Rev 1.00.txt", seen[1]);
                Assert.False(device.activated);
                Assert.Equal(DataLoggingHomePage.deviceTypes.ETG_WithTemp, device.deviceType);
                Assert.Equal("ETG_WithTemp SIM24", device.statusPanel.IdLabel.Text);
                Assert.Equal(WelberenGaugeClass.goGreen, device.statusPanel.IdLabel.BackColor);
                Assert.Contains(device.statusPanel, page.devicePanel.Controls.Cast<System.Windows.Forms.Control>());
                Assert.Equal(new[] { "Pressure", "Internal" }, device.statusPanel.listOfMeasurementPanels.Select(m => m.measurementDesciptionString));

                measurementPanel pressure = device.statusPanel.primaryMeasurementPanel;
                measurementPanel internalTemperature = device.statusPanel.ambientTemperatureMeasurementPanel;
                // 600 psi from a 1000 psi gauge read to 0.1 psi, 21 °C ± 2 inside it.
                Assert.Matches(@"^\d{3}\.\d$", pressure.readingTextBox.Text);
                Assert.InRange(double.Parse(pressure.readingTextBox.Text), 590, 601);
                Assert.Equal("PSI", pressure.unitsLabel.Text);
                Assert.InRange(double.Parse(internalTemperature.readingTextBox.Text), 66, 74);

                // The reading follows the chosen units, shown in the big display as well.
                Repo.Call(pressure, "readingTextBox_DoubleClick", pressure.readingTextBox, EventArgs.Empty);
                page.pressureUnitsComboBox.SelectedIndex = 1;
                page.temperatureUnitsComboBox.SelectedIndex = 1;
                PumpUntil(() => pressure.unitsLabel.Text == "BAR" && internalTemperature.unitsLabel.Text == "°C", "BAR and °C");
                PumpUntil(() => pressure.bigDisplayFormObject.unitsLabel.Text == "BAR", "the big display in BAR");
                Assert.Matches(@"^\d\d\.\d{3}$", pressure.readingTextBox.Text);
                Assert.InRange(double.Parse(pressure.readingTextBox.Text), 40.6, 41.5);
                Assert.InRange(double.Parse(internalTemperature.readingTextBox.Text), 19, 23);
                Assert.Equal(pressure.readingTextBox.Text, pressure.bigDisplayFormObject.bigDisplayTextBox.Text);
                pressure.closebigDisplayFormObject();

                // Unplugged: the label turns yellow and the reading flashes as the disconnect alarm;
                // plugged back in on the same port, it is read again.
                gauge.Dispose();
                PumpUntil(() => device.statusPanel.IdLabel.BackColor == Color.Yellow && !page.WelberenGaugeFinderObject.allGaugesAreConnectted, "the unplugged mark");
                PumpUntil(() => pressure.readingTextBox.BackColor == Color.Red, "the disconnect flash");
                gauge = new SimulatedGauge(Port, "--type etgt");
                pressure.readingTextBox.Text = "";
                PumpUntil(() => device.statusPanel.IdLabel.BackColor == WelberenGaugeClass.goGreen && pressure.readingTextBox.Text != "", "the reading after plugging back in");
                Assert.Single(page.WelberenGaugeList);
            }
            finally
            {
                Close(page);
                gauge.Dispose();
            }
        }

        [Fact]
        public void ArmedStartWaitsForItsMinuteStartNowRecordsAndStopShowsMinMax()
        {
            MakeDrive();
            using (new SimulatedGauge(Port, "--type etg"))
            {
                PressureTestPage page = Repo.LivePage();
                try
                {
                    using (ConnectAnswerer(new List<string>()))
                    {
                        Connected(page);
                    }
                    Button recordButton = Repo.Field<Button>(page, "recordButton");
                    // Armed for two minutes on, it keeps waiting.
                    page.startDateTimePicker.Value = DateTime.Now.AddMinutes(2);
                    Repo.Field<CheckBox>(page, "armedCheckBox").Checked = true;
                    DialogAnswerer.Pump(2000);
                    Assert.Equal("Start Recording", recordButton.Text);

                    // Start Now arms for the current minute; a tick in the next minute would miss it.
                    while (DateTime.Now.Second >= 57) Thread.Sleep(200);
                    Repo.Call(page, "startNowButton_Click", null, EventArgs.Empty);
                    PumpUntil(() => page.primaryPressureSeries != null && page.primaryPressureSeries.Points.Count >= 5, "five recorded points");
                    Assert.Equal("Stop Recording", recordButton.Text);
                    Assert.Equal("Pressure Test In Progress", page.Text);

                    // Stop asks first; No carries on, Yes stops and shows the min and max.
                    Repo.Call(page, "recordButton_Click", null, EventArgs.Empty);
                    AreYouSureYouWantToStopRecordingForm confirm = Application.OpenForms.OfType<AreYouSureYouWantToStopRecordingForm>().Single();
                    ((Button)confirm.Controls.Find("noButton", true)[0]).PerformClick();
                    DialogAnswerer.Pump(1000);
                    Assert.Equal("Stop Recording", recordButton.Text);
                    Repo.Call(page, "recordButton_Click", null, EventArgs.Empty);
                    ((Button)confirm.Controls.Find("yesButton", true)[0]).PerformClick();
                    Assert.Equal("Viewing Archive", page.Text);
                    Assert.True(page.minMaxPanel.Visible);
                    int count = page.primaryPressureSeries.Points.Count;
                    double max = page.primaryPressureSeries.Points.Max(p => p.YValues[0]);
                    double min = page.primaryPressureSeries.Points.Min(p => p.YValues[0]);
                    Assert.Equal("Maximum: " + max.ToString("F1") + " PSI", page.maxTestPressureLabel.Text);
                    Assert.Equal("Minimum: " + min.ToString("F1") + " PSI", page.minTestPressureLabel.Text);
                    DialogAnswerer.Pump(1000);
                    Assert.Equal(count, page.primaryPressureSeries.Points.Count);
                    confirm.Dispose();
                }
                finally
                {
                    Close(page);
                }
            }
        }

        [Fact]
        public void AlarmsSetFromTheMenuFlashAreHiddenAndAreLoadedByTheNextPage()
        {
            string drive = MakeDrive();
            using (new SimulatedGauge(Port, "--type etg"))
            {
                PressureTestPage page = Repo.LivePage();
                PressureTestPage next = null;
                try
                {
                    WelberenGaugeClass device;
                    using (ConnectAnswerer(new List<string>()))
                    {
                        device = Connected(page);
                    }
                    TextBox reading = device.statusPanel.primaryMeasurementPanel.readingTextBox;

                    // High alarm below the ~600 psi reading, sounding and flashing.
                    Repo.Call(page, "setAlarmsToolStripMenuItem_Click", null, EventArgs.Empty);
                    AlarmsForm alarms = Repo.Field<AlarmsForm>(page, "alarmsForm");
                    alarms.hiAlarmNumericUpDown.Value = 100;
                    alarms.loAlarmNumericUpDown.Value = 50;
                    alarms.muteHighAlarmCheckBox.Checked = false;
                    alarms.flashHiAlarmCheckBox.Checked = true;
                    ((Button)alarms.Controls.Find("setAlarmsButton", true)[0]).PerformClick();
                    Assert.False(alarms.Visible);
                    Assert.True(page.alarmsPanel.Visible);
                    Assert.Equal("High: 100.00 PSI", page.highAlarmLabel.Text);
                    Assert.Equal("Low: 50.00 PSI", page.lowAlarmLabel.Text);
                    PumpUntil(() => reading.BackColor == Color.Red, "the high alarm flash");

                    // Hidden, the alarms are no longer checked: the reading stays white.
                    Repo.Call(page, "showAlarmsToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Equal("Show", page.showAlarmsToolStripMenuItem.Text);
                    DialogAnswerer.Pump(2000);
                    for (int tick = 0; tick < 10; tick++)
                    {
                        DialogAnswerer.Pump(300);
                        Assert.Equal(Color.White, reading.BackColor);
                    }

                    // Saved below the C: folder the program runs in, and read by the next page.
                    Assert.True(File.Exists(Path.Combine(drive, "C:", "ProgramData", "HydroApp", "AlarmSettings.xml")));
                    Close(page);
                    Directory.SetCurrentDirectory(drive);
                    next = Repo.LivePage();
                    Repo.Field<System.Windows.Forms.Timer>(next, "DisplayUpdateTimer").Stop();
                    AlarmSettingsClass loaded = next.AlarmSettingsObject;
                    Assert.Equal(new object[] { 100.0, 50.0, false, true, true, false },
                        new object[] { loaded.HiAlarmValue, loaded.LoAlarmValue, loaded.HiAlarmMuted, loaded.LoAlarmMuted, loaded.flashHiAlarm, loaded.flashLoAlarm });
                }
                finally
                {
                    Close(page);
                    if (next != null) Close(next);
                }
            }
        }

        /// <summary>
        /// Stored alarms above the dialog's designer range (30000, as a high or low in psi or kPa
        /// can be) load into the dialog with their mutes and flashes, and Set keeps them all.
        /// </summary>
        [Fact]
        public void StoredAlarmsAboveTheDesignerRangeSurviveSet()
        {
            string drive = MakeDrive();
            Directory.CreateDirectory(Path.Combine(drive, "C:", "ProgramData", "HydroApp"));
            new AlarmSettingsClass { HiAlarmValue = 40000, LoAlarmValue = 35000, HiAlarmMuted = false, LoAlarmMuted = false, flashHiAlarm = true, flashLoAlarm = true }.SaveSettingsToDisk();
            PressureTestPage page = Repo.StoppedPage();
            try
            {
                using (DialogAnswerer answerer = new DialogAnswerer())
                {
                    Repo.Call(page, "setAlarmsToolStripMenuItem_Click", null, EventArgs.Empty);
                    AlarmsForm alarms = Repo.Field<AlarmsForm>(page, "alarmsForm");
                    ((Button)alarms.Controls.Find("setAlarmsButton", true)[0]).PerformClick();
                    Assert.Empty(answerer.Messages);
                }
                AlarmSettingsClass saved = AlarmSettingsClass.DeSerializeAlarmSettingsObject();
                Assert.Equal(new object[] { 40000.0, 35000.0, false, false, true, true },
                    new object[] { saved.HiAlarmValue, saved.LoAlarmValue, saved.HiAlarmMuted, saved.LoAlarmMuted, saved.flashHiAlarm, saved.flashLoAlarm });
            }
            finally
            {
                Close(page);
            }
        }

        /// <summary>
        /// A reading in the device's unit goes to psi by the device table and on to the test's unit;
        /// a unit the device table lacks throws (getPrimaryReading reports that as a comms failure).
        /// </summary>
        [Theory]
        [InlineData(600, "PSI", "BAR", 41.368542)]
        [InlineData(6.894757, "KPAL", "PSI", 1)]
        [InlineData(1, "BAR", "mBAR", 1000)]
        [InlineData(27.6807, "INH2O4C", "inH20@4°C", 27.6807)]
        [InlineData(123.4, "CUST", "Cust", 123.4)]
        [InlineData(1, "FOO", "PSI", double.NaN)]
        public void ReadingsAreConvertedFromTheDevicesUnitToTheTestsUnit(double value, string deviceUnit, string testUnit, double expected)
        {
            WelberenGaugeClass gauge = new WelberenGaugeClass((PressureTestPage)null);
            if (double.IsNaN(expected))
                Assert.Throws<KeyNotFoundException>(() => gauge.convertReadingToFinalUnits(value, deviceUnit, testUnit));
            else
                Assert.Equal(expected, gauge.convertReadingToFinalUnits(value, deviceUnit, testUnit), 5);
        }

        /// <summary>
        /// Decimals shown: the psi resolution shifted by the change in integer digits of the full
        /// scale, kept within 10000..150000 counts for units other than psi, clamped to 0..4, and -1
        /// when zero decimals still give 100000 counts.
        /// </summary>
        [Theory]
        [InlineData("PSI", 1000, 1, 1)]
        [InlineData("BAR", 1000, 1, 3)]
        [InlineData("mBAR", 1000, 1, 0)]
        [InlineData("BAR", 15, 2, 4)]
        [InlineData("mmH20@4°C", 1000, 1, 0)]
        [InlineData("MPA", 100, 3, 4)]
        [InlineData("PSI", 200000, 0, -1)]
        public void ResolutionFollowsTheUnitAndFullScale(string unit, double fullScale, int psiResolution, int expected)
        {
            Assert.Equal(expected, DataLoggingHomePage.Get_Resolution(unit, fullScale, psiResolution));
        }

        /// <summary>No wrong code activates: not empty, not the "X" of a reply without a code, not the serial number.</summary>
        [Theory]
        [InlineData("")]
        [InlineData("X")]
        [InlineData("SIM24")]
        [InlineData(" WRONG ")]
        public void AWrongActivationCodeLeavesTheGaugeNotActivated(string code)
        {
            WelberenGaugeClass gauge = new WelberenGaugeClass((PressureTestPage)null);
            gauge.LoadFromString("Simulated,Hydro,SIM24,1.00");
            Assert.True(gauge.activated);
            Repo.Call(gauge, "checkIfDeviceIsActivated", code);
            Assert.False(gauge.activated);
        }

        /// <summary>
        /// The firmware file of the device's type is compared with the device's revision: a newer
        /// file is returned (the warning form), an older one gives the message, an equal one nothing.
        /// </summary>
        [Theory]
        [InlineData(DataLoggingHomePage.deviceTypes.Hydro, "0.90", "Hydro Rev 1.00.txt")]
        [InlineData(DataLoggingHomePage.deviceTypes.ETG_WithTemp, "0.99", "ETG_WithTemp Rev 1.00.txt")]
        [InlineData(DataLoggingHomePage.deviceTypes.ETG, "0.99", "ETG Rev 1.00.txt")]
        [InlineData(DataLoggingHomePage.deviceTypes.Hydro, "1.10", "Your may not be running the latest software.  Please got to www.welberen.example to update the software")]
        [InlineData(DataLoggingHomePage.deviceTypes.Hydro_Temp_Probe, "1.00", "")]
        public void FirmwareFileIsComparedWithTheDevicesRevision(DataLoggingHomePage.deviceTypes type, string revision, string expected)
        {
            MakeDrive();
            WelberenGaugeClass gauge = new WelberenGaugeClass((PressureTestPage)null);
            gauge.LoadFromString("Simulated,Model,SIM24," + revision);
            gauge.deviceType = type;
            string status = (string)Repo.Call(gauge, "getFirmwareFileNameOrStatus");
            if (expected.EndsWith(".txt"))
                Assert.EndsWith("/" + expected, status);
            else
                Assert.Equal(expected, status);
        }

        /// <summary>
        /// With no firmware folder there is nothing to compare; on a PC whose decimal separator is a
        /// comma, the revision is read as written, with a dot (1.5 is newer than the folder's 1.00).
        /// </summary>
        [Fact]
        public void FirmwareCheckNeedsNoFolderAndReadsTheRevisionWithADotOnACommaPC()
        {
            WelberenGaugeClass gauge = new WelberenGaugeClass((PressureTestPage)null);
            gauge.LoadFromString("Simulated,Model,SIM24,1.5");
            gauge.deviceType = DataLoggingHomePage.deviceTypes.Hydro;
            Directory.SetCurrentDirectory(Repo.TempFolder());
            Assert.Equal("", Repo.Call(gauge, "getFirmwareFileNameOrStatus"));
            MakeDrive();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.StartsWith("Your may not be running the latest software", (string)Repo.Call(gauge, "getFirmwareFileNameOrStatus"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
