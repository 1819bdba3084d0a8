using System;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// The page keeps one of these and shows it again on each Stop, so both answers hide the form
    /// rather than close it.
    /// </summary>
    public partial class AreYouSureYouWantToStopRecordingForm : Form
    {
        PressureTestPage PressureTestPageObject;

        public AreYouSureYouWantToStopRecordingForm(PressureTestPage inputPressureTestPageObject)
        {
            InitializeComponent();

            PressureTestPageObject = inputPressureTestPageObject;
        }

        private void yesButton_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            PressureTestPageObject.stopRecordingMethod();
        }

        private void noButton_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
    }
}
