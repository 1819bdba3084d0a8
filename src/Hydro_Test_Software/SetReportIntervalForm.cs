using System;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    public partial class SetReportIntervalForm : Form
    {
        PressureTestPage pressureTestPageObject;

        /// <summary>
        /// The reporting interval (minutes between rows of the points table) and, for tests reported inside the
        /// test window only, a faster rate (minutes) for the first hour. The page keeps this form and shows it again.
        /// </summary>
        public SetReportIntervalForm(int interval, PressureTestPage inputPressureTestPageObject)
        {
            InitializeComponent();

            pressureTestPageObject = inputPressureTestPageObject;

            reportingIntervalComboBox.Text = interval.ToString();
            excludeDataOutsideOfTestWindowCheckBox.Checked = pressureTestPageObject.excludeDataOutSideOfTestWindow;
            increasedSampleRateCheckBox.Checked = pressureTestPageObject.useIncreasedSampleRateForFirstHour;
            firstHourSampleRateComboBox.Text = pressureTestPageObject.firstHourSampleRate.ToString();
            firstHourSampleRateComboBox.Enabled = increasedSampleRateCheckBox.Checked;
        }

        private void increasedSampleRateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            firstHourSampleRateComboBox.Enabled = increasedSampleRateCheckBox.Checked;
        }

        /// <summary>
        /// Without the faster first hour, the first hour is reported at the reporting interval. A list left with
        /// nothing chosen keeps the page's value.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            int value;
            if (int.TryParse(reportingIntervalComboBox.Text, out value))
                pressureTestPageObject.ReportingIntervalTimeValue = value;

            pressureTestPageObject.excludeDataOutSideOfTestWindow = excludeDataOutsideOfTestWindowCheckBox.Checked;
            pressureTestPageObject.useIncreasedSampleRateForFirstHour = increasedSampleRateCheckBox.Checked;

            if (!increasedSampleRateCheckBox.Checked)
                pressureTestPageObject.firstHourSampleRate = pressureTestPageObject.ReportingIntervalTimeValue;
            else if (int.TryParse(firstHourSampleRateComboBox.Text, out value))
                pressureTestPageObject.firstHourSampleRate = value;

            pressureTestPageObject.fileMayHaveChanged = true;
            this.Visible = false;
        }

        /// <summary>
        /// Puts back the page's values, so the next showing does not offer the abandoned choices.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            reportingIntervalComboBox.Text = pressureTestPageObject.ReportingIntervalTimeValue.ToString();
            excludeDataOutsideOfTestWindowCheckBox.Checked = pressureTestPageObject.excludeDataOutSideOfTestWindow;
            increasedSampleRateCheckBox.Checked = pressureTestPageObject.useIncreasedSampleRateForFirstHour;
            firstHourSampleRateComboBox.Text = pressureTestPageObject.firstHourSampleRate.ToString();
            this.Visible = false;
        }
    }
}
