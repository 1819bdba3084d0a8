/*
 * Runs the recording side of the pressure test page and the test window and notes drawn on its
 * chart. Starting a recording builds a new graph panel and adds each gauge measurement's series to
 * its chart. Stopping goes through a confirmation form, and closing the page stops the display
 * timer and closes the gauges' serial ports. The test window is a pair of dashed Start and End
 * line annotations over the first gauge's first series. The readings between them give the minimum
 * and maximum, which are marked on the chart and shown in labels. recordButton.Text serves as the
 * recording state, most methods reach the chart through the pressureTestGraphPanel that
 * StartRecording creates, and actions that change the saved view set fileMayHaveChanged.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;
using System.Linq;

using System.Management;
using Hydro_Test_Software;

using Data_Management_Software;


namespace Hydro_Test_Software
{
    public partial class PressureTestPage : Form
    {
        /// <summary>
        /// Updates the elapsed log time on every call, but adds gauge readings to the graph only
        /// while the record button reads "Stop Recording", that is, after StartRecording has built
        /// the graph panel.
        /// </summary>
        private void recordReading()
        {
            

            updateElapsedTimeOfLog();

            // update graph
            if (recordButton.Text == "Stop Recording")
            {
                pressureTestGraphPanel.AddPointsToGraph(WelberenGaugeList);
                // Processes pending window messages so the chart can repaint and the form can take
                // input straight after the new points are added.
                Application.DoEvents(); 
            } 
        }
        
        private void PressureTestPage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The display timer is stopped before the ports are closed, so no timer tick runs
            // against ports that are closing.
            DisplayUpdateTimer.Stop();

            
            closeCommPorts();
            // The flag is cleared before the save dialog opens, so a later close does not prompt
            // again unless something has set the flag again.
            if (fileMayHaveChanged) { fileMayHaveChanged = false; openSaveArchiveDialog(); }
            
        }

        public void closeCommPorts()
        {
            
 
            // Only ports that are open are closed, so this can be called more than once without
            // closing a port twice.
            foreach (WelberenGaugeClass GaugeObject in WelberenGaugeList)
            {
                if (GaugeObject.serialPort.IsOpen)
                {            
                    GaugeObject.serialPort.Close();
                }

            }
            
 
        }


        
        /// <summary>
        /// Handles both start and stop clicks, so the menu item and the hidden close box below are
        /// also applied when the click only opens the stop confirmation.
        /// </summary>
        private void recordButton_Click(object sender, EventArgs e)
        {
            DateTime timeNow = DateTime.Now;
            StartRecording(timeNow);
            testWindowToolStripMenuItem.Enabled = true;
            this.ControlBox = false;
        }



        /// <summary>
        /// Acts on the record button's text. "Start Recording" sets up a new recording and switches
        /// the button to "Stop Recording". Any other text opens the stop confirmation instead.
        /// </summary>
        private void StartRecording(DateTime timeNow)
        {
            if (recordButton.Text == "Start Recording")
            {
                // Hiding the control box removes the title bar close button while a test is in
                // progress.
                this.ControlBox = false;
                this.Text = "Pressure Test In Progress";


                    // The flags change from waiting to recording. timeNow becomes the log's start
                    // time, and the start label further down is built from it.
                    weAreWaitingToStartRecording = false;
                    weAreRecording = true;
                    StartOfLogTimeStamp = timeNow; // not neccessarily the time they actually pressed the start button, but the time the recording comitted too.
                    

                // Units are locked once recording begins, and the pressure unit text is captured
                // into finalpressureunitstring for every later min/max label.
                temperatureUnitsComboBox.Enabled = false;
                pressureUnitsComboBox.Enabled = false;
               




                // adjust visiblity and whatnot
                RecordingTriggerLabel.Visible = false;
                armedCheckBox.Visible = false;
                startNowButton.Visible = false;
                recordButton.Visible = true;

                startDateTimePicker.Visible = false;  
               
                
                finalpressureunitstring = pressureUnitsComboBox.Text;

                recordButton.Text = "Stop Recording";


                notRecordingPanel.Visible = false;

               

               

                // A new graph panel is built on every start and added to the form's controls at a
                // fixed position and size.
                pressureTestGraphPanel = new PressureTestGraphPanel(this);


                pressureTestGraphPanel.Location = new Point(197,27);
                pressureTestGraphPanel.Name = "pressureTestGraphPanel";
                pressureTestGraphPanel.Size = new Size(1042, 538);
                pressureTestGraphPanel.TabIndex = 47;
                pressureTestGraphPanel.Visible = true;

                System.Globalization.DateTimeFormatInfo dateTimeInfo = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;

                
                
                // Time labels on the X axis follow the current culture's long time pattern, which
                // matches the ToLongTimeString text used for the start label.
                pressureTestGraphPanel.pressureChart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Format = dateTimeInfo.LongTimePattern;
                

                pressureTestGraphPanel.pressureChart.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
                pressureTestGraphPanel.pressureChart.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;
                pressureTestGraphPanel.pressureChart.ChartAreas["ChartArea1"].AxisY2.MajorGrid.Enabled = false;

                this.Controls.Add(pressureTestGraphPanel);


                
                // Display Graph
                foreach (WelberenGaugeClass GaugeObject in WelberenGaugeList)
                {
                    foreach (measurementPanel measurement in GaugeObject.statusPanel.listOfMeasurementPanels)
                    {


                        // Each measurement's existing series object is added to the chart, so
                        // points added to PointsSeries later appear on this chart.
                        pressureTestGraphPanel.pressureChart.Series.Add(measurement.PointsSeries);
                        // ApplyPaletteColors gives series without a set color a palette color now,
                        // so the key panel below can copy a real color rather than an empty one.
                        pressureTestGraphPanel.pressureChart.ApplyPaletteColors();






                        // provide the right colors to match the key to the chart series
                        measurement.keyPanel.BackColor = measurement.PointsSeries.Color;




                    }
                }

                // The primary series is the first gauge's first measurement. LINQ First() throws
                // if either list is empty.
                primaryPressureSeries = WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;

                startOfLogLabel.Text = "Start: " + StartOfLogTimeStamp.ToLongTimeString();
                recordingIntevalAndEndOfLogLabel.Text = "Reporting Interval :  " + ReportingIntervalTimeValue.ToString() + " Min";

                // The stopwatch restarts from zero at the commit time, which keeps it in step with
                // StartOfLogTimeStamp.
                logDurationStopWatch.Restart();

                logPanel.Visible = true;
                notesUnitsToolStripMenuItem.Enabled = true;
               



            } 
            else
            {
                // The stop confirmation form is created once, on first use, and the same instance
                // is shown on later stop clicks.
                if (AreYouSureYouWantToStopRecordingDialog == null)
                {
                    AreYouSureYouWantToStopRecordingDialog = new Hydro_Test_Software.AreYouSureYouWantToStopRecordingForm(this);
                    AreYouSureYouWantToStopRecordingDialog.Show();
                }
                else
                    AreYouSureYouWantToStopRecordingDialog.Show();

                
             

            }
        }




        /// <summary>
        /// The X range is taken from the first and last points of series index 1. X values are OLE
        /// Automation dates, so FromOADate turns them back into times for the elapsed-time display.
        /// </summary>
        public void RestoreUnzoomedSeries()
        {
            // returns the time area back to the whole recorded area


            pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Maximum = pressureTestGraphPanel.pressureChart.Series[1].Points.Last().XValue;
            pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Minimum = pressureTestGraphPanel.pressureChart.Series[1].Points.First().XValue;

            // Minor ticks are set to a fifth of the major tick interval. For example, a major
            // interval of 0.01 gives minor ticks every 0.002.
            pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.MinorTickMark.Interval = pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.MajorTickMark.Interval / 5;

            


            
              
             DateTime TestStartTime = DateTime.FromOADate(pressureTestGraphPanel.pressureChart.Series[1].Points.First().XValue);
             DateTime TestEndTime = DateTime.FromOADate(pressureTestGraphPanel.pressureChart.Series[1].Points.Last().XValue);
             updateTotalElapsedTime(TestStartTime, TestEndTime);
            
            updateMinMax();
           

           


            // Resetting the zoom counts as a change to the saved view.
            fileMayHaveChanged = true;
            
        }


        /// <summary>
        /// Copies each reading whose time lies inside the window, both ends included, into the
        /// pressureSeriesInTestWindow field, which is replaced on every call. It then picks the
        /// highest one and marks it on the original series by its time. For example, with readings
        /// at 10:00, 10:05 and 10:10 of 100, 102 and 101, a window from 10:02 to 10:10 holds the
        /// last two and returns 102 at 10:05.
        /// </summary>
        public DataPoint findMaxPressureValue(Series pressureSeries, DataPoint startPoint, DataPoint endPoint)
        {



            pressureSeriesInTestWindow = new Series();


            foreach (DataPoint point in pressureSeries.Points)     //snag only points within the test window
            {

                if (point.XValue >= startPoint.XValue && point.XValue <= endPoint.XValue)
                {
                    DataPoint cPoint = new DataPoint();
                    // Only X and the first Y value are copied, so marker settings on the original
                    // points do not carry into the copy.
                    cPoint.SetValueXY(point.XValue, point.YValues[0]);
                    pressureSeriesInTestWindow.Points.Add(cPoint);
                }
            }

            DataPoint maxPoint;
            // A window that holds no sample, such as one set between two readings or one ending
            // before it starts, reports the reading in force at its start: the last one at or
            // before that time (or the first reading, for a window before the log).
            if (pressureSeriesInTestWindow.Points.Count == 0)
            {
                // For example, a window from 10:06 to 10:08 over the readings above holds none, so
                // the 10:05 reading of 102 is used.
                maxPoint = pressureSeries.Points.LastOrDefault(p => p.XValue <= startPoint.XValue) ?? pressureSeries.Points.First();
                markMaxPoint(maxPoint.XValue, pressureSeries);
            }
            else
            {
                // A window of zero width on a reading holds that one reading.
                maxPoint = pressureSeriesInTestWindow.Points.FindMaxByValue();
                // The marker goes on the original series, because the returned point is a copy and
                // is not drawn.
                markMaxPoint(maxPoint.XValue, pressureSeries);
            }
            return maxPoint;

        }
        /// <summary>
        /// Every point whose time equals the given time gets a large red triangle. Earlier max
        /// markers, recognised as red triangles, return to the series' own look. Red crosses set by
        /// markMinPoint are left as they are.
        /// </summary>
        private void markMaxPoint(double time, Series series)
        {
            // mark the max point and turn off all other max markers
            


            foreach (DataPoint point in series.Points)
            {
                if (point.XValue == time)
                {
                    point.MarkerColor = Color.Red;
                    point.MarkerSize = 15;
                    point.MarkerStyle = MarkerStyle.Triangle;
                }
                else
                {
                    if (point.MarkerColor == Color.Red && point.MarkerStyle == MarkerStyle.Triangle)
                    {
                        point.MarkerColor = series.Color;
                        point.MarkerSize = 5;
                        point.MarkerStyle = series.MarkerStyle;

                    }
                }
            }
        }

        /// <summary>
        /// Sets every point back to size 5 and restores the series color and style on any red
        /// point, which removes both min and max markers together.
        /// </summary>
        private void clearMinMaxMarkers(Series series)
        {
            foreach (DataPoint point in series.Points)
            {
                point.MarkerSize = 5;
                if (point.MarkerColor == Color.Red)
                {
                    point.MarkerColor = series.Color;
                    point.MarkerStyle = series.MarkerStyle;


                }
            }

        }

        /// <summary>
        /// Same window copy and empty-window rule as findMaxPressureValue, picking the lowest
        /// reading instead. It replaces pressureSeriesInTestWindow with its own copy.
        /// </summary>
        public DataPoint findMinPressureValue(Series pressureSeries, DataPoint startPoint, DataPoint endPoint)
        {



            pressureSeriesInTestWindow = new Series();


            foreach (DataPoint point in pressureSeries.Points)     //snag only points within the test window
            {

                if (point.XValue >= startPoint.XValue && point.XValue <= endPoint.XValue)
                {
                    DataPoint cPoint = new DataPoint();
                    cPoint.SetValueXY(point.XValue, point.YValues[0]);
                    pressureSeriesInTestWindow.Points.Add(cPoint);
                }
            }

            DataPoint minPoint;
            // Same empty-window rule as the max search, so min and max come out equal.
            if (pressureSeriesInTestWindow.Points.Count == 0)
            {
                minPoint = pressureSeries.Points.LastOrDefault(p => p.XValue <= startPoint.XValue) ?? pressureSeries.Points.First();
                markMinPoint(minPoint.XValue, pressureSeries);


            }
            else
            {
                minPoint = pressureSeriesInTestWindow.Points.FindMinByValue();
                markMinPoint(minPoint.XValue, pressureSeries);


            }
            return minPoint;

        }
        /// <summary>
        /// Mirrors markMaxPoint with a size-20 red cross. When min and max fall on the same
        /// reading, as in an empty window, the cross set later replaces the triangle on that point.
        /// </summary>
        private void markMinPoint(double time, Series series)
        {
            // mark the min point and turn off all other min markers
            


            foreach (DataPoint point in series.Points)
            {
                if (point.XValue == time)
                {
                    point.MarkerColor = Color.Red;
                    point.MarkerSize = 20;
                    point.MarkerStyle = MarkerStyle.Cross;
                }
                else
                {
                    if (point.MarkerColor == Color.Red && point.MarkerStyle == MarkerStyle.Cross)
                    {
                        point.MarkerColor = series.Color;
                        point.MarkerSize = 5;
                        point.MarkerStyle = series.MarkerStyle;

                    }
                }
            }
        }

        /// <summary>
        /// Clears the live display. Each gauge's ID label gets the form's background color, and
        /// each measurement's reading box is hidden, with the units label moved into the box's
        /// place.
        /// </summary>
        private void clearLiveReadings()
        {


            foreach (WelberenGaugeClass GaugeObject in WelberenGaugeList)
            {


                // color Panel
                GaugeObject.statusPanel.IdLabel.BackColor = this.BackColor;

                // the other readings


                foreach (measurementPanel measurement in GaugeObject.statusPanel.listOfMeasurementPanels)
                {
                    // An exception from one measurement panel is caught and ignored, and the loop
                    // moves on to the next panel.
                    try
                    {
                        measurement.readingTextBox.Visible = false;
                        
                        measurement.unitsLabel.Location = measurement.readingTextBox.Location;
                    }
                    catch { }
                }


            }
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void gaugeStatusPanel_Load(object sender, EventArgs e)
        {

        }


        private void setAlarmsToolStripMenuItem_Click(object sender, EventArgs e)
        {


            
           
            // The alarms form is created once, with the current alarm settings object and
            // resolution, and then reused on later clicks.
            if (alarmsForm == null)
            {

                alarmsForm = new Data_Management_Software.AlarmsForm(AlarmSettingsObject, ResolutionInChosenUnit, this);



            }

            alarmsForm.Show();

        }


        private void showAlarmsToolStripMenuItem_Click(object sender, EventArgs e)
        {



            // The menu item's own text holds the toggle state. The alarm panel and the high and
            // low alarm lines on the chart are shown or hidden together.
            if (showAlarmsToolStripMenuItem.Text == "Show")
            {

                showAlarmsToolStripMenuItem.Text = "Hide";
                alarmsPanel.Visible = true;
                pressureTestGraphPanel.HiAlarmLine.Visible = true;
                pressureTestGraphPanel.LowAlarmLine.Visible = true;

            }
            else
            {
                showAlarmsToolStripMenuItem.Text = "Show";
                alarmsPanel.Visible = false;
                pressureTestGraphPanel.HiAlarmLine.Visible = false;
                pressureTestGraphPanel.LowAlarmLine.Visible = false;

            }

            fileMayHaveChanged = true;
        }




        /// <summary>
        /// Works on the first gauge's first series. "Show" sets up the window and computes its min
        /// and max. "Hide" removes the window display.
        /// </summary>
        private void showTestWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {


             Series pressureSeries;
             pressureSeries = WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;

             if (showTestWindowToolStripMenuItem.Text == "Show")
            {
                showTestWindowToolStripMenuItem.Text = "Hide";


                
                minMaxLabel.Text = "Min Max During Test";


                // add start and end lines if they don't exist
                if (StartTestLine.label == null)
                {
                    // The Start and End lines are created only while StartTestLine has no label.
                    // Both sit on the series' first and last readings, and later shows reuse them
                    // wherever they have been moved.
                    AddVerticalAnnotationLine(out StartTestLine, pressureSeries.Points.First(), "Start", pressureSeries.Points.First(), Color.Black, true, ChartDashStyle.Dash);
                    AddVerticalAnnotationLine(out EndTestLine, pressureSeries.Points.Last(), "End", pressureSeries.Points.Last(), Color.Black, true, ChartDashStyle.Dash);
                }

               

                // make end and start point
                endOfTestPoint = new DataPoint();
                // A NaN X means the line has no explicit X position, so the series' last time is
                // used. Only the X value matters to the min/max searches, so Y here is just the
                // first reading.
                if (double.IsNaN(EndTestLine.line.X))
                {
                    endOfTestPoint.SetValueXY(pressureSeries.Points.Last().XValue, pressureSeries.Points.First().YValues[0]);
                }
                else
                {
                    endOfTestPoint.SetValueXY(EndTestLine.line.X, EndTestLine.line.Y);
                }

                startOfTestPoint = new DataPoint();
                if (double.IsNaN(StartTestLine.line.X))
                {
                    startOfTestPoint.SetValueXY(WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries.Points.First().XValue, WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries.Points.First().YValues[0]);
                }
                else
                {
                    startOfTestPoint.SetValueXY(StartTestLine.line.X, StartTestLine.line.Y);
                }

                
                // min and max
              
                DataPoint maxTestPressure = findMaxPressureValue(pressureSeries, startOfTestPoint, endOfTestPoint);

                // The format string is built from the resolution. For example, a resolution of 2
                // gives "{0:F2}", so 101.234 shows as "101.23".
                maxTestPressureLabel.Text = "Maximum: " + String.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", maxTestPressure.YValues[0]) + " " + finalpressureunitstring;


                
                // findMinPressureValue runs after the max search, so on a shared reading the min
                // marker is the one left showing.
                DataPoint minTestPressure = findMinPressureValue(pressureSeries, startOfTestPoint, endOfTestPoint);
                 
                minTestPressureLabel.Text = "Minimum: " + String.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", minTestPressure.YValues[0]) + " " + finalpressureunitstring;




                testWindowPanel.Visible = true;
                EndTestLine.line.Visible = true;
                StartTestLine.line.Visible = true;


            }
            else
            {
                showTestWindowToolStripMenuItem.Text = "Show";
                testWindowPanel.Visible = false;

                // While recording, hiding the window hides the min/max panel and clears every
                // marker. After recording, updateMinMax takes the display back over.
                if (weAreRecording)
                {
                    minMaxPanel.Visible = false;

                    clearMinMaxMarkers(pressureSeries);

                }
                else
                {
                    updateMinMax();

                }
               
                EndTestLine.line.Visible = false;
                StartTestLine.line.Visible = false;
            }



            fileMayHaveChanged = true;

        }


        /// <summary>
        /// The out value is assigned before the name check, so the caller gets a non-null wrapper
        /// even when a same-named annotation already exists and nothing new is added to the chart.
        /// </summary>
        public void AddVerticalAnnotationLine(out VerticalLineAnnotationWithLabel verticalLineAnnotationWithLabel, DataPoint lineAnchorPoint, String name, DataPoint labelAnchorPoint, Color color, bool addLabel, ChartDashStyle linestyle)
        {
            verticalLineAnnotationWithLabel = new VerticalLineAnnotationWithLabel();
            verticalLineAnnotationWithLabel.line = new System.Windows.Forms.DataVisualization.Charting.VerticalLineAnnotation();
            verticalLineAnnotationWithLabel.label = new System.Windows.Forms.DataVisualization.Charting.RectangleAnnotation();
           

            foreach (Annotation annotation in pressureTestGraphPanel.pressureChart.Annotations)
            {
                if (annotation.Name == name)
                    return;
            }
            verticalLineAnnotationWithLabel.line.AxisX = pressureTestGraphPanel.pressureChart.ChartAreas["ChartArea1"].AxisX;
            verticalLineAnnotationWithLabel.line.AxisY = pressureTestGraphPanel.pressureChart.ChartAreas["ChartArea1"].AxisY;
            // The infinite line spans the whole chart area at its anchor's time and is clipped to
            // that area. The name doubles as its tooltip.
            verticalLineAnnotationWithLabel.line.IsInfinitive = true;
            verticalLineAnnotationWithLabel.line.AllowMoving = false;
            verticalLineAnnotationWithLabel.line.ClipToChartArea = pressureTestGraphPanel.pressureChart.ChartAreas["ChartArea1"].Name;
            verticalLineAnnotationWithLabel.line.LineWidth = 2;
            verticalLineAnnotationWithLabel.line.LineColor = color;
            verticalLineAnnotationWithLabel.line.LineDashStyle = linestyle;
            verticalLineAnnotationWithLabel.line.Name = verticalLineAnnotationWithLabel.line.ToolTip = name;

           
            verticalLineAnnotationWithLabel.line.SetAnchor(lineAnchorPoint);


            pressureTestGraphPanel.pressureChart.Annotations.Add(verticalLineAnnotationWithLabel.line);

            // The label is a transparent rectangle in the line's color, tied to the same axes. It
            // shows the label anchor's time as long time text.
            if (addLabel)
            {
               
                verticalLineAnnotationWithLabel.label.AxisX = verticalLineAnnotationWithLabel.line.AxisX;
                verticalLineAnnotationWithLabel.label.AxisY = verticalLineAnnotationWithLabel.line.AxisY;




              
              verticalLineAnnotationWithLabel.label.SetAnchor(labelAnchorPoint);

                verticalLineAnnotationWithLabel.label.LineColor = Color.Transparent;
                verticalLineAnnotationWithLabel.label.BackColor = Color.Transparent;
                verticalLineAnnotationWithLabel.label.ForeColor = color;
                verticalLineAnnotationWithLabel.label.Font = new Font("Microsoft Sans Serif", 12);


                      
                       
                            

                DateTime TimeOfLine = DateTime.FromOADate(labelAnchorPoint.XValue);
                verticalLineAnnotationWithLabel.label.Text = TimeOfLine.ToLongTimeString();



                // Text size is measured in pixels, plus 1 for padding. The Width and Height lines turn it
                // into annotation units, which are a percentage of the chart's size. For example,
                // 80 px across a 1042 px chart gives a width of about 7.7.
                double textwidth = TextRenderer.MeasureText(verticalLineAnnotationWithLabel.label.Text, verticalLineAnnotationWithLabel.label.Font).Width + 1;
                double textheight = TextRenderer.MeasureText(verticalLineAnnotationWithLabel.label.Text, verticalLineAnnotationWithLabel.label.Font).Height + 1;
               
             
                verticalLineAnnotationWithLabel.label.Width = textwidth / pressureTestGraphPanel.pressureChart.Width * 100;
                verticalLineAnnotationWithLabel.label.Height = textheight / pressureTestGraphPanel.pressureChart.Height * 100;

                // The axes are recalculated first so AxisY Minimum and Maximum hold current
                // values. The label then sits at their midpoint, so an axis from 0 to 200 puts it
                // at 100.
                pressureTestGraphPanel.pressureChart.ChartAreas["ChartArea1"].RecalculateAxesScale();
                


                double midLevel = verticalLineAnnotationWithLabel.line.AxisY.Minimum + (verticalLineAnnotationWithLabel.line.AxisY.Maximum - verticalLineAnnotationWithLabel.line.AxisY.Minimum) / 2;
                verticalLineAnnotationWithLabel.label.Y = midLevel;
               


                pressureTestGraphPanel.pressureChart.Annotations.Add(verticalLineAnnotationWithLabel.label);
            }
        }

      


        /// <summary>
        /// The set-times form is created once. Later clicks point the existing form back at this
        /// page before showing it again.
        /// </summary>
        private void setToolStripMenuItem_Click(object sender, EventArgs e)
        {


            Series pressureSeries;
            pressureSeries = WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;


            if (setTestWindowTimesFormObject==null)
            {


                setTestWindowTimesFormObject = new SetTestWindowTimesForm(this, false);
                





            }
            else
            {
                setTestWindowTimesFormObject.PressureTestPageObject = this;
            }

            setTestWindowTimesFormObject.Show();

        }

        /// <summary>
        /// Recomputes the test window from the current line positions. It resets the start and end
        /// points, shows the window and updates the start/end time labels and min/max labels. Any
        /// exception is shown in a message box rather than passed to the caller.
        /// </summary>
        public void redrawTestWindow()
        {
            
             endOfTestPoint = new DataPoint();
             startOfTestPoint = new DataPoint();

            try
            {
                showTestWindowToolStripMenuItem.Text = "Hide";



                testWindowPanel.Visible = true;
                EndTestLine.line.Visible = true;
                StartTestLine.line.Visible = true;
                minMaxLabel.Text = "Min Max During Test";


                Series pressureSeries;
                pressureSeries = WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;


                if (double.IsNaN(EndTestLine.line.X))
                {
                    endOfTestPoint.SetValueXY(pressureSeries.Points.Last().XValue, pressureSeries.Points.First().YValues[0]);
                }
                else
                {
                    endOfTestPoint.SetValueXY(EndTestLine.line.X, EndTestLine.line.Y);
                }

                // A start line outside the recorded time range is moved to the first reading. A
                // NaN X fails both comparisons, so it is left for the NaN check below.
                if (StartTestLine.line.X < pressureSeries.Points.First().XValue || StartTestLine.line.X > pressureSeries.Points.Last().XValue)
                {
                    StartTestLine.line.X = pressureSeries.Points.First().XValue;
                }


                if (double.IsNaN(StartTestLine.line.X))
                {
                    startOfTestPoint.SetValueXY(pressureSeries.Points.First().XValue, pressureSeries.Points.First().YValues[0]);
                }
                else
                {
                    startOfTestPoint.SetValueXY(StartTestLine.line.X, StartTestLine.line.Y);
                }


                // Window times are stored as OLE Automation dates and turned back into times here
                // for the labels.
                DateTime startOfTestDateTime = DateTime.FromOADate(startOfTestPoint.XValue);
                startTimeOfTestLabel.Text = "Start: " + startOfTestDateTime.ToLongTimeString();

                DateTime endOfTestDateTime = DateTime.FromOADate(endOfTestPoint.XValue);
                endTimeOfTestLabel.Text = "End: " + endOfTestDateTime.ToLongTimeString();



                DataPoint maxTestPressure = findMaxPressureValue(pressureSeries, startOfTestPoint, endOfTestPoint);
                minMaxLabel.Text = "Min Max During Test";
                maxTestPressureLabel.Text = "Maximum: " + String.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", maxTestPressure.YValues[0]) + " " + finalpressureunitstring;




                DataPoint minTestPressure = findMinPressureValue(pressureSeries, startOfTestPoint, endOfTestPoint);

                minTestPressureLabel.Text = "Minimum: " + String.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", minTestPressure.YValues[0]) + " " + finalpressureunitstring;
            }

            catch (Exception ex) { MessageBox.Show(ex.ToString()); }
        }

        private void PressureTestPage_Load(object sender, EventArgs e)
        {

        }

        private void customerInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {


            // Does nothing while the job info form reports that it is being edited, and in that
            // case fileMayHaveChanged is not set. Otherwise one form instance is created and
            // shown, or made visible again.
            if (SetJobInfoForm.jobInfoBeingEdited == false)
            {
                if (jobInfoFormObject == null)
                {
                    jobInfoFormObject = new SetJobInfoForm();
                    jobInfoFormObject.Show();

                }
                else
                {
                    jobInfoFormObject.Visible = true;
                }

                fileMayHaveChanged = true;
            }
        }

        private void addANoteToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // A new note is added only when no note is being edited, which the flag on
            // noteEntryForm reports.
            if (noteEntryForm.noteBeingEdited == false)
            {

                addANote();




            }
        }



        // notes stuffs
        private void addANote()
        {
            // Each note starts anchored to the first reading of the first gauge's first series.
            Series pressureSeries = WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;



            RectangleAnnotation annotation = AddTextAnnotation(pressureSeries.Points.First());









            annotation.AllowSelecting = true;

            // The note number is one more than the notes already listed. For example, two existing
            // notes make this note number 3.
            noteEntryForm noteEntryFormObject = new Data_Management_Software.noteEntryForm(annotation, pressureTestGraphPanel.noteEntryFormsList.Count + 1, pressureTestGraphPanel);

            noteEntryFormObject.Show();




        }





        /// <summary>
        /// Any note lying outside the current axis ranges is moved to the centre of the visible
        /// area. Each note moved this way shifts the next one by a 75th of each range, right in X
        /// and down in Y, so that moved notes do not stack exactly.
        /// </summary>
        private void returnHiddenNotesToGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {

            double XOffset = 0;
            double YOffset = 0;

            ChartArea cArea = pressureTestGraphPanel.pressureChart.ChartAreas["ChartArea1"];

            foreach (noteEntryForm note in pressureTestGraphPanel.noteEntryFormsList)
            {


                if (note.note.X < cArea.AxisX.Minimum || note.note.X > cArea.AxisX.Maximum || note.note.Y > cArea.AxisY.Maximum || note.note.Y < cArea.AxisY.Minimum)
                {
                    // reposition it
                    note.note.X = cArea.AxisX.Minimum + (cArea.AxisX.Maximum - cArea.AxisX.Minimum) / 2;

                    note.note.X += XOffset;
                    // For example, an X range of 0 to 150 gives a step of 2, so successive moved
                    // notes land at 75, 77, 79. Notes that are already visible do not advance the
                    // offset.
                    XOffset += (cArea.AxisX.Maximum - cArea.AxisX.Minimum) / 75;

                    note.note.Y = cArea.AxisY.Minimum + (cArea.AxisY.Maximum - cArea.AxisY.Minimum) / 2;
                    note.note.Y -= YOffset;
                    YOffset += (cArea.AxisY.Maximum - cArea.AxisY.Minimum) / 75;
                }
            }

        }
        /// <summary>
        /// Builds a movable white note box with a black border style, anchored to the given
        /// reading. It is added to the chart before being returned, so callers only adjust it and
        /// hand it to a note form.
        /// </summary>
        private RectangleAnnotation AddTextAnnotation(DataPoint AnchorDataPoint)
        {
            RectangleAnnotation annotation = new RectangleAnnotation();
            annotation.AnchorDataPoint = AnchorDataPoint;
            annotation.ForeColor = Color.Black;
            annotation.Font = new Font("Arial", 8);
            annotation.LineWidth = 2;
            annotation.Alignment = ContentAlignment.BottomLeft;
            annotation.BackColor = Color.White;
            annotation.LineDashStyle = ChartDashStyle.Solid;
            annotation.AllowMoving = true;
            pressureTestGraphPanel.pressureChart.Annotations.Add(annotation);


            return annotation;
        }



    }

}
