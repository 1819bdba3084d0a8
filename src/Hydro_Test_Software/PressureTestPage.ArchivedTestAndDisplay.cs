/*
 * Builds the pressure test page from a saved archive and runs its periodic display update. The
 * constructor takes a deserialized snapshot and rebuilds the gauges and their chart series. It
 * then restores the axis ranges, zoom, test window lines, alarm lines, notes and signature image,
 * and fills the log summary labels through updateMinMax. updateMinMax shows the minimum and
 * maximum pressure over the visible time range, or hands off to redrawTestWindow when the test
 * window is displayed. updateDisplay runs one polling cycle: it reads each gauge, sounds and
 * flashes alarms, starts recording when the armed start minute arrives, records readings, and
 * restarts the display timer unless recording is done. The remaining helpers cut times down to the
 * minute and format elapsed times as whole hours followed by minutes and seconds.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Reporting.WinForms;
using System.IO.Ports;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;
using iTextSharp.text.pdf.draw;
using System.Runtime.InteropServices;
using System.Media;
using Data_Management_Software;
using System.Resources;
using System.Globalization;
using System.Threading;
using Serial_Port_Example;
using System.Management;
using System.Xml.Serialization;
using iTextSharp.text.xml.xmp;

namespace Hydro_Test_Software
{
    public partial class PressureTestPage : Form
    {
        /// <summary>
        /// Rebuilds the page from a saved snapshot. Fields first get defaults before
        /// InitializeComponent runs, and are then overwritten from the snapshot. Steps that read
        /// primaryPressureSeries run only after the gauges and their series have been added. The
        /// snapshot must hold at least one gauge whose first measurement series has at least one
        /// point, because First() is called on them outside any try block.
        /// </summary>
        public PressureTestPage(PressureTestPageSerializableDataClass pressureTestPageSerializableDataObject)
        {

            fileMayHaveChanged = false;

            // Status panels are stacked downward from y = 0, and each added gauge panel advances
            // this offset by its own height.
            yLocationOfNextGaugeStatusPanel = 0;

            //Initialize form elements not in designer
            AlarmSettingsObject = new AlarmSettingsClass();

            graphOptionsFormObject = new SetGraphOptionsForm();

            // These lists gather copies of the pressure and temperature points from every gauge,
            // and they feed the initial axis ranges set further down.
            listOfAllPressureValues = new List<DataPoint>();
            listOfAllTemperatureValues = new List<DataPoint>();

            // Marks the page as showing an archive rather than a live session.
            liveNotAnArchive = false;

            logDurationStopWatch = new Stopwatch();
            finalpressureunitstring = "PSI";            // start off as PSI because we don't know what will actually come back from device, 
                                                        // so we need to at least start with some valid value
                                                        // but we know we can handle PSI
            ResolutionInChosenUnit = 2;

            // Default interval, overwritten a few lines later by the snapshot's value.
            ReportingIntervalTimeValue = 15;

            // These lines exist so the fields are never null. AddVerticalAnnotationLine replaces
            // them when the saved test window is shown.
            StartTestLine = new VerticalLineAnnotationWithLabel();
            EndTestLine = new VerticalLineAnnotationWithLabel();

            // The timer is only created here, and updateDisplay stops and restarts it on each
            // tick.
            DisplayUpdateTimer = new System.Windows.Forms.Timer();

            WelberenGaugeList = new List<WelberenGaugeClass>();

            // These three flags steer updateDisplay. "Waiting" lets the armed start-minute check
            // run, "recording" takes a reading each tick, and "done" keeps the timer from being
            // restarted.
            weAreRecording = false;
            weAreWaitingToStartRecording = true;
            weAreDoneRecording = false;

            myGuid = Guid.Empty;

            graphTempPDF = "GraphTempFile";
            coverSheetTempPDF = "CoverSheetTempFile";
            dataTempPDF = "DataTempFile";
            notesTempPDF = "NotesTempFile";
            signOffTempPDF = "SignOffTempFile";

            pressureIsZoomed = false;
            temperatureIsZoomed = false;
            timeIsZoomed = false;

            toggle = false;
            excludeDataOutSideOfTestWindow = false;
            useIncreasedSampleRateForFirstHour = false;
            firstHourSampleRate = 15;           // default setting


            // Let the designer initialize all of the controls first
            InitializeComponent();

            loadVersionText();

            colorIndex = 0;

            numberOfVariablesToRecord = 0;

            //Populate comboBoxes and other controls with serializable data already read in
            pressureUnitsComboBox.DataSource = new BindingSource(DataLoggingHomePage.PressureIndexToStringDictionary, null);
            // The combo shows each dictionary Value while its SelectedValue is the Key.
            // DropDownList prevents typing a unit that is not in the dictionary.
            pressureUnitsComboBox.DisplayMember = "Value";
            pressureUnitsComboBox.ValueMember = "Key";
            pressureUnitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            // Index 0 is selected first and is replaced once the saved unit string is matched
            // below. Units are fixed for an archive, so the combo stays disabled.
            pressureUnitsComboBox.SelectedIndex = 0;
            pressureUnitsComboBox.Enabled = false;


            // Recording controls are hidden because this page shows an archived log rather than
            // recording one.
            notRecordingPanel.Visible = false;
            RecordingTriggerLabel.Visible = false;
            recordingControlPanel.Visible = false;

            importDataFiledatToolStripMenuItem.Enabled = true;
            saveToolStripMenuItem1.Enabled = true;
            uploadDataFromDeviceToolStripMenuItem.Enabled = true;
            exportToolStripMenuItem1.Enabled = true;

            // The interval is read before the try block so the catch can fall back to it as the
            // first-hour sample rate.
            ReportingIntervalTimeValue = pressureTestPageSerializableDataObject.ReportingIntervalTimeValue;


            // Try to read in extra members, but go to catch if file is not supported for some reason
            try
            {
                excludeDataOutSideOfTestWindow = pressureTestPageSerializableDataObject.excludeDataOutSideOfTestWindow;
                useIncreasedSampleRateForFirstHour = pressureTestPageSerializableDataObject.useIncreasedSampleRateForFirstHour;
                firstHourSampleRate = pressureTestPageSerializableDataObject.firstHourSampleRate;
            }
            catch
            {
                // If any of the extra members cannot be read, both options are turned off and the
                // first-hour rate equals the normal interval; for example, a 15 s interval gives a
                // 15 s first-hour rate.
                excludeDataOutSideOfTestWindow = false;
                useIncreasedSampleRateForFirstHour = false;
                firstHourSampleRate = ReportingIntervalTimeValue;
            }


            jobInfoFormObject = new SetJobInfoForm();
            jobInfoFormObject.LoadData(pressureTestPageSerializableDataObject);

            // The saved unit is stored in finalpressureunitstring, which later labels the
            // measurement panels, alarm labels and min/max labels. If the text is not in the list,
            // FindStringExact returns -1 and the selection is cleared.
            pressureUnitsComboBox.Text = finalpressureunitstring = pressureTestPageSerializableDataObject.pressureUnitString;
            pressureUnitsComboBox.SelectedIndex = pressureUnitsComboBox.FindStringExact(pressureUnitsComboBox.Text);

            // Temperature units are matched with Items.IndexOf against the combo's items, and the
            // combo is then locked like the pressure one.
            temperatureUnitsComboBox.Text = pressureTestPageSerializableDataObject.temperatureUnitString;
            temperatureUnitsComboBox.SelectedIndex = temperatureUnitsComboBox.Items.IndexOf(temperatureUnitsComboBox.Text);
            temperatureUnitsComboBox.Enabled = false;

            // The graph panel is built from the snapshot, and its pressureChart receives every
            // series, axis setting and annotation added below.
            pressureTestGraphPanel = new PressureTestGraphPanel(this, pressureTestPageSerializableDataObject);

            //Hides seconds portion of axis tick mark labels for x-axis
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            pressureTestGraphPanel.pressureChart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Format = currentCulture.DateTimeFormat.LongTimePattern;

            // Each zoom form is seeded with the saved axis limits. The matching zoom flags are
            // acted on only near the end of the constructor, once the series exist.
            setPressureZoomFormObject = new setPressureZoomForm(this, pressureTestPageSerializableDataObject.maxPressureValueString, pressureTestPageSerializableDataObject.minPressureValueString);
            pressureIsZoomed = pressureTestPageSerializableDataObject.pressureIsZoomed;

            setTemperatureZoomFormObject = new SetTemperatureZoomForm(this, pressureTestPageSerializableDataObject.maxTemperatureValueString, pressureTestPageSerializableDataObject.minTemperatureValueString);
            temperatureIsZoomed = pressureTestPageSerializableDataObject.temperatureIsZoomed;

            setZoomWindowTimesFormObject = new SetTestWindowTimesForm(this, pressureTestPageSerializableDataObject.AxisX_Maximum, pressureTestPageSerializableDataObject.AxisX_Minimum);
            timeIsZoomed = pressureTestPageSerializableDataObject.timeIsZoomed;

            // Add the Graph Panel to the controls
            Controls.Add(pressureTestGraphPanel);


            WelberenGaugeClass dataLoggerDevice;

            // Each saved gauge becomes a gauge object. Its status panel is stacked in devicePanel
            // and its measurement series are added to the chart.
            foreach (SerializableGaugeClass serializableObject in pressureTestPageSerializableDataObject.WelberenGaugeList)
            {
                dataLoggerDevice = new WelberenGaugeClass(serializableObject, this);

                //****CHUNK OF CODE TO CHECK THAT WE ARE NOT ACCIDENTALLY ADDING THE SAME DEVICE TO THE SCREEN TWICE****
                if (!devicePanel.Controls.Contains(dataLoggerDevice.statusPanel))
                {
                    // Panels share the X position of noDevicesConnectedPanel and sit at the
                    // running Y offset; for example, two 80-pixel panels land at y = 0 and y = 80.
                    dataLoggerDevice.statusPanel.Location = new Point(noDevicesConnectedPanel.Location.X, yLocationOfNextGaugeStatusPanel);
                    dataLoggerDevice.statusPanel.IdLabel.BackColor = this.BackColor;
                    devicePanel.Controls.Add(dataLoggerDevice.statusPanel);
                    dataLoggerDevice.statusPanel.BringToFront();

                    // A gauge joins WelberenGaugeList only when its status panel was not already
                    // in devicePanel, so a skipped panel also adds no series.
                    WelberenGaugeList.Add(dataLoggerDevice);
                    foreach (measurementPanel measurementPanelObject in dataLoggerDevice.statusPanel.listOfMeasurementPanels)
                    {
                        pressureTestGraphPanel.pressureChart.Series.Add(measurementPanelObject.PointsSeries);

                        // Series are split by whether their description contains "Pressure", and
                        // every other series is treated as temperature for the axis ranges.
                        if (measurementPanelObject.measurementDesciptionString.Contains("Pressure"))
                        {
                            listOfAllPressureValues.AddRange(measurementPanelObject.PointsSeries.Points.ToList());       //Needs to have each device with its own chart area for this to work
                            measurementPanelObject.unitsLabel.Text = finalpressureunitstring;          //WARNING: THIS WILL NEED TO BE CHANGED IF WE INTEND FOR UNITS TO BE SELECTABLE BEFORE A LEVER RESET, BUT AFTER THE TEST HAS REALLY STARTED
                        }
                        else
                        {
                            listOfAllTemperatureValues.AddRange(measurementPanelObject.PointsSeries.Points.ToList());
                        }
                        // ApplyPaletteColors gives colours to series that have none yet, so
                        // PointsSeries.Color holds the drawn colour by the time the key panel
                        // copies it.
                        pressureTestGraphPanel.pressureChart.ApplyPaletteColors();

                        measurementPanelObject.keyPanel.BackColor = measurementPanelObject.PointsSeries.Color;
                    }

                    // Only added panels advance the offset, so the stack has no gaps.
                    yLocationOfNextGaugeStatusPanel += dataLoggerDevice.statusPanel.Height;
                }
            }

            //WARNING:  THE FOLLOWING LINE OF CODE WILL BREAK WHEN AND IF WE START SUPPORTING MULTIPLE DEVICES
            //AT THAT POINT (sometime ~ Apr 2013) WE WILL NEED TO CHANGE THE WAY WE GET TO THE PRESSURE SERIES
            primaryPressureSeries = WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;

            // primaryPressureSeries is the first series of the first gauge. Its first and last X
            // values, stored as OLE Automation dates, mark the start and end of the log.
            StartOfLogTimeStamp = DateTime.FromOADate(primaryPressureSeries.Points.First().XValue);
            EndOfLogDateTimeStamp = DateTime.FromOADate(primaryPressureSeries.Points.Last().XValue);

            // The pressure axis is scaled to the span of all pressure points. An empty list makes
            // Max throw, and the catch then leaves the axis as the designer set it.
            try
            {
                // Set initial zoom levels for pressure
                pressureTestGraphPanel.MaxPressureValue = listOfAllPressureValues.Max(point => point.YValues[0]);
                pressureTestGraphPanel.MinPressureValue = listOfAllPressureValues.Min(point => point.YValues[0]);
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.Minimum = pressureTestGraphPanel.MinPressureValue;
                pressureTestGraphPanel.setMinorTickInterval(pressureTestGraphPanel.MaxPressureValue - pressureTestGraphPanel.MinPressureValue);
                pressureTestGraphPanel.setPressureAxisMax(pressureTestGraphPanel.MaxPressureValue);      // Set the maximum value on the y-axis to be the maximum pressure value
                // Major tick marks and the label interval are both five minor intervals; for
                // example, a minor interval of 20 gives marks and labels every 100.
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.MajorTickMark.Interval = 5 * pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.MinorTickMark.Interval;
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.Interval = 5 * pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY.MinorTickMark.Interval;
                pressureTestGraphPanel.setPressureAxisMin(pressureTestGraphPanel.MinPressureValue);      // Set the minimum value on the y-axis to be the minimum pressure value
            }
            catch
            {
            }

            // Temperature scaling follows the same pattern; an empty temperature list throws and
            // skips the whole block.
            try
            {
                // Set initial zoom levels for temperature
                pressureTestGraphPanel.MaxTemperatureValue = listOfAllTemperatureValues.Max(point => point.YValues[0]);
                pressureTestGraphPanel.MinTemperatureValue = listOfAllTemperatureValues.Min(point => point.YValues[0]);

                //Set axis max and min to be slightly away from max and min each time
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.MinorTickMark.Enabled = true;
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.MinorTickMark.LineWidth = 1;
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.MinorTickMark.Size = 3;
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.MajorTickMark.LineWidth = 1;
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.MajorTickMark.Size = 5;
                // With the minimum at 999, the span is reset when readings exceed 90% of the axis
                // maximum or drop below 899.1. For example, readings between 60 and 80 fall below
                // 899.1, so setSpanOfTemperatureAxis is called with 80 and 60.
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.Minimum = 999;
                if (pressureTestGraphPanel.MaxTemperatureValue > (0.9 * pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.Maximum) ||
                    pressureTestGraphPanel.MinTemperatureValue < (0.9 * pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisY2.Minimum))
                {
                    pressureTestGraphPanel.setSpanOfTemperatureAxis(pressureTestGraphPanel.MaxTemperatureValue, false, pressureTestGraphPanel.MinTemperatureValue, false);
                }
            }
            catch
            {
            }

            // Handle the photo members
            try
            {
                // The signature is rebuilt from the saved bytes and registered with the chart
                // under the name "signature", which the annotation refers to by that name. Missing
                // or unreadable bytes throw, and the chart is left unsigned.
                using (MemoryStream imageStream = new MemoryStream(pressureTestPageSerializableDataObject.annotationImageBytes.ToArray()))
                {
                    System.Drawing.Bitmap signatureBitmap = new Bitmap(imageStream);
                    pressureTestGraphPanel.pressureChart.Images.Add(new NamedImage("signature", signatureBitmap));
                }
                Series firstSeries = WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;
                // The signature is anchored at the middle point of the first series; for example,
                // index 50 of 101 points.
                signatureAnnotation = AddSignature(firstSeries.Points[firstSeries.Points.Count / 2]);
                signatureAnnotation.Image = "signature";
                signatureAnnotation.AllowSelecting = true;
            }
            catch
            {
            }

            testWindowToolStripMenuItem.Enabled = true;

            // The saved menu text records the state: "Hide" means the test window was visible when
            // the archive was saved.
            showTestWindowToolStripMenuItem.Text = pressureTestPageSerializableDataObject.showTestWindowToolStripMenuItem;

            try
            {
                if (showTestWindowToolStripMenuItem.Text == "Hide")
                {
                    // New Start and End lines are created at the first and last log points, then
                    // moved to the saved positions just below.
                    AddVerticalAnnotationLine(out StartTestLine, primaryPressureSeries.Points.First(), "Start", primaryPressureSeries.Points.First(), Color.Black, false, ChartDashStyle.Dash);

                    AddVerticalAnnotationLine(out EndTestLine, primaryPressureSeries.Points.Last(), "End", primaryPressureSeries.Points.Last(), Color.Black, false, ChartDashStyle.Dash);

                }

                // The saved X positions are applied even when the window is hidden. Any failure in
                // this block is swallowed, and loading carries on.
                StartTestLine.line.X = pressureTestPageSerializableDataObject.StartTestLineLineX;
                EndTestLine.line.X = pressureTestPageSerializableDataObject.EndTestLineLineX;

                if (showTestWindowToolStripMenuItem.Text == "Hide")
                {
                    showTestWindowToolStripMenuItem.Visible = true;
                    // redrawTestWindow draws the window between the lines. The test window times
                    // form is then seeded with the line times converted back from OLE dates.
                    redrawTestWindow();

                    setTestWindowTimesFormObject = new SetTestWindowTimesForm(this, false);
                    setTestWindowTimesFormObject.startDateTimePicker.Value = DateTime.FromOADate(StartTestLine.line.X);
                    setTestWindowTimesFormObject.endDateTimePicker.Value = DateTime.FromOADate(EndTestLine.line.X);
                }
            }
            catch{}

            //Now that form is finished being created, we can update zoom levels
            if (pressureIsZoomed)
            {
                // Zoom is reapplied only here because it works on the series and axis ranges set
                // above.
                pressureTestGraphPanel.setVerticalZoomForPressure();
            }

            if (temperatureIsZoomed)
            {
                pressureTestGraphPanel.setVerticalZoomForTemperature();
            }

            if (timeIsZoomed)
            {
                // The time zoom takes its range from the zoom form's pickers, which were seeded
                // from the saved AxisX limits.
                double xMax = setZoomWindowTimesFormObject.endDateTimePicker.Value.ToOADate();
                double xMin = setZoomWindowTimesFormObject.startDateTimePicker.Value.ToOADate();
                //Horizontal axis
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Maximum = xMax;
                pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Minimum = xMin;
            }

            showAlarmsToolStripMenuItem.Text = pressureTestPageSerializableDataObject.showAlarmsToolStripMenuItemText;
            if (showAlarmsToolStripMenuItem.Text == "Hide")
            {
                showAlarmsToolStripMenuItem.Visible = true;
            }
            
            zoomTimeMenuItem.Enabled = true;
            temperatureZoomToolStripMenuItem.Enabled = true;

            setReportingIntervalToolStripMenuItem.Enabled = true;
            previewPointsDataToolStripMenuItem.Enabled = true;
            uploadDataFromDeviceToolStripMenuItem.Enabled = true;
            // The interval form is built from the loaded interval and then given the options
            // restored earlier, so it shows the archive's settings rather than its own defaults.
            SetIntervalFormObject = new SetReportIntervalForm(ReportingIntervalTimeValue, this);

            // Load exclude data option from file if possible, but if we can't default to false
            SetIntervalFormObject.excludeDataOutsideOfTestWindowCheckBox.Checked = excludeDataOutSideOfTestWindow;

            // Load option for increasing sample rate during first hour if supported, but default to not using increased rate if not supported
            SetIntervalFormObject.increasedSampleRateCheckBox.Checked = useIncreasedSampleRateForFirstHour;

            // Load option for sample rate during first hour if supported, but default to same as reporting interval if not supported
            try
            {
                SetIntervalFormObject.firstHourSampleRateComboBox.Text = firstHourSampleRate.ToString();
            }
            catch
            {
                SetIntervalFormObject.firstHourSampleRateComboBox.Text = ReportingIntervalTimeValue.ToString();
            }

            notesUnitsToolStripMenuItem.Enabled = true;

            // Notes are numbered by their position, starting at 1.
            int i = 1;
            //Add staticly annotated points
            foreach (NoteInformationClass noteObject in pressureTestPageSerializableDataObject.noteInformationList)
            {
                // Each annotation is first attached at the first log point, and then the form's
                // note is given the saved X and Y.
                RectangleAnnotation newAnnotation = AddTextAnnotation(primaryPressureSeries.Points.First());
                newAnnotation.AllowSelecting = true;

                noteEntryForm NoteEntryFormObject = new noteEntryForm(newAnnotation, i, noteObject.noteNumber.ToString());

                NoteEntryFormObject.note.Y = noteObject.y;
                NoteEntryFormObject.note.X = noteObject.x;
                NoteEntryFormObject.noteTextBox.Text = NoteEntryFormObject.text = noteObject.noteText;
                NoteEntryFormObject.noteNumber = i;
                // The stored noteNumber is passed to the form, but the visible label becomes the
                // position; for example, notes saved as 2, 5 and 7 show as 1, 2 and 3.
                NoteEntryFormObject.note.Text = NoteEntryFormObject.noteNumber.ToString();
                // The tooltip carries the full note text, while the chart itself shows only the
                // number.
                NoteEntryFormObject.note.ToolTip = NoteEntryFormObject.text;
                NoteEntryFormObject.includeTimeStampCheckBox.Checked = noteObject.IncludeTimeStampCheckBoxChecked;
                pressureTestGraphPanel.noteEntryFormsList.Add(NoteEntryFormObject);

                i++;
            }

            appendixToolStripMenuItem.Enabled = true;
            printToolStripMenuItem.Enabled = true;
            signGraphToolStripMenuItem.Enabled = true;
            sizeOptionsToolStripMenuItem.Enabled = true;
            reportToolStripMenuItem.Enabled = true;

            reportOptionsFormObject = new SetReportOptionsForm(this);
            startOfLogLabel.Text = "Start: " + StartOfLogTimeStamp.ToLongTimeString();
            recordingIntevalAndEndOfLogLabel.Text = "End: " + EndOfLogDateTimeStamp.ToLongTimeString();

            // Total time runs from the first point to the last point. For example, 26 h 4 min 9 s
            // shows as "26:04:09", because TotalHours is truncated to an int and the custom format
            // supplies only the minutes and seconds.
            TimeSpan totalElapsedTime = EndOfLogDateTimeStamp - StartOfLogTimeStamp;

            totalElapsedTimeLabel.Text = "Total Elapsed Time: " + ((int)(totalElapsedTime.TotalHours)).ToString() + totalElapsedTime.ToString(@"\:mm\:ss");
            logPanel.Visible = true;

            // This call needs primaryPressureSeries, the test window lines and the menu text, all
            // of which are set above.
            updateMinMax();

            // The saved alarm values go both to AlarmSettingsObject, which updateDisplay compares
            // readings against, and to the chart's alarm lines.
            pressureTestGraphPanel.HiAlarmLine.Y = AlarmSettingsObject.HiAlarmValue = pressureTestPageSerializableDataObject.HiAlarmValue;
            pressureTestGraphPanel.LowAlarmLine.Y = AlarmSettingsObject.LoAlarmValue = pressureTestPageSerializableDataObject.LoAlarmValue;

            // The format string is built from the resolution; for example, with 2 decimals a value
            // of 1250.5 shows as "Low: 1250.50 PSI".
            lowAlarmLabel.Text = "Low: " + String.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", AlarmSettingsObject.LoAlarmValue) + " " + finalpressureunitstring;
            highAlarmLabel.Text = "High: " + String.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", AlarmSettingsObject.HiAlarmValue) + " " + finalpressureunitstring;

            // Alarm panel and lines are shown only when the saved menu text says "Hide", meaning
            // the alarms were visible.
            if (showAlarmsToolStripMenuItem.Text == "Hide")
            {
                alarmsPanel.Visible = true;
                pressureTestGraphPanel.HiAlarmLine.Visible = true;
                pressureTestGraphPanel.LowAlarmLine.Visible = true;
            }
            else
            {
                alarmsPanel.Visible = false;
                pressureTestGraphPanel.HiAlarmLine.Visible = false;
                pressureTestGraphPanel.LowAlarmLine.Visible = false;
            }

            // An archive has no live device readings, so they are cleared and their label hidden.
            clearLiveReadings();
            liveReadingsLabel.Visible = false;

            //Enable events that were disabled in the Add Function
            pressureTestGraphPanel.enableEvents();

            // Processes pending window messages so the newly built controls can paint before the
            // constructor returns.
            Application.DoEvents();
        }
        /// <summary>
        /// Fills the min/max labels. When the test window is hidden (menu text "Show"), it searches
        /// the primary pressure series between the current x-axis limits. Otherwise
        /// redrawTestWindow sets the labels for the window's span.
        /// </summary>
        public void updateMinMax()
        {
            if (showTestWindowToolStripMenuItem.Text.Contains("Show"))
            {
                // Points built from the current AxisX minimum and maximum bound the search, so a
                // time zoom narrows the range searched.
                startOfLogPoint = new DataPoint(pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Minimum, 0);
                endOfLogPoint = new DataPoint(pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Maximum, 0);


                DataPoint maxPressurePoint = findMaxPressureValue(primaryPressureSeries,
                startOfLogPoint, endOfLogPoint);
                minMaxLabel.Text = "Min Max During Log";
                maxTestPressureLabel.Text = "Maximum: " + String.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", maxPressurePoint.YValues[0]) + " " + finalpressureunitstring;


                DataPoint minPressurePoint = findMinPressureValue(primaryPressureSeries,
                startOfLogPoint, endOfLogPoint);

                minTestPressureLabel.Text = "Minimum: " + String.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", minPressurePoint.YValues[0]) + " " + finalpressureunitstring;
            }
            else    // not showing test window
            {
                // This call will set the min max label appropriately
                redrawTestWindow();
            }

            minMaxPanel.Visible = true;
        }
        /// <summary>
        /// Runs one display cycle, and its signature fits a timer Tick handler. Readings, alarms,
        /// the recording start and the recording itself all happen here, in that order, for the
        /// same moment.
        /// </summary>
        private void updateDisplay(object sender, EventArgs e)
        {

            // The timer is stopped for the whole cycle, because the DoEvents calls below can
            // process other pending messages. It is restarted at the end unless recording is done.
            DisplayUpdateTimer.Stop();
            // toggle flips every tick and sets the flash phase. On the tick where it turns true,
            // the device panel is first reset to its normal colour.
            if (toggle == true)
            {
                toggle = false;
            }
            else
            {
                devicePanel.BackColor = SystemColors.ControlLight;
                Application.DoEvents();
                toggle = true;
            }

            // The time is taken once so the start check and the recording check use the same
            // moment.
            DateTime dateTimeNow = DateTime.Now;

            //To clear out Serial Port Devices not connected recently
            WelberenGaugeFinderObject.manageDeviceDictionaryEntries(this);

            // Each gauge is polled on its own, so a failure on one gauge does not stop the others.
            foreach (WelberenGaugeClass dataLoggingDevice in WelberenGaugeList)
            {
                try
                {
                    // Readings are requested in the units currently shown in the two unit combos.
                    dataLoggingDevice.getPrimaryReading(pressureUnitsComboBox.Text, temperatureUnitsComboBox.Text);

                    bool checkForHighAlarm = false;
                    bool checkForLoAlarm = false;

                    if (alarmsPanel.Visible)
                    {
                        // Alarm checks parse the reading displayed in the text box and run only
                        // while the alarm panel is visible. Hydro_Temp_Probe devices never trigger
                        // pressure alarms.
                        if (double.Parse(dataLoggingDevice.statusPanel.primaryMeasurementPanel.readingTextBox.Text) > AlarmSettingsObject.HiAlarmValue && dataLoggingDevice.deviceType != DataLoggingHomePage.deviceTypes.Hydro_Temp_Probe)
                        {
                            checkForHighAlarm = true;
                        }
                        if (double.Parse(dataLoggingDevice.statusPanel.primaryMeasurementPanel.readingTextBox.Text) < AlarmSettingsObject.LoAlarmValue && dataLoggingDevice.deviceType != DataLoggingHomePage.deviceTypes.Hydro_Temp_Probe)
                        {
                            checkForLoAlarm = true;
                        }


                        if (checkForHighAlarm && !AlarmSettingsObject.HiAlarmMuted)
                        {
                            try
                            {
                                // A new player is created for the wave file; if the file cannot be
                                // loaded or played, the system beep sounds instead.
                                player = new SoundPlayer(AlarmSettingsObject.hiAlarmWaveFile);
                                player.Play();
                            }
                            catch
                            {
                                SystemSounds.Beep.Play();
                            }
                            Application.DoEvents();

                        }
                        if (checkForLoAlarm && !AlarmSettingsObject.LoAlarmMuted)
                        {
                            try
                            {
                                player = new SoundPlayer(AlarmSettingsObject.loAlarmWaveFile);
                                player.Play();
                            }
                            catch
                            {
                                SystemSounds.Beep.Play();
                            }
                            Application.DoEvents();
                        }
                    }

                    // The disconnect sound plays on each gauge's pass while any gauge is
                    // disconnected, whether or not the alarm panel is visible.
                    if (!WelberenGaugeFinderObject.allGaugesAreConnectted)
                    {
                        try
                        {
                            player = new SoundPlayer(AlarmSettingsObject.disconnectAlarmWaveFile);
                            player.Play();
                        }
                        catch
                        {
                            SystemSounds.Beep.Play();
                        }
                        Application.DoEvents();
                    }
                    
                    if (toggle == true)
                    {
                        // In the "on" phase, an alarming gauge whose flash option is set, or any
                        // gauge while one is disconnected, turns red along with the device panel.
                        // The next tick restores white on black, so one flash spans two ticks.
                        if ((AlarmSettingsObject.flashHiAlarm & checkForHighAlarm) ||
                            (AlarmSettingsObject.flashLoAlarm & checkForLoAlarm) ||
                            (!WelberenGaugeFinderObject.allGaugesAreConnectted))
                        {
                            dataLoggingDevice.statusPanel.primaryMeasurementPanel.readingTextBox.BackColor = Color.Red;
                            dataLoggingDevice.statusPanel.primaryMeasurementPanel.readingTextBox.ForeColor = Color.White;
                            devicePanel.BackColor = Color.Red;
                            Application.DoEvents();
                        }
                    }
                    else
                    {
                        dataLoggingDevice.statusPanel.primaryMeasurementPanel.readingTextBox.BackColor = Color.White;
                        dataLoggingDevice.statusPanel.primaryMeasurementPanel.readingTextBox.ForeColor = Color.Black;
                        // The "off" phase also stops the last alarm sound that was started.
                        player.Stop();
                    }
                    // Ambient and RTD readings are requested only for gauges that enable or
                    // support them.
                    if (dataLoggingDevice.ambientTempEnabled)
                    {
                        dataLoggingDevice.getAmbientTemperatureReading(temperatureUnitsComboBox.Text);
                    }

                    if (dataLoggingDevice.supportsRTD_A)
                    {
                        dataLoggingDevice.getRTD_A_Reading(temperatureUnitsComboBox.Text);
                    }

                    if (dataLoggingDevice.supportsRTD_B)
                    {
                        dataLoggingDevice.getRTD_B_Reading(temperatureUnitsComboBox.Text);
                    }
                        
                }
                catch (Exception)
                {
                    // Any exception while polling or alarming marks this gauge as not connected,
                    // highlights it in yellow and blanks its reading.
                    dataLoggingDevice.statusPanel.IdLabel.Text = "Device Not Connected";
                    dataLoggingDevice.statusPanel.IdLabel.BackColor = Color.Yellow;
                    dataLoggingDevice.statusPanel.primaryMeasurementPanel.readingTextBox.Text = "---";
                }
            }
            // This is the start log recording section:
            if (weAreWaitingToStartRecording)
            {
                // Once armed, the decimal resolution is recomputed from the first gauge's full
                // scale and pressure resolution in the selected unit, before the start time is
                // checked.
                if (armedCheckBox.Checked)
                {
                    // This breaks if there are multiple devices connected
                    ResolutionInChosenUnit = DataLoggingHomePage.Get_Resolution(
                        this.pressureUnitsComboBox.Text.Trim(), 
                        WelberenGaugeList.First().fullScale,
                        WelberenGaugeList.First().pressureResolutionInPsi);

                    //Round both times down to the minute:
                    dateTimeNow = ReduceResolutionToMinutes(dateTimeNow);
                    // Both times are cut to the whole minute, and the picker is rewritten with its
                    // cut value. For example, a picker set to 14:30:45 and a tick at 14:30:07 both
                    // become 14:30:00, so recording starts. Recording starts only on a tick that
                    // falls inside the chosen minute.
                    startDateTimePicker.Value = ReduceResolutionToMinutes(startDateTimePicker.Value);

                    if (startDateTimePicker.Value == dateTimeNow)
                    {
                        // StartRecording receives the minute-aligned time, and one reading is
                        // taken at once so the log begins at the start minute.
                        StartRecording(dateTimeNow);
                        testWindowToolStripMenuItem.Enabled = true;
                        recordReading();
                    }
                }
            }

            if (weAreRecording)
            {
                // Math.Round gives a whole number of seconds, so this test passes on each
                // recording tick.
                if (Math.Round((dateTimeNow - StartOfLogTimeStamp).TotalSeconds) % 1 == 0)
                {
                    recordReading();
                }
            }

            // Once recording is done, the timer is left stopped and no further cycles run.
            if (!weAreDoneRecording)
            {

                DisplayUpdateTimer.Start();                
            }
        }
        /// <summary>
        /// Removes the ticks past the last whole minute. For example, 10:37:42.5 is 425,000,000
        /// ticks past 10:37 and becomes 10:37:00.000. Kind is kept, and a time that is already on a
        /// whole minute comes back unchanged.
        /// </summary>
        private DateTime ReduceResolutionToMinutes(DateTime dt)
        {
            TimeSpan interval = new TimeSpan(TimeSpan.FromMinutes(1).Ticks);
            Int64 modTicks = 0;
            Int64 delta = dt.Ticks % interval.Ticks;
            modTicks = -delta;
            return new DateTime(dt.Ticks + modTicks, dt.Kind);
        }
        /// <summary>
        /// Shows the stopwatch's running time in the same hours:mm:ss form as the constructor's log
        /// total.
        /// </summary>
        private void updateElapsedTimeOfLog()
        {
            TimeSpan elapsedTime = logDurationStopWatch.Elapsed;

            totalElapsedTimeLabel.Text = "Total Elapsed Time: " + ((int)elapsedTime.TotalHours).ToString() + elapsedTime.ToString(@"\:mm\:ss");
        }
        /// <summary>
        /// Test time is the span between the X values of startOfTestPoint and endOfTestPoint, read
        /// as OLE dates. For example, 09:00:00 to 11:30:15 shows "Elapsed Time: 2:30:15".
        /// </summary>
        public void updateElapsedTimeOfTest()
        {
            DateTime startOfTest = DateTime.FromOADate(startOfTestPoint.XValue);
            DateTime endOfTest = DateTime.FromOADate(endOfTestPoint.XValue);
            TimeSpan elapsedTime = endOfTest.Subtract(startOfTest);

            testElapsedTimeLabel.Text = "Elapsed Time: " + ((int)elapsedTime.TotalHours).ToString() + elapsedTime.ToString(@"\:mm\:ss");
        }
    }
}
