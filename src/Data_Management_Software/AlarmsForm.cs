/*
 * Lets the user edit the high and low alarm limits of a pressure test page. It also lets them test
 * and choose the alarm sounds, then pushes the result back into that page. The constructor copies
 * an alarm settings object into the controls, with extra controls shown only for a live test. Save
 * checks that high is above low and builds new settings from this form. It then updates the page's
 * graph lines, labels and menu, and saves to disk when live. The sound panels play or overwrite
 * the wave files whose paths the page's current settings hold.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.IO;
using Hydro_Test_Software;

namespace Data_Management_Software
{
    public partial class AlarmsForm : Form
    {
        private double hiAlarm;
        double loAlarm;
        PressureTestPage pressureTestPageObject;

        /// <summary>
        /// Static, so it is shared by every instance; it sets the folder where both sound dialogs
        /// start browsing.
        /// </summary>
        public static string workingDirectory = @"C:\";

        /// <summary>
        /// Any exception during setup is shown in a message box and swallowed, so the form can
        /// still open with only part of its values loaded.
        /// </summary>
        public AlarmsForm(AlarmSettingsClass inputAlarmSettingsObject, int inputDecimalPlaces, PressureTestPage inputPressureTestPage)
        {
            try
            {
                InitializeComponent();

                // Mute, flash and the sound panels start hidden in the designer and appear only
                // when the page is a live test, not an archive.
                if (inputPressureTestPage.liveNotAnArchive)
                {
                    muteHighAlarmCheckBox.Visible = true;
                    muteLowAlarmCheckBox.Visible = true;
                    flashHiAlarmCheckBox.Visible = true;
                    flashLoAlarmCheckBox.Visible = true;
                    chooseHighAlarmSoundPanel.Visible = true;
                    highAlarmTestPanel.Visible = true;
                    chooseLowAlarmSoundPanel.Visible = true;
                    lowAlarmTestPanel.Visible = true;
                }

                pressureTestPageObject = inputPressureTestPage;

                hiAlarm = inputAlarmSettingsObject.HiAlarmValue;
                // Decimal places are set before each value is loaded so the box shows the stored
                // value at the page's resolution.
                hiAlarmNumericUpDown.DecimalPlaces = inputDecimalPlaces;
                // The designer range of -30000 to 30000 is raised to a stored value above it (for
                // example a high in psi or kPa), so the value loads and the setup below still runs.
                hiAlarmNumericUpDown.Maximum = Math.Max(hiAlarmNumericUpDown.Maximum, (decimal)inputAlarmSettingsObject.HiAlarmValue);
                hiAlarmNumericUpDown.Value = (decimal)inputAlarmSettingsObject.HiAlarmValue;
                // Step equals one unit of the last shown digit: with 2 decimal places it is 10^-2
                // = 0.01.
                hiAlarmNumericUpDown.Increment = (decimal)Math.Pow(10, -1 * inputDecimalPlaces);

                loAlarm = inputAlarmSettingsObject.LoAlarmValue;
                loAlarmNumericUpDown.DecimalPlaces = inputDecimalPlaces;
                // The low range reaches 50000, or a stored low above that, before its value is loaded.
                loAlarmNumericUpDown.Maximum = Math.Max(50000, (decimal)inputAlarmSettingsObject.LoAlarmValue);
                loAlarmNumericUpDown.Value = (decimal)inputAlarmSettingsObject.LoAlarmValue;
                // The low minimum is narrowed only after its value is loaded. NumericUpDown pulls
                // the current Value into the new range, so a stored low of -20 becomes -15.
                loAlarmNumericUpDown.Minimum = -15;
                loAlarmNumericUpDown.Increment = (decimal)Math.Pow(10, -1 * inputDecimalPlaces);

                // Only the mute and flash flags come straight from the settings object; they stay
                // hidden for archives but still carry their values.
                muteHighAlarmCheckBox.Checked = inputAlarmSettingsObject.HiAlarmMuted;
                muteLowAlarmCheckBox.Checked = inputAlarmSettingsObject.LoAlarmMuted;
                flashHiAlarmCheckBox.Checked = inputAlarmSettingsObject.flashHiAlarm;
                flashLoAlarmCheckBox.Checked = inputAlarmSettingsObject.flashLoAlarm;

            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        private void setAlarmsButton_Click(object sender, EventArgs e)
        {

            double hi = (double)hiAlarmNumericUpDown.Value;
            double lo = (double)loAlarmNumericUpDown.Value;
            // Equal values are rejected as well, so high 100 and low 100 show the message and the
            // form stays open unchanged.
            if (hi <= lo)
                MessageBox.Show("High alarm must be greater than low alarm");
            else
            {
                if (pressureTestPageObject != null)
                {
                    // The page's settings are replaced by an object built from this form's current
                    // controls, and the lines below read the values back from it.
                    pressureTestPageObject.AlarmSettingsObject = new AlarmSettingsClass(this);
                }

                pressureTestPageObject.pressureTestGraphPanel.HiAlarmLine.Y = pressureTestPageObject.AlarmSettingsObject.HiAlarmValue;
                pressureTestPageObject.pressureTestGraphPanel.LowAlarmLine.Y = pressureTestPageObject.AlarmSettingsObject.LoAlarmValue;

                // The format string is built at run time: a resolution of 2 gives "{0:F2}", so a
                // low of 12.5 shows as "Low: 12.50" followed by the unit text.
                pressureTestPageObject.lowAlarmLabel.Text = "Low: " + string.Format("{0:F" + pressureTestPageObject.ResolutionInChosenUnit.ToString() + "}", pressureTestPageObject.AlarmSettingsObject.LoAlarmValue) + " " + pressureTestPageObject.finalpressureunitstring;
                pressureTestPageObject.highAlarmLabel.Text = "High: " + string.Format("{0:F" + pressureTestPageObject.ResolutionInChosenUnit.ToString() + "}", pressureTestPageObject.AlarmSettingsObject.HiAlarmValue) + " " + pressureTestPageObject.finalpressureunitstring;

                // Alarms are made visible below, so the menu entry is switched to offer hiding
                // them.
                pressureTestPageObject.showAlarmsToolStripMenuItem.Text = "Hide";
                pressureTestPageObject.alarmsPanel.Visible = true;
                pressureTestPageObject.pressureTestGraphPanel.HiAlarmLine.Visible = true;
                pressureTestPageObject.pressureTestGraphPanel.LowAlarmLine.Visible = true;

                pressureTestPageObject.showAlarmsToolStripMenuItem.Visible = true;

                // Archived tests get their new alarms in memory only; just a live test writes them
                // to disk.
                if (pressureTestPageObject.liveNotAnArchive)
                {
                    pressureTestPageObject.AlarmSettingsObject.SaveSettingsToDisk();
                }

                // Marks the page as changed so the new alarm values are treated as an edit to the
                // open file.
                pressureTestPageObject.fileMayHaveChanged = true;
                // The form is hidden rather than closed, so the same instance and its values can
                // be shown again.
                this.Visible = false;

            }
        }


        private void highAlarmTestPanelClick(object sender, EventArgs e)
        {
            // Plays whatever file sits at the high alarm path in the page's current settings; Play
            // returns without waiting for the sound to end.
            SoundPlayer playSoundObject = new SoundPlayer(pressureTestPageObject.AlarmSettingsObject.hiAlarmWaveFile);
            playSoundObject.Play();
        }

        private void lowAlarmTestPanelClick(object sender, EventArgs e)
        {
            SoundPlayer playSoundObject = new SoundPlayer(pressureTestPageObject.AlarmSettingsObject.loAlarmWaveFile);
            playSoundObject.Play();
        }

        private void chooseLowAlarmSoundPanel_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = workingDirectory;

            openFileDialog.Title = "Load audio file";
            openFileDialog.DefaultExt = "wav";
            openFileDialog.Filter = "audio files (*.wav) | *.wav";
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            // A cancelled dialog leaves the sound as it is.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // The chosen file is copied over the existing low alarm file, overwriting it, so
                // the path in settings stays the same while its sound changes.
                System.IO.File.Copy(openFileDialog.FileName, pressureTestPageObject.AlarmSettingsObject.loAlarmWaveFile, true);
            }
            catch (Exception ee) { MessageBox.Show(ee.ToString()); }
        }

        private void chooseHighAlarmSoundPanel_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = workingDirectory;
            openFileDialog.Title = "Load audio file";
            openFileDialog.DefaultExt = "wav";
            openFileDialog.Filter = "audio files (*.wav) | *.wav";
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            // A cancelled dialog leaves the sound as it is.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                // Same overwrite as the low sound, aimed at the high alarm file path.
                System.IO.File.Copy(openFileDialog.FileName, pressureTestPageObject.AlarmSettingsObject.hiAlarmWaveFile, true);
            }
            catch (Exception ee) { MessageBox.Show(ee.ToString()); }
        }
    }
}
