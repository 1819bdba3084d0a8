/*
 * Small dialog that sets the temperature axis range of the pressure test graph. The page can read
 * the public max/min strings and the reset flag, while the form itself applies the result by
 * calling into the page's graph panel whenever its visibility changes. Done and Reset only hide
 * the form, and the VisibleChanged handler does the work. That handler also runs when the form is
 * shown.
 */
using System;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    public partial class SetTemperatureZoomForm : Form
    {
        PressureTestPage PressureTestPageObject;

        /// <summary>
        /// Set by Reset, then cleared in the VisibleChanged handler through the page's
        /// setTemperatureZoomFormObject reference.
        /// </summary>
        public bool resetVerticalTemperatureZoom = false;

        /// <summary>
        /// The last accepted axis limits, stored exactly as typed. Reset sets both back to empty.
        /// </summary>
        public string temperatureAxisMaxString = "";
        public string temperatureAxisMinString = "";

        public SetTemperatureZoomForm(PressureTestPage inputPressureTestPageObject)
        {
            InitializeComponent();

            PressureTestPageObject = inputPressureTestPageObject;

            temperatureLabelWithUnits.Text = "Temperature (" + PressureTestPageObject.temperatureUnitsComboBox.Text + ")";

        }//public SetTemperatureZoomForm()
        
        /// <summary>
        /// Seeds both text boxes and the stored strings with the given range, so the dialog opens
        /// showing those values.
        /// </summary>
        public SetTemperatureZoomForm(PressureTestPage inputPressureTestPageObject, string maxValueString, string minValueString)
        {
            InitializeComponent();

            PressureTestPageObject = inputPressureTestPageObject;

            temperatureLabelWithUnits.Text = "Temperature (" + PressureTestPageObject.temperatureUnitsComboBox.Text + ")";

            try
            {
                maxTemperatureTextBox.Text = temperatureAxisMaxString = maxValueString;

                minTemperatureTextBox.Text = temperatureAxisMinString = minValueString;
            }
            catch
            { }

        }//public SetTemperatureZoomForm()

        private void resetPressureZoomButton_Click(object sender, EventArgs e)
        {
            temperatureAxisMaxString = "";
            temperatureAxisMinString = "";

            resetVerticalTemperatureZoom = true;

            this.Visible = false;

        }//private void resetPressureZoomButton_Click(object sender, EventArgs e)

        private void doneButton_Click(object sender, EventArgs e)
        {
            this.Visible = false;

        }//private void doneButton_Click(object sender, EventArgs e)

        /// <summary>
        /// Example: a max of "-5" with an empty min box parses to -5 and 0.0, since a failed parse
        /// leaves 0.0. The test -5 &gt; 0 fails, so the stored strings keep their previous values.
        /// </summary>
        private void SetTemperatureZoomForm_VisibleChanged(object sender, EventArgs e)
        {
            double maxDouble = 0.0;
            double minDouble = 0.0;

            if(resetVerticalTemperatureZoom == false)
            {
                try
                {
                    maxDouble = double.Parse(maxTemperatureTextBox.Text);
                }
                catch
                { }

                try
                {
                    minDouble = double.Parse(minTemperatureTextBox.Text);
                }
                catch
                { }

                if (maxDouble > minDouble)
                {
                    temperatureAxisMaxString = maxTemperatureTextBox.Text;
                    temperatureAxisMinString = minTemperatureTextBox.Text;
                }
            }

            if(resetVerticalTemperatureZoom == true)
            {
                // Clears the page's zoomed flag and the reset flag, so the next visibility change
                // takes the normal path, then asks the graph panel to reset its vertical
                // temperature zoom.
                PressureTestPageObject.temperatureIsZoomed = false;

                PressureTestPageObject.setTemperatureZoomFormObject.resetVerticalTemperatureZoom = false;
                PressureTestPageObject.pressureTestGraphPanel.resetVerticalTemperatureZoom();
            }

            else
            {
                // The zoom is applied to the graph only while not recording. During recording the
                // accepted strings are still stored, but the graph is not rezoomed here.
                if (PressureTestPageObject.weAreRecording == false)
                {
                    PressureTestPageObject.pressureTestGraphPanel.setVerticalZoomForTemperature();
                    PressureTestPageObject.temperatureIsZoomed = true;
                }
            }

        }//private void SetTemperatureZoomForm_VisibleChanged(object sender, EventArgs e)
    }
}
