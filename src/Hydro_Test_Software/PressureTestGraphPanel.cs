using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Data_Management_Software;

namespace Hydro_Test_Software
{
    /// <summary>
    /// The page's graph: pressure on AxisY, temperature on AxisY2, time (OLE Automation dates) on
    /// AxisX. The chart's own first series, "Series1", holds no measurement; the measurement series
    /// are added after it, so they sit at Series[1..6] and the chart names them "Series2" onwards.
    /// </summary>
    public class PressureTestGraphPanel : Panel
    {
        PressureTestPage PressureTestPageObject;

        public Chart pressureChart = new Chart();

        public HorizontalLineAnnotation HiAlarmLine = new HorizontalLineAnnotation();
        public HorizontalLineAnnotation LowAlarmLine = new HorizontalLineAnnotation();

        public List<noteEntryForm> noteEntryFormsList = new List<noteEntryForm>();

        public double MaxPressureValue = 0;
        public double MinPressureValue = 0;
        public double MaxTemperatureValue = 0;
        public double MinTemperatureValue = 0;

        //live test
        public PressureTestGraphPanel(PressureTestPage page)
        {
            buildPanel(page, page.pressureUnitsComboBox.Text, page.temperatureUnitsComboBox.Text);
        }

        //archive: the page loads the series, notes, alarms and zoom itself after this; the saved time
        //axis is set here, as stopping a recording sets it, since the page's min/max search reads it
        public PressureTestGraphPanel(PressureTestPage page, PressureTestPageSerializableDataClass data)
        {
            buildPanel(page, data.pressureUnitString, data.temperatureUnitString);
            pressureChart.ChartAreas[0].AxisX.Maximum = data.AxisX_Maximum;
            pressureChart.ChartAreas[0].AxisX.Minimum = data.AxisX_Minimum;
        }

        private void buildPanel(PressureTestPage page, string pressureUnits, string temperatureUnits)
        {
            PressureTestPageObject = page;

            // The page's graph area (where notRecordingPanel sits), right of the device panel,
            // below the menu and above the log, test window, min/max and alarm panels.
            this.Name = "pressureTestGraphPanel";
            this.Location = new Point(197, 27);
            this.Size = new Size(1042, 538);

            ChartArea chartArea = new ChartArea();
            chartArea.Name = "ChartArea1";
            chartArea.AxisX.Title = "Time";
            chartArea.AxisY.Title = "Pressure (" + pressureUnits + ")";
            chartArea.AxisY2.Title = "Temperature (" + temperatureUnits + ")";
            pressureChart.ChartAreas.Add(chartArea);

            Series firstSeries = new Series();
            firstSeries.Name = "Series1";
            pressureChart.Series.Add(firstSeries);

            HiAlarmLine.Name = HiAlarmLine.ToolTip = "High Alarm";
            HiAlarmLine.Y = page.AlarmSettingsObject.HiAlarmValue;
            LowAlarmLine.Name = LowAlarmLine.ToolTip = "Low Alarm";
            LowAlarmLine.Y = page.AlarmSettingsObject.LoAlarmValue;
            foreach (HorizontalLineAnnotation alarmLine in new HorizontalLineAnnotation[] { HiAlarmLine, LowAlarmLine })
            {
                alarmLine.AxisX = chartArea.AxisX;
                alarmLine.AxisY = chartArea.AxisY;
                alarmLine.IsInfinitive = true;
                alarmLine.ClipToChartArea = chartArea.Name;
                alarmLine.LineColor = Color.Red;
                alarmLine.LineWidth = 2;
                alarmLine.LineDashStyle = ChartDashStyle.Dash;
                // Shown or hidden with the alarms panel, whose state the menu text holds.
                alarmLine.Visible = page.showAlarmsToolStripMenuItem.Text == "Hide";
                pressureChart.Annotations.Add(alarmLine);
            }

            pressureChart.Name = "pressureChart";
            // Sized, not docked: print and export resize the chart to take its picture at the paper size.
            pressureChart.Size = this.Size;
            Controls.Add(pressureChart);
        }

        /// <summary>
        /// Adds the current reading of every measurement of every gauge at the present time, and
        /// keeps the axes spanning the readings unless the user has zoomed them. A reading that is
        /// not a number ("---" for a lost gauge, "----" for an RTD out of range) adds no point.
        /// </summary>
        public void AddPointsToGraph(List<WelberenGaugeClass> gaugeList)
        {
            double timeNow = DateTime.Now.ToOADate();

            foreach (WelberenGaugeClass gauge in gaugeList)
            {
                foreach (measurementPanel measurement in gauge.statusPanel.listOfMeasurementPanels)
                {
                    double value;
                    if (!double.TryParse(measurement.readingTextBox.Text, out value))
                        continue;

                    DataPoint point = new DataPoint(timeNow, value);
                    measurement.PointsSeries.Points.Add(point);

                    if (measurement.measurementDesciptionString.Contains("Pressure"))
                    {
                        if (PressureTestPageObject.listOfAllPressureValues.Count == 0 || value > MaxPressureValue) MaxPressureValue = value;
                        if (PressureTestPageObject.listOfAllPressureValues.Count == 0 || value < MinPressureValue) MinPressureValue = value;
                        PressureTestPageObject.listOfAllPressureValues.Add(point);
                    }
                    else
                    {
                        if (PressureTestPageObject.listOfAllTemperatureValues.Count == 0 || value > MaxTemperatureValue) MaxTemperatureValue = value;
                        if (PressureTestPageObject.listOfAllTemperatureValues.Count == 0 || value < MinTemperatureValue) MinTemperatureValue = value;
                        PressureTestPageObject.listOfAllTemperatureValues.Add(point);
                    }
                }
            }

            if (PressureTestPageObject.listOfAllPressureValues.Count != 0 && !PressureTestPageObject.pressureIsZoomed)
            {
                setMinorTickInterval(MaxPressureValue - MinPressureValue);
                pressureChart.ChartAreas[0].AxisY.MajorTickMark.Interval = 5 * pressureChart.ChartAreas[0].AxisY.MinorTickMark.Interval;
                pressureChart.ChartAreas[0].AxisY.Interval = 5 * pressureChart.ChartAreas[0].AxisY.MinorTickMark.Interval;
            }

            if (PressureTestPageObject.listOfAllTemperatureValues.Count != 0 && !PressureTestPageObject.temperatureIsZoomed)
            {
                setSpanOfTemperatureAxis(MaxTemperatureValue, false, MinTemperatureValue, false);
            }
        }

        /// <summary>
        /// Sets the pressure axis's minor tick interval for a span of pressure: a 1, 2 or 5 step
        /// giving about 25 minor (5 major) ticks over the span; a flat span is scaled on the size of
        /// the pressure. The axis limits are rounded again to the new interval.
        /// </summary>
        public void setMinorTickInterval(double span)
        {
            if (!(span > 0)) span = Math.Max(Math.Abs(MaxPressureValue), 1);

            Axis axisY = pressureChart.ChartAreas[0].AxisY;
            axisY.MinorTickMark.Enabled = true;
            axisY.MinorTickMark.Interval = niceInterval(span / 25);

            setPressureAxisMax(MaxPressureValue);
            setPressureAxisMin(MinPressureValue);
        }

        /// <summary>
        /// The axis ends one minor tick step or less beyond the value, on a step; before any
        /// interval is set the value itself is used.
        /// </summary>
        public void setPressureAxisMax(double max)
        {
            Axis axisY = pressureChart.ChartAreas[0].AxisY;
            axisY.Maximum = (axisY.MinorTickMark.Interval > 0) ? roundToInterval(max, axisY.MinorTickMark.Interval, PressureTestPage.RoundingDirection.Up) : max;
        }

        public void setPressureAxisMin(double min)
        {
            Axis axisY = pressureChart.ChartAreas[0].AxisY;
            axisY.Minimum = (axisY.MinorTickMark.Interval > 0) ? roundToInterval(min, axisY.MinorTickMark.Interval, PressureTestPage.RoundingDirection.Down) : min;
        }

        /// <summary>
        /// Spans the temperature axis from min to max: a limit flagged exact is used as given (a
        /// zoom), otherwise it is rounded outwards to the tick step chosen for the span.
        /// </summary>
        public void setSpanOfTemperatureAxis(double max, bool maxIsExact, double min, bool minIsExact)
        {
            double span = max - min;
            if (!(span > 0)) span = Math.Max(Math.Abs(max), 1);

            Axis axisY2 = pressureChart.ChartAreas[0].AxisY2;
            double minorInterval = niceInterval(span / 25);
            axisY2.MinorTickMark.Enabled = true;
            axisY2.MinorTickMark.Interval = minorInterval;
            axisY2.MajorTickMark.Interval = 5 * minorInterval;
            axisY2.Interval = 5 * minorInterval;

            axisY2.Minimum = minIsExact ? min : roundToInterval(min, minorInterval, PressureTestPage.RoundingDirection.Down);
            axisY2.Maximum = maxIsExact ? max : roundToInterval(max, minorInterval, PressureTestPage.RoundingDirection.Up);
        }

        /// <summary>
        /// Applies the limits kept by the pressure zoom form. Limits that do not parse, or a
        /// maximum not above the minimum, leave the axis as it is.
        /// </summary>
        public void setVerticalZoomForPressure()
        {
            double max, min;
            if (double.TryParse(PressureTestPageObject.setPressureZoomFormObject.pressureAxisMaxString, out max) &&
                double.TryParse(PressureTestPageObject.setPressureZoomFormObject.pressureAxisMinString, out min) && max > min)
            {
                Axis axisY = pressureChart.ChartAreas[0].AxisY;
                axisY.MinorTickMark.Enabled = true;
                axisY.MinorTickMark.Interval = niceInterval((max - min) / 25);
                axisY.MajorTickMark.Interval = 5 * axisY.MinorTickMark.Interval;
                axisY.Interval = 5 * axisY.MinorTickMark.Interval;
                axisY.Minimum = min;
                axisY.Maximum = max;
            }
        }

        public void setVerticalZoomForTemperature()
        {
            double max, min;
            if (double.TryParse(PressureTestPageObject.setTemperatureZoomFormObject.temperatureAxisMaxString, out max) &&
                double.TryParse(PressureTestPageObject.setTemperatureZoomFormObject.temperatureAxisMinString, out min) && max > min)
            {
                setSpanOfTemperatureAxis(max, true, min, true);
            }
        }

        public void resetVerticalTemperatureZoom()
        {
            setSpanOfTemperatureAxis(MaxTemperatureValue, false, MinTemperatureValue, false);
        }

        /// <summary>
        /// The chart's events are joined only once the graph is complete (an archive loaded, or
        /// recording stopped), not while points are being added: double-clicking a note opens its
        /// note form for editing, and moving a note or the signature marks the test as changed.
        /// </summary>
        public void enableEvents()
        {
            pressureChart.MouseDoubleClick -= pressureChart_MouseDoubleClick;
            pressureChart.MouseDoubleClick += pressureChart_MouseDoubleClick;
            pressureChart.AnnotationPositionChanged -= pressureChart_AnnotationPositionChanged;
            pressureChart.AnnotationPositionChanged += pressureChart_AnnotationPositionChanged;
        }

        private void pressureChart_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            HitTestResult result = pressureChart.HitTest(e.X, e.Y);

            // One note is edited at a time, as when adding one.
            if (result.ChartElementType != ChartElementType.Annotation || noteEntryForm.noteBeingEdited)
                return;

            foreach (noteEntryForm noteForm in noteEntryFormsList)
            {
                if (noteForm.note == result.Object)
                {
                    noteEntryForm.noteBeingEdited = true;
                    noteForm.Show();
                }
            }
        }

        private void pressureChart_AnnotationPositionChanged(object sender, EventArgs e)
        {
            PressureTestPageObject.fileMayHaveChanged = true;
        }

        private static double niceInterval(double rawInterval)
        {
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rawInterval)));
            double fraction = rawInterval / magnitude;
            return (fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10) * magnitude;
        }

        /// <summary>
        /// Up gives the next multiple of the interval above the value and Down the next below, so
        /// a line never lies on the edge of the chart: 102 by 5 gives 105 up and 100 down, and 100
        /// gives 105 and 95.
        /// </summary>
        private static double roundToInterval(double value, double interval, PressureTestPage.RoundingDirection direction)
        {
            if (direction == PressureTestPage.RoundingDirection.Up)
                return (Math.Floor(value / interval) + 1) * interval;
            return (Math.Ceiling(value / interval) - 1) * interval;
        }
    }
}
