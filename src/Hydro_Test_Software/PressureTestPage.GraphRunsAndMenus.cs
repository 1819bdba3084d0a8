/*
 * Builds the pressure test window's graph from logging runs and handles its menu actions.
 * addLoggingRunToGraph wraps a run in a gauge status panel, stacks that panel down the device
 * panel using yLocationOfNextGaugeStatusPanel, adds the run's series to the shared chart, and
 * copies their points into the pressure or temperature lists. reScaleTemperatureAxis later reads
 * the temperature list. stopRecordingMethod turns a live recording into an archive view by
 * stopping timers, enabling menus and filling the min/max labels. Edits set fileMayHaveChanged,
 * which newTestButton_Click checks before it restarts the application.
 */
using AxAcroPDFLib;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;

using iTextSharp.text;
using iTextSharp.text.pdf;

using iTS = iTextSharp.text;

using System.Xml;

using System.Reflection;

namespace Hydro_Test_Software
{
    public partial class PressureTestPage : Form
    {
        /// <summary>
        /// Sorts every collected temperature point by its first Y value and uses the first and last
        /// as the axis limits. For readings 20.5, 18.0 and 25.2 the span becomes 18.0 to 25.2. An
        /// empty list makes First() throw.
        /// </summary>
        void reScaleTemperatureAxis()
        {
            pressureTestGraphPanel.MinTemperatureValue = listOfAllTemperatureValues.OrderBy(a => a.YValues[0]).First().YValues[0];
            pressureTestGraphPanel.MaxTemperatureValue = listOfAllTemperatureValues.OrderBy(a => a.YValues[0]).Last().YValues[0];
            pressureTestGraphPanel.setSpanOfTemperatureAxis(pressureTestGraphPanel.MaxTemperatureValue, false, pressureTestGraphPanel.MinTemperatureValue, false);
        }


        //this method adds the data (x,y pairs of time and pressure) to the pressureTestGraphPanel object in the window
        //it also creates a status panel for this logging run that is added to the top left of the window shows current time and pressure
        void addLoggingRunToGraph(Logging_Run loggingRun)
        {
            // The gauge's status panel holds one measurementPanel per measured quantity, and each
            // of those carries the chart series for that quantity.
            WelberenGaugeClass runGauge = new WelberenGaugeClass(loggingRun, this);

            // If this panel is already shown, nothing is added to the chart or lists, and the next
            // panel's Y offset is not advanced.
            if (!devicePanel.Controls.Contains(runGauge.statusPanel))
            {
                // X lines up with the "no devices" panel, and Y comes from the running offset that
                // the end of this block advances. With a start of 10 and a panel 120 high, the
                // next run's panel sits at 130.
                runGauge.statusPanel.Location = new Point(noDevicesConnectedPanel.Location.X, yLocationOfNextGaugeStatusPanel);
                runGauge.statusPanel.IdLabel.BackColor = this.BackColor;
                devicePanel.Controls.Add(runGauge.statusPanel);
                runGauge.statusPanel.BringToFront();

                WelberenGaugeList.Add(runGauge);

                foreach (measurementPanel thisMeasurementPanel in runGauge.statusPanel.listOfMeasurementPanels)
                {
                    pressureTestGraphPanel.pressureChart.Series.Add(thisMeasurementPanel.PointsSeries);

                    //this controls the units that are plotted on the graph
                    if (thisMeasurementPanel.measurementDesciptionString.Contains("Pressure"))
                    {
                        // ToList takes a snapshot of the series' DataPoint references, so points
                        // added to the series later do not appear in this list.
                        listOfAllPressureValues.AddRange(thisMeasurementPanel.PointsSeries.Points.ToList());
                    }
                    else//this is a temperature
                    {
                        if (temperatureUnitsComboBox.Text.Contains("°F"))//if the units are supposed to be fahrenheit, convert from celsuis
                        {
                            //this does not need to apply to the welberen, since it only works in fahrenheit
                            // Only a run whose first variable is a temperature: the import
                            // (SerializablePointsSeriesClass) has already converted the RTD A/B
                            // and internal readings of a pressure run.
                            if (!runGauge.supportsAmbientTemperature && loggingRun.FirstMeasuredQuantityIsTemperature)
                            {
                                foreach (DataPoint thisDataPoint in thisMeasurementPanel.PointsSeries.Points)
                                {
                                    // Converts Celsius to Fahrenheit in place, for example 20
                                    // becomes 68. This runs before the points are copied below, so
                                    // the temperature list holds the converted values.
                                    thisDataPoint.YValues[0] = thisDataPoint.YValues[0] * 9.0 / 5.0 + 32;
                                }
                            }
                        }

                        listOfAllTemperatureValues.AddRange(thisMeasurementPanel.PointsSeries.Points.ToList());
                    }

                    // The reading box is hidden and the units label moves into its spot, because a
                    // loaded run shows no live value.
                    thisMeasurementPanel.readingTextBox.Visible = false;
                    thisMeasurementPanel.unitsLabel.Location = thisMeasurementPanel.readingTextBox.Location;
                    // ApplyPaletteColors gives series that use automatic colouring a concrete
                    // Color, so the key panel below takes on the colour actually plotted.
                    pressureTestGraphPanel.pressureChart.ApplyPaletteColors();
                    thisMeasurementPanel.keyPanel.BackColor = thisMeasurementPanel.PointsSeries.Color;
                }

                yLocationOfNextGaugeStatusPanel += runGauge.statusPanel.Height;
            }
        }

        private void zoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setPressureZoomFormObject.Show();
        }

        private void uploadDataFromDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the upload form closes. The documents it collected are then
            // imported in order.
            Serial_Port_Example.DataLoggingHomePage dataFromDevicesUploadForm = new Serial_Port_Example.DataLoggingHomePage();
            dataFromDevicesUploadForm.ShowDialog();

            foreach (XmlDocument thisXMLDoc in dataFromDevicesUploadForm.xmlDocumentsToImport)
            {
                importXMLData(thisXMLDoc);
            }
          
            // Marked as changed even when no document was imported.
            fileMayHaveChanged = true;
        }

        private void startNowButton_Click(object sender, EventArgs e)
        {
            startDateTimePicker.Value = System.DateTime.Now;
            armedCheckBox.Checked = true;
        }

        //load the version number of this software from the assembly file
        private void loadVersionText()
        {
            // Takes the fourth space-separated token of the assembly's full name, trims commas,
            // and keeps the text after '='. A token like "Key=Value," yields "Value". Fewer than
            // four tokens, or no '=', makes the indexing throw.
            Assembly assem = Assembly.GetExecutingAssembly();
            string[] nameParts = assem.FullName.Split(' ');
            string versionNoInfoString = nameParts[3];//version information is the fourth strings in the full name [by inspection]
            versionNoInfoString = versionNoInfoString.Trim(',');//remove trailing comma
            string[] parts = versionNoInfoString.Split('=');
            versionNoInfoString = parts[1];

            versionToolStripMenuItem.Text = "Pressure Test Data Management Revision: " + versionNoInfoString;
        }

        private void newTestButton_Click(object sender, EventArgs e)
        {
            // The flag is cleared before the save/archive dialog opens, and the restart happens
            // whether or not anything was saved.
            if (fileMayHaveChanged)
            {
                fileMayHaveChanged = false;
                openSaveArchiveDialog();
            }

            Application.Restart();
        }

        private void signGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new signature form is made each time. Its stampBitmap becomes the chart image
            // named "signature".
            SignatureFormObject = new SignatureForm();
            SignatureFormObject.ShowDialog();

            //first clear the images list
            pressureTestGraphPanel.pressureChart.Images.Clear();

            //add the image that the signature form created
            pressureTestGraphPanel.pressureChart.Images.Add(new NamedImage("signature", SignatureFormObject.stampBitmap));//add signature image to annotations image collection (requires a declared NamedImage)

            try
            {
                // The signature is anchored to the first gauge's first series. If there is no
                // gauge, no panel or no point, the exception is swallowed and no annotation is
                // placed, although the image was already added.
                Series thisSeries = WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;

                if (signatureAnnotation == null)
                {
                    // Count/2 picks the middle point, so 101 points gives index 50. The annotation
                    // is created only once and reused on later signings.
                    signatureAnnotation = AddSignature(thisSeries.Points[thisSeries.Points.Count / 2]);//add the signature somewhere in the middle of the graph
                }
                // This name must match the NamedImage added above, or the annotation shows no
                // picture.
                signatureAnnotation.Image = "signature";//assing the image name to the image on the annotation

                // Allows the user to drag and resize the signature on the chart.
                signatureAnnotation.AllowSelecting = true;
                signatureAnnotation.AllowResizing = true;
            }
            catch
            { }
        }

        private void graphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void temperatureZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setTemperatureZoomFormObject.Show();
        }

        private void showPintdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggling markers counts as a change to the file, and the stored Guid is reset to
            // empty.
            fileMayHaveChanged = true;
            myGuid = Guid.Empty;
            // The current state is read from the menu text: "Show" means markers are hidden now
            // and are being turned on.
            if (showPointsToolStripMenuItem.Text.Contains("Show"))
            {
                showPointsToolStripMenuItem.Text = "Hide Points";

                foreach (Series thisSeries in pressureTestGraphPanel.pressureChart.Series)
                {
                    thisSeries.MarkerStyle = MarkerStyle.Circle;
                }
            }
            else
            {
                showPointsToolStripMenuItem.Text = "Show Points";

                foreach (Series thisSeries in pressureTestGraphPanel.pressureChart.Series)
                {
                    thisSeries.MarkerStyle = MarkerStyle.None;
                }
            }
        }

        private void advancedToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called when recording ends. It switches the window to archive viewing: the record button
        /// is hidden, menus that need a finished log are enabled, and live displays and timers
        /// stop.
        /// </summary>
        public void stopRecordingMethod()
        {
            fileMayHaveChanged = true;

            weAreRecording = false;
            newTestButton.Visible = true;
            this.Text = "Viewing Archive";
            pressureTestGraphPanel.enableEvents();
            
            recordButton.Text = "Start Recording";
            recordButton.Visible = false;

            // The end time is taken when the stop happens and shown as a long time string.
            EndOfLogDateTimeStamp = System.DateTime.Now;
            recordingIntevalAndEndOfLogLabel.Text = "End: " + EndOfLogDateTimeStamp.ToLongTimeString();

            viewDataToolStripMenuItem.Enabled = true;
            appendixToolStripMenuItem.Enabled = true;
            printToolStripMenuItem.Enabled = true;
            signGraphToolStripMenuItem.Enabled = true;
            sizeOptionsToolStripMenuItem.Enabled = true;
            reportToolStripMenuItem.Enabled = true;
            previewNotesPageToolStripMenuItem.Visible = true;

            minMaxPanel.Visible = true;

            // Stopping the stopwatch and the display timer ends the live updates, and live
            // readings are then cleared.
            logDurationStopWatch.Stop();
            DisplayUpdateTimer.Stop();

            clearLiveReadings();
            liveReadingsLabel.Visible = false;
            previewPointsDataToolStripMenuItem.Enabled = true;
            uploadDataFromDeviceToolStripMenuItem.Enabled = true;

            zoomTimeMenuItem.Enabled = true;
            temperatureZoomToolStripMenuItem.Enabled = true;
            setReportingIntervalToolStripMenuItem.Enabled = true;
            weAreDoneRecording = true;
            testWindowToolStripMenuItem.Enabled = true;
            importDataFiledatToolStripMenuItem.Enabled = true;
            saveToolStripMenuItem1.Enabled = true;
            uploadDataFromDeviceToolStripMenuItem.Enabled = true;
            exportToolStripMenuItem1.Enabled = true;

            foreach (WelberenGaugeClass thisWelberenGauge in WelberenGaugeList)
            {
                // Each gauge's primary reading box goes back to black on white, and any enlarged
                // display form of its measurement panels is closed.
                thisWelberenGauge.statusPanel.primaryMeasurementPanel.readingTextBox.BackColor = Color.White;
                thisWelberenGauge.statusPanel.primaryMeasurementPanel.readingTextBox.ForeColor = Color.Black;

                foreach (measurementPanel thisMeasurementPanel in thisWelberenGauge.statusPanel.listOfMeasurementPanels)
                {
                    thisMeasurementPanel.closebigDisplayFormObject();
                }

                devicePanel.BackColor = Color.Red;
            }
            devicePanel.BackColor = SystemColors.ControlLight;

            //update the max and min labels
            if (showTestWindowToolStripMenuItem.Text.Contains("Show"))
            {
                // Min and max are searched over the whole primary pressure series, from its first
                // to its last point. An empty series makes First() throw.
                DataPoint maxPoint = findMaxPressureValue(primaryPressureSeries, primaryPressureSeries.Points.First(), primaryPressureSeries.Points.Last());
                minMaxLabel.Text = "Min Max During Log";
                // The value is formatted with ResolutionInChosenUnit decimals, so a resolution of
                // 2 turns 101.456 into "101.46".
                maxTestPressureLabel.Text = "Maximum: " + string.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", maxPoint.YValues[0]) + " " + finalpressureunitstring;

                DataPoint minPoint = findMinPressureValue(primaryPressureSeries, primaryPressureSeries.Points.First(), primaryPressureSeries.Points.Last());
                minTestPressureLabel.Text = "Minimum: " + string.Format("{0:F" + ResolutionInChosenUnit.ToString() + "}", minPoint.YValues[0]) + " " + finalpressureunitstring;
            }
            else
            {
                // When the menu text doesn't contain "Show", the labels are left alone and the
                // test window is redrawn.
                redrawTestWindow();
            }

            // The window's control box is shown again once recording has stopped.
            ControlBox = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
    }
}
