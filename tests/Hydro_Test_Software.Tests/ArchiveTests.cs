/*
 * Checks that a pressure-test page survives being saved to an archive and reopened, and how the
 * page handles broken archives, unsaved changes and the customer-info form. MakeArchive builds the
 * serializable data a page is constructed from. CreateArchive is invoked by name through
 * Repo.Call, and RetrieveArchiveFile or DeSerializePressureTestPageSerializableDataObject read the
 * file back. Describe flattens what a shown page displays into text lines, so one string
 * comparison covers the whole round trip. Every call that opens windows is wrapped in a
 * DialogAnswerer: its callback receives each form that appears and must close or answer it, and
 * the assertions read message-box texts from its Messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;
using Data_Management_Software;
using Hydro_Test_Software;
using Xunit;

namespace Hydro_Test_Software.Tests
{
    /// <summary>
    /// Archives (.arc): File ▸ Save and the save prompt, opening one (File ▸ Open and the
    /// command line, both through RetrieveArchiveFile), and Customer info.
    /// </summary>
    public class ArchiveTests
    {
        /// <summary>
        /// Every reading and axis limit is an offset from this start. Describe prints point times
        /// as HH:mm, so minute 1 reads 10:01.
        /// </summary>
        static readonly DateTime Start = new DateTime(2024, 3, 15, 10, 0, 0);

        static double Minute(int minute)
        {
            // Chart X values and the archive's axis limits are OLE Automation dates, counted in
            // days as a double, so one minute is 1/1440. Describe converts them back with
            // DateTime.FromOADate.
            return Start.AddMinutes(minute).ToOADate();
        }

        /// <summary>
        /// An archive as the program writes it: one gauge with a pressure (70 BAR falling 0.5 a
        /// minute) and an RTD A temperature (°C) over ten minutes, a note, reporting options and job
        /// information; with the test window (minutes 2 to 8) and the alarms shown when asked.
        /// </summary>
        static PressureTestPageSerializableDataClass MakeArchive(bool windowAndAlarmsShown)
        {
            // Each menu text records state as the menu item's label reads: "Hide" when the test
            // window or the alarms are shown, "Show" when they are not. A window that is not shown
            // gets NaN for its lines instead of a time.
            PressureTestPageSerializableDataClass data = new PressureTestPageSerializableDataClass
            {
                ReportingIntervalTimeValue = 30,
                excludeDataOutSideOfTestWindow = true,
                useIncreasedSampleRateForFirstHour = true,
                firstHourSampleRate = 5,
                pressureUnitString = "BAR",
                temperatureUnitString = "°C",
                maxPressureValueString = "", minPressureValueString = "",
                maxTemperatureValueString = "", minTemperatureValueString = "",
                AxisX_Minimum = Minute(0),
                AxisX_Maximum = Minute(10),
                showTestWindowToolStripMenuItem = windowAndAlarmsShown ? "Hide" : "Show",
                StartTestLineLineX = windowAndAlarmsShown ? Minute(2) : double.NaN,
                EndTestLineLineX = windowAndAlarmsShown ? Minute(8) : double.NaN,
                showAlarmsToolStripMenuItemText = windowAndAlarmsShown ? "Hide" : "Show",
                HiAlarmValue = 70.5,
                LoAlarmValue = 60.25
            };
            // The status panel is created before measurement panels are added to its list.
            // Describe's gauge line prints the resolution and full scale back.
            SerializableGaugeClass gauge = new SerializableGaugeClass { IDstring = "Welberen,Hydro,SIM7,3.0", pressureResolutionInPsi = 2, fullScale = 3000 };
            gauge.statusPanel = new SerializeableGaugeStatusPanelClass();
            foreach (string description in new[] { "Pressure", "RTD A" })
            {
                // Pressure is plotted on the primary Y axis and temperature on the secondary,
                // which Describe prints as Primary and Secondary.
                SerializablePointsSeriesClass series = new SerializablePointsSeriesClass
                {
                    YAxisType = description == "Pressure" ? AxisType.Primary : AxisType.Secondary
                };
                for (int minute = 0; minute <= 10; minute++)
                {
                    // There are eleven points, minutes 0 to 10. Pressure is 70 - minute/2, giving
                    // 70, 69.5 … 65, and temperature is 20 + minute/10, giving 20, 20.1 … 21. The
                    // 70 and 65 are the log's max and min checked in a later test.
                    series.Points.Add(new SDP { X = Minute(minute), Y = description == "Pressure" ? 70 - minute / 2.0 : 20 + minute / 10.0 });
                }
                gauge.statusPanel.listOfMeasurementPanels.Add(new SerializeableMeasurementPanelClass
                {
                    PointsSeries = series,
                    measurementDesciptionString = description,
                    units = description == "Pressure" ? "BAR" : "°C"
                });
            }
            data.WelberenGaugeList.Add(gauge);
            // The note is anchored at minute 5 and pressure 66, so Describe prints it as "note 1
            // at 10:05,66".
            data.noteInformationList.Add(new NoteInformationClass { noteNumber = 1, x = Minute(5), y = 66, noteText = "Valve closed", IncludeTimeStampCheckBoxChecked = true });
            // Only title, client and technicians are set. The other job fields stay empty and show
            // as empty slots between the pipes of Describe's job line.
            data.jobInfo.jobTitleComboBoxText = "Main 12";
            data.jobInfo.clientNameComboBoxText = "Acme Water";
            data.jobInfo.technicainsComboBoxText = "Ann, Bob";
            return data;
        }

        /// <summary>Everything an archive shows, one fact a line, read off a page that is shown.</summary>
        static string Describe(PressureTestPage page)
        {
            // Axis titles come from the first chart area: AxisY for pressure and AxisY2 for
            // temperature.
            ChartArea area = page.pressureTestGraphPanel.pressureChart.ChartAreas[0];
            List<string> lines = new List<string>
            {
                "units " + page.pressureUnitsComboBox.Text + " " + page.temperatureUnitsComboBox.Text + " | " + area.AxisY.Title + " | " + area.AxisY2.Title,
                "log " + page.startOfLogLabel.Text + " " + page.recordingIntevalAndEndOfLogLabel.Text + " " + page.totalElapsedTimeLabel.Text,
                "minmax " + Repo.Field<Label>(page, "minMaxLabel").Text + " " + page.maxTestPressureLabel.Text + " " + page.minTestPressureLabel.Text,
                "alarms " + page.alarmsPanel.Visible + " " + page.highAlarmLabel.Text + " " + page.lowAlarmLabel.Text + " lines "
                    + page.pressureTestGraphPanel.HiAlarmLine.Visible + " " + page.pressureTestGraphPanel.HiAlarmLine.Y + " " + page.pressureTestGraphPanel.LowAlarmLine.Y,
                "window " + page.showTestWindowToolStripMenuItem.Text + " " + page.testWindowPanel.Visible + " " + page.startTimeOfTestLabel.Text + " " + page.endTimeOfTestLabel.Text
                    + " lines " + page.StartTestLine.line.X + " " + page.EndTestLine.line.X,
                "reporting " + page.ReportingIntervalTimeValue + " " + page.excludeDataOutSideOfTestWindow + " " + page.useIncreasedSampleRateForFirstHour + " " + page.firstHourSampleRate,
            };
            // Each point prints as HH:mm=value, so a lost point, a shifted time or a moved axis
            // changes the text.
            foreach (WelberenGaugeClass gauge in page.WelberenGaugeList)
            {
                lines.Add("gauge " + gauge.statusPanel.IdLabel.Text + " " + gauge.pressureResolutionInPsi + " " + gauge.fullScale);
                foreach (measurementPanel measurement in gauge.statusPanel.listOfMeasurementPanels)
                {
                    lines.Add(measurement.measurementDescriptionTextBox.Text + " (" + measurement.unitsLabel.Text + ") " + measurement.PointsSeries.YAxisType + ": "
                        + string.Join(" ", measurement.PointsSeries.Points.Select(p => DateTime.FromOADate(p.XValue).ToString("HH:mm") + "=" + p.YValues[0])));
                }
            }
            foreach (noteEntryForm note in page.pressureTestGraphPanel.noteEntryFormsList)
            {
                // note.note is the chart annotation, whose Text is the note's number and whose X
                // and Y give its place; note.text is the text typed into the form.
                lines.Add("note " + note.note.Text + " at " + DateTime.FromOADate(note.note.X).ToString("HH:mm") + "," + note.note.Y + ": " + note.text + " " + note.includeTimeStampCheckBox.Checked);
            }
            SetJobInfoForm job = page.jobInfoFormObject;
            lines.Add("job " + string.Join("|", job.jobTitleComboBox.Text, job.clientNameComboBox.Text, job.projectTitleComboBox.Text, job.locationLine1ComboBox.Text,
                job.locationLine2ComboBox.Text, job.PO_TextBox.Text, job.yourCompanyComboBox.Text, job.yourCompanyAddress1ComboBox.Text,
                job.yourCompanyAddress2ComboBox.Text, job.technicainsComboBox.Text));
            // The lines are joined so that a single Assert.Equal compares the whole page before
            // and after.
            return string.Join("\n", lines);
        }

        /// <summary>
        /// The page is saved, reopened through File ▸ Open, and both shown pages must describe
        /// alike. The Contains checks then pin the actual values, so a page that lost data both
        /// before and after would still fail.
        /// </summary>
        [Fact]
        public void ASavedArchiveOpensShowingTheSameTest()
        {
            string file = Path.Combine(Repo.TempFolder(), "Report.arc");
            using (PressureTestPage saved = new PressureTestPage(MakeArchive(true)))
            {
                saved.Show();
                // The PO is typed after the page is built, so the archive must take job info from
                // the live form rather than only from the data passed in.
                saved.jobInfoFormObject.PO_TextBox.Text = "PO-4711";
                string before = Describe(saved);
                // CreateArchive is reached through Repo.Call and returns whether the file was
                // written.
                Assert.True((bool)Repo.Call(saved, "CreateArchive", file));

                // File ▸ Open on the same page: the archive opens in a page of its own, shown
                // modally over the hidden opener.
                string after = null;
                // The callback runs when the opened archive's page appears. Closing it ends the
                // modal show, which lets RetrieveArchiveFile return.
                using (new DialogAnswerer(form =>
                {
                    after = Describe((PressureTestPage)form);
                    form.Close();
                }))
                {
                    Assert.True(saved.RetrieveArchiveFile(file));
                }

                Assert.Equal(before, after);
                Assert.Contains("units BAR °C | Pressure (BAR) | Temperature (°C)", after);
                // ToLongTimeString follows the current culture, so the expected text is built the
                // same way instead of being typed out.
                Assert.Contains("window Hide True Start: " + Start.AddMinutes(2).ToLongTimeString(), after);
                // The saved 70.5 and 60.25 show with two decimals on the labels and as raw numbers
                // on the alarm lines.
                Assert.Contains("alarms True High: 70.50 BAR Low: 60.25 BAR lines True 70.5 60.25", after);
                Assert.Contains("Pressure (BAR) Primary: 10:00=70 10:01=69.5", after);
                // The description is saved as "RTD A" but reads "RTD A Temperature" in the
                // description box after loading.
                Assert.Contains("RTD A Temperature (°C) Secondary: 10:00=20 10:01=20.1", after);
                Assert.Contains("note 1 at 10:05,66: Valve closed True", after);
                // The fields follow Describe's order: title, client, project, two location lines,
                // PO, company, two address lines, technicians. Only the PO was set on the form.
                Assert.Contains("job Main 12|Acme Water||||PO-4711||||Ann, Bob", after);
                // Interval 30 and first-hour rate 5, with both options on, exactly as MakeArchive
                // set them.
                Assert.Contains("reporting 30 True True 5", after);
            }
        }

        /// <summary>
        /// Archives written before the three newer reporting options lack them: the page then
        /// falls back to no exclusion, no faster first hour and a first-hour rate equal to the saved
        /// reporting interval. (With no test window shown, min/max are taken over the saved time axis.)
        /// </summary>
        [Theory]
        [InlineData(true, "5")]
        [InlineData(false, "30")]
        public void NewerReportingOptionsAreReadOrFallBack(bool inFile, string firstHourRate)
        {
            // With the three elements left in the file, the saved rate of 5 is read. With them
            // removed, the rate falls back to the interval of 30 and both options read false.
            string file = Path.Combine(Repo.TempFolder(), "Report.arc");
            using (PressureTestPage saved = new PressureTestPage(MakeArchive(false)))
            {
                Assert.True((bool)Repo.Call(saved, "CreateArchive", file));
                if (!inFile)
                {
                    XDocument xml = XDocument.Load(file);
                    // The elements are matched by local name among the root's direct children, so
                    // the file then looks like an archive written before these options existed.
                    xml.Root.Elements().Where(e => new[] { "excludeDataOutSideOfTestWindow", "useIncreasedSampleRateForFirstHour", "firstHourSampleRate" }.Contains(e.Name.LocalName)).Remove();
                    xml.Save(file);
                }

                // Deserializing is an instance method, called here on the saving page; its result
                // builds a separate page.
                using (PressureTestPage page = new PressureTestPage(saved.DeSerializePressureTestPageSerializableDataObject(file)))
                {
                    Assert.Equal(30, page.ReportingIntervalTimeValue);
                    Assert.Equal(inFile, page.excludeDataOutSideOfTestWindow);
                    Assert.Equal(inFile, page.useIncreasedSampleRateForFirstHour);
                    Assert.Equal(int.Parse(firstHourRate), page.firstHourSampleRate);

                    // The interval dialog's controls must mirror the same values, with the rate
                    // appearing as text in its combo box.
                    SetReportIntervalForm intervalForm = Repo.Field<SetReportIntervalForm>(page, "SetIntervalFormObject");
                    Assert.Equal(inFile, intervalForm.excludeDataOutsideOfTestWindowCheckBox.Checked);
                    Assert.Equal(inFile, intervalForm.increasedSampleRateCheckBox.Checked);
                    Assert.Equal(firstHourRate, intervalForm.firstHourSampleRateComboBox.Text);

                    // MakeArchive(false) shows no window, so min and max span the whole log: 70 at
                    // minute 0 and 65 at minute 10.
                    Assert.Equal("Min Max During Log", Repo.Field<Label>(page, "minMaxLabel").Text);
                    Assert.Equal("Maximum: 70.00 BAR", page.maxTestPressureLabel.Text);
                    Assert.Equal("Minimum: 65.00 BAR", page.minTestPressureLabel.Text);
                }
            }
        }

        /// <summary>
        /// An empty file and a file that is XML but no archive both fail to read, and opening either
        /// shows that error and no page.
        /// </summary>
        [Theory]
        [InlineData("", "System.Xml.XmlException")]
        [InlineData("<?xml version=\"1.0\"?><Logging_Run />", "System.InvalidOperationException")]
        public void ABrokenArchiveFailsToReadAndOpeningItShowsTheError(string content, string error)
        {
            // An empty file is not XML at all. The second string is well-formed XML whose root is
            // not an archive's, and reading it fails with InvalidOperationException.
            string file = Path.Combine(Repo.TempFolder(), "Report.arc");
            File.WriteAllText(file, content);
            using (PressureTestPage opener = new PressureTestPage(MakeArchive(false)))
            {
                // ThrowsAny also accepts derived exceptions, so the full type name is compared to
                // pin down the exact type.
                Assert.Equal(error, Assert.ThrowsAny<Exception>(() => opener.DeSerializePressureTestPageSerializableDataObject(file)).GetType().FullName);

                List<string> pages = new List<string>();
                // Any form shown is recorded by its title and closed; the test requires that none
                // appears.
                using (DialogAnswerer answerer = new DialogAnswerer(form => { pages.Add(form.Text); form.Close(); }))
                {
                    Assert.False(opener.RetrieveArchiveFile(file));
                    // Exactly one message box must appear, and its text must start with the
                    // exception's type name.
                    Assert.StartsWith(error, answerer.Messages.Single());
                }
                Assert.Empty(pages);
            }
        }

        /// <summary>
        /// A changed test offers the save dialog once when the page closes, and before the open
        /// dialog when another archive is opened; an unchanged one offers none.
        /// </summary>
        [Theory]
        [InlineData("close", true, "Save Archive File")]
        [InlineData("close", false, "")]
        [InlineData("open", true, "Save Archive File,Open files")]
        [InlineData("open", false, "Open files")]
        public void AChangedTestOffersToBeSavedFirst(string action, bool changed, string dialogs)
        {
            // The callback closes every dialog, which cancels it. On close, a changed page offers
            // Save Archive File and is still disposed. On open, the save prompt comes before Open
            // files, and cancelling leaves the page shown and still marked as changed.
            using (PressureTestPage page = new PressureTestPage(MakeArchive(true)))
            {
                List<string> offered = new List<string>();
                using (new DialogAnswerer(form => { offered.Add(form.Text); form.Close(); }))
                {
                    page.Show();
                    // The flag is set directly, so whether a prompt appears depends only on this
                    // value.
                    page.fileMayHaveChanged = changed;
                    if (action == "close")
                        page.Close();
                    else
                        Repo.Field<ToolStripMenuItem>(page, "openToolStripMenuItem").PerformClick();
                    // Pump runs pending window messages before the answerer is disposed, so
                    // dialogs raised later by the close or the click are still answered and
                    // recorded.
                    DialogAnswerer.Pump(300);
                }
                // Dialog titles are joined in the order they appeared; an empty string means no
                // dialog was offered.
                Assert.Equal(dialogs, string.Join(",", offered));
                // Cancelling the open dialog returns to the page, shown, its changes still unsaved.
                Assert.Equal(action == "close", page.IsDisposed);
                Assert.Equal(action == "open", page.Visible);
                Assert.Equal(action == "open" && changed, page.fileMayHaveChanged);
            }
        }

        /// <summary>
        /// Opening an archive after the save prompt, whether the changes were saved or not, shows the
        /// archive and closes the page without asking again.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OpeningAnArchiveAfterTheSavePromptShowsItAndClosesThePage(bool save)
        {
            // Both branches open the archive and close the page; they differ only in whether
            // Saved.arc gets written.
            string folder = Repo.TempFolder(), archive = Path.Combine(folder, "Other.arc");
            List<string> seen = new List<string>();
            using (PressureTestPage page = new PressureTestPage(MakeArchive(true)))
            {
                Assert.True((bool)Repo.Call(page, "CreateArchive", archive));
                using (DialogAnswerer answerer = new DialogAnswerer(form =>
                {
                    // The opened archive page is recorded by its type rather than its title, and
                    // is closed at once.
                    seen.Add(form is PressureTestPage ? "archive" : form.Text);
                    // Open files gets the archive path. The save prompt gets Saved.arc when saving
                    // and null otherwise, and a null answer closes, and so cancels, that dialog.
                    string file = form.Text == "Open files" ? archive : save ? Path.Combine(folder, "Saved.arc") : null;
                    if (file == null || form is PressureTestPage)
                    {
                        form.Close();
                        return;
                    }
                    // The file name is typed into the dialog's first editable drop-down combo box.
                    form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    // Mnemonic ampersands are stripped from button texts. Save answers the save
                    // prompt when saving, and Open answers the open dialog.
                    form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == (save && form.Text != "Open files" ? "Save" : "Open")).PerformClick();
                }))
                {
                    page.Show();
                    page.fileMayHaveChanged = true;
                    Repo.Field<ToolStripMenuItem>(page, "openToolStripMenuItem").PerformClick();
                    // Only a real save shows the success message, with its text spelled as the
                    // program shows it.
                    Assert.Equal(save ? new[] { "Report saved sucessfully" } : new string[0], answerer.Messages);
                }
                // The order proves the save prompt comes first, then the open dialog, then the
                // opened archive.
                Assert.Equal("Save Archive File,Open files,archive", string.Join(",", seen));
                Assert.Equal(save, File.Exists(Path.Combine(folder, "Saved.arc")));
                // The page is disposed in both cases without a second save prompt, which would
                // have shown up in seen.
                Assert.True(page.IsDisposed);
            }
        }

        /// <summary>
        /// Saving over a folder, or into a folder where no file can be made, shows the error once and
        /// reports the save as failed.
        /// </summary>
        [Theory]
        [InlineData("folder")]
        [InlineData("/proc")]
        public void ASaveThatCannotBeWrittenShowsTheErrorAndFails(string where)
        {
            // For "folder", a directory is created at the file's path, so no file can be written
            // there. For "/proc", the path is inside the Linux kernel's proc file system, where
            // new files cannot be created.
            string file = where == "folder" ? Path.Combine(Repo.TempFolder(), "Report.arc") : Path.Combine(where, "Report.arc");
            if (where == "folder")
                Directory.CreateDirectory(file);
            using (PressureTestPage page = new PressureTestPage(MakeArchive(false)))
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                // CreateArchive returns false instead of letting the exception escape.
                Assert.False((bool)Repo.Call(page, "CreateArchive", file));
                // There must be exactly one message, not one for each failed step.
                Assert.Single(answerer.Messages);
            }
        }

        [Fact]
        public void CustomerInfoIsOneFormShownAgainWithItsValues()
        {
            // Repo.LivePage gives a page with a running live display timer, which the finally
            // block stops by closing the page.
            using (PressureTestPage page = Repo.LivePage())
            {
                page.Show();
                page.customerInfoToolStripMenuItem.PerformClick();
                SetJobInfoForm form = page.jobInfoFormObject;
                try
                {
                    Assert.True(form.Visible);
                    // jobInfoBeingEdited is a static flag on the form type, set while the form is
                    // open.
                    Assert.True(SetJobInfoForm.jobInfoBeingEdited);
                    // Opening customer info marks the test as changed.
                    Assert.True(page.fileMayHaveChanged);
                    form.jobTitleComboBox.Text = "Main 12";

                    // While it is open the menu does nothing more.
                    page.fileMayHaveChanged = false;
                    page.customerInfoToolStripMenuItem.PerformClick();
                    // Had the second click reopened the form or marked the page again, the flag
                    // would be true.
                    Assert.False(page.fileMayHaveChanged);

                    // Done, or closing it, only hides it; the menu shows the same form again.
                    ((Button)form.Controls["doneButton"]).PerformClick();
                    Assert.False(form.Visible);
                    Assert.False(SetJobInfoForm.jobInfoBeingEdited);
                    page.customerInfoToolStripMenuItem.PerformClick();
                    // Close is turned into a hide, so the form survives and can be shown again.
                    form.Close();
                    Assert.False(form.IsDisposed);
                    Assert.False(SetJobInfoForm.jobInfoBeingEdited);
                    page.customerInfoToolStripMenuItem.PerformClick();
                    Assert.Same(form, page.jobInfoFormObject);
                    Assert.True(form.Visible);
                    Assert.Equal("Main 12", form.jobTitleComboBox.Text);
                    // A job-info snapshot built from the page reads the form's current text, just
                    // as saving does.
                    Assert.Equal("Main 12", new SerializableJobInfoClass(page).jobTitleComboBoxText);
                }
                finally
                {
                    // The form is hidden and disposed by hand because closing it only hides it.
                    form.Hide();
                    form.Dispose();
                    // Closing the page stops its live display timer.
                    page.fileMayHaveChanged = false;
                    page.Close();
                }
            }
        }
    }
}
