using System;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// The pressure counterpart of SetTemperatureZoomForm: the graph panel's
    /// setVerticalZoomForPressure reads the two axis strings kept here.
    /// </summary>
    public partial class setPressureZoomForm : Form
    {
        PressureTestPage PressureTestPageObject;

        public bool resetVerticalPressureZoom = false;

        public string pressureAxisMaxString = "";
        public string pressureAxisMinString = "";

        public setPressureZoomForm(PressureTestPage inputPressureTestPageObject)
        {
            InitializeComponent();

            PressureTestPageObject = inputPressureTestPageObject;

            pressureLabelWithUnits.Text = "Pressure (" + PressureTestPageObject.pressureUnitsComboBox.Text + ")";

        }//public setPressureZoomForm()

        /// <summary>
        /// Preloads both text boxes and the stored axis strings with the saved limits.
        /// </summary>
        public setPressureZoomForm(PressureTestPage inputPressureTestPageObject, string maxValueString, string minValueString)
        {
            InitializeComponent();

            PressureTestPageObject = inputPressureTestPageObject;

            pressureLabelWithUnits.Text = "Pressure (" + PressureTestPageObject.pressureUnitsComboBox.Text + ")";

            try
            {
                maxPressureTextBox.Text = pressureAxisMaxString = maxValueString;

                minPressureTextBox.Text = pressureAxisMinString = minValueString;
            }
            catch
            { }

        }//public setPressureZoomForm()

        /// <summary>
        /// Hiding the form raises VisibleChanged, and that handler performs the actual reset.
        /// </summary>
        private void resetPressureZoomButton_Click(object sender, EventArgs e)
        {
            pressureAxisMaxString = "";
            pressureAxisMinString = "";

            resetVerticalPressureZoom = true;

            this.Visible = false;

        }//private void resetPressureZoomButton_Click(object sender, EventArgs e)

        private void doneButton_Click(object sender, EventArgs e)
        {
            this.Visible = false;

        }//private void doneButton_Click(object sender, EventArgs e)

        /// <summary>
        /// Runs on both show and hide. The typed strings are kept only when max &gt; min (a field
        /// that cannot be parsed counts as 0.0). A reset puts the axis back to the whole pressure
        /// range, the way the page scales it after loading.
        /// </summary>
        private void setPressureZoomForm_VisibleChanged(object sender, EventArgs e)
        {
            double maxDouble = 0.0;
            double minDouble = 0.0;

            if (resetVerticalPressureZoom == false)
            {
                try
                {
                    maxDouble = double.Parse(maxPressureTextBox.Text);
                }
                catch
                { }

                try
                {
                    minDouble = double.Parse(minPressureTextBox.Text);
                }
                catch
                { }

                if (maxDouble > minDouble)
                {
                    pressureAxisMaxString = maxPressureTextBox.Text;
                    pressureAxisMinString = minPressureTextBox.Text;
                }
            }

            if (resetVerticalPressureZoom == true)
            {
                PressureTestPageObject.pressureIsZoomed = false;
                resetVerticalPressureZoom = false;

                PressureTestGraphPanel graphPanel = PressureTestPageObject.pressureTestGraphPanel;
                graphPanel.setMinorTickInterval(graphPanel.MaxPressureValue - graphPanel.MinPressureValue);
                graphPanel.setPressureAxisMax(graphPanel.MaxPressureValue);
                graphPanel.setPressureAxisMin(graphPanel.MinPressureValue);
                graphPanel.pressureChart.ChartAreas[0].AxisY.MajorTickMark.Interval = 5 * graphPanel.pressureChart.ChartAreas[0].AxisY.MinorTickMark.Interval;
                graphPanel.pressureChart.ChartAreas[0].AxisY.Interval = 5 * graphPanel.pressureChart.ChartAreas[0].AxisY.MinorTickMark.Interval;
            }

            else
            {
                // As with temperature, the zoom is applied only while the page is not recording.
                if (PressureTestPageObject.weAreRecording == false)
                {
                    PressureTestPageObject.pressureTestGraphPanel.setVerticalZoomForPressure();
                    PressureTestPageObject.pressureIsZoomed = true;
                }
            }

        }//private void setPressureZoomForm_VisibleChanged(object sender, EventArgs e)
    }
}
