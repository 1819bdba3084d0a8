using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Hydro_Test_Software
{
    /// <summary>
    /// One form for two jobs: with zoom false it sets the test window (the Start and End lines),
    /// with zoom true it is the modal time zoom dialog, where the window can also be cleared or
    /// cropped to.
    /// </summary>
    public partial class SetTestWindowTimesForm : Form
    {
        public PressureTestPage PressureTestPageObject;

        public bool clearTimeZoom = false;

        private bool zoomForm = false;

        public SetTestWindowTimesForm()
        {
            InitializeComponent();

        }//public SetTestWindowTimesForm()

        /// <summary>
        /// The pickers start at the current test window lines (or, for the zoom form, the visible
        /// x-axis range); where those are not set yet, at the first and last recorded points.
        /// </summary>
        public SetTestWindowTimesForm(PressureTestPage inputPressureTestPageObject, bool zoom)
        {
            InitializeComponent();

            PressureTestPageObject = inputPressureTestPageObject;
            zoomForm = zoom;

            this.Text = zoom ? "Zoom Time" : "Set Test Window Times";
            setButton.Text = zoom ? "Zoom" : "Set";
            clearTimeZoomButton.Visible = cropButton.Visible = zoom;
            cancelButton.Visible = !zoom;

            try
            {
                Axis axisX = PressureTestPageObject.pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX;
                double startX = zoom ? axisX.Minimum : (PressureTestPageObject.StartTestLine.line == null ? double.NaN : PressureTestPageObject.StartTestLine.line.X);
                double endX = zoom ? axisX.Maximum : (PressureTestPageObject.EndTestLine.line == null ? double.NaN : PressureTestPageObject.EndTestLine.line.X);

                Series pressureSeries = PressureTestPageObject.WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;

                startDateTimePicker.Value = wholeSecond(double.IsNaN(startX) ? pressureSeries.Points.First().XValue : startX, false);
                endDateTimePicker.Value = wholeSecond(double.IsNaN(endX) ? pressureSeries.Points.Last().XValue : endX, true);
            }
            catch
            { }

        }//public SetTestWindowTimesForm(PressureTestPage inputPressureTestPageObject, bool zoom)

        // The pickers show whole seconds, so a time is taken down (or up, for an end) to one;
        // a hidden fraction would otherwise show in the elapsed times.
        private static DateTime wholeSecond(double time, bool up)
        {
            DateTime t = DateTime.FromOADate(time);
            long fraction = t.Ticks % TimeSpan.TicksPerSecond;
            return t.AddTicks(up && fraction != 0 ? TimeSpan.TicksPerSecond - fraction : -fraction);
        }

        /// <summary>
        /// The zoom form of an archive, preloaded with the saved x-axis limits (OLE Automation dates).
        /// </summary>
        public SetTestWindowTimesForm(PressureTestPage inputPressureTestPageObject, double AxisX_Maximum, double AxisX_Minimum)
            : this(inputPressureTestPageObject, true)
        {
            try
            {
                startDateTimePicker.Value = DateTime.FromOADate(AxisX_Minimum);
                endDateTimePicker.Value = DateTime.FromOADate(AxisX_Maximum);
            }
            catch
            { }

        }//public SetTestWindowTimesForm(PressureTestPage inputPressureTestPageObject, double AxisX_Maximum, double AxisX_Minimum)

        /// <summary>
        /// Zoom form: closing without clearing makes the caller apply the picker times. Test window
        /// form: the Start and End lines are moved to the picker times and the window is redrawn.
        /// </summary>
        private void setButton_Click(object sender, EventArgs e)
        {
            if (zoomForm)
            {
                this.Close();
                return;
            }

            PressureTestPage page = PressureTestPageObject;

            // The lines are created here when the window has never been shown, as Show does.
            if (page.StartTestLine.label == null)
            {
                Series pressureSeries = page.WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;
                page.AddVerticalAnnotationLine(out page.StartTestLine, pressureSeries.Points.First(), "Start", pressureSeries.Points.First(), Color.Black, true, ChartDashStyle.Dash);
                page.AddVerticalAnnotationLine(out page.EndTestLine, pressureSeries.Points.Last(), "End", pressureSeries.Points.Last(), Color.Black, true, ChartDashStyle.Dash);
            }

            moveLine(page.StartTestLine, startDateTimePicker.Value);
            moveLine(page.EndTestLine, endDateTimePicker.Value);

            page.redrawTestWindow();
            page.updateElapsedTimeOfTest();
            page.fileMayHaveChanged = true;

            this.Visible = false;

        }//private void setButton_Click(object sender, EventArgs e)

        // The line's time label moves with it and shows the new time.
        private void moveLine(VerticalLineAnnotationWithLabel testLine, DateTime time)
        {
            testLine.line.X = testLine.label.X = time.ToOADate();
            testLine.label.Text = time.ToLongTimeString();
        }

        private void clearTimeZoomButton_Click(object sender, EventArgs e)
        {
            clearTimeZoom = true;
            this.Close();

        }//private void clearTimeZoomButton_Click(object sender, EventArgs e)

        /// <summary>
        /// Drops the points outside the picker times; the caller then zooms to the same times.
        /// </summary>
        private void cropButton_Click(object sender, EventArgs e)
        {
            PressureTestPageObject.cropTime(endDateTimePicker.Value.ToOADate(), startDateTimePicker.Value.ToOADate());
            this.Close();

        }//private void cropButton_Click(object sender, EventArgs e)

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Visible = false;

        }//private void cancelButton_Click(object sender, EventArgs e)
    }
}
