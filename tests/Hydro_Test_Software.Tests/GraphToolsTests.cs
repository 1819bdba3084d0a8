/*
 * Exercises the graph tools on a page built from archive data by GraphedPage: one gauge with
 * eleven pressure and temperature readings ten seconds apart. Menu handlers are mostly invoked by
 * name through Click, which calls them via Repo.Call with a null sender. The forms those handlers
 * use are read from page fields by name through Repo.Field and driven by setting their controls
 * and clicking their buttons. Where a handler shows a modal dialog, a DialogAnswerer callback
 * answers it. Every expected value is worked out from the Pressures and Temperatures arrays and
 * the At offsets.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Data_Management_Software;
using Hydro_Test_Software;
using Xunit;

namespace Hydro_Test_Software.Tests
{
    /// <summary>
    /// The graph tools on a graphed test: the test window, the pressure, temperature and time
    /// zooms and crop, notes, the signature and the graph size option.
    /// </summary>
    public class GraphToolsTests
    {
        /// <summary>
        /// At turns a seconds offset from this base into the OLE Automation date used for X values
        /// and axis limits.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2024, 5, 6, 9, 0, 0);
        // One reading every 10 s from 09:00:00 to 09:01:40; the log's lowest is at 10 s, its highest at 90 s.
        static readonly double[] Pressures = { 100, 90, 101, 109, 103, 95, 102, 107, 99, 112, 98 };
        /// <summary>
        /// Temperature rises one degree per reading, from 60 to 70, so the extremes of any time
        /// window are at its two ends.
        /// </summary>
        static readonly double[] Temperatures = { 60, 61, 62, 63, 64, 65, 66, 67, 68, 69, 70 };

        static double At(int seconds) { return T0.AddSeconds(seconds).ToOADate(); }

        static SerializeableMeasurementPanelClass Measurement(string name, string units, AxisType axis, double[] values)
        {
            SerializablePointsSeriesClass series = new SerializablePointsSeriesClass { YAxisType = axis };
            // Reading i gets X = i × 10 s, so index 4 is at 40 s and index 10 at 100 s.
            series.Points.AddRange(values.Select((v, i) => new SDP { X = At(10 * i), Y = v }));
            return new SerializeableMeasurementPanelClass { measurementDesciptionString = name, units = units, PointsSeries = series };
        }

        /// <summary>
        /// A test opened from an archive, as File ▸ Open makes it: one gauge, its pressure and internal
        /// temperature over the whole time axis, the test window never shown.
        /// </summary>
        static PressureTestPage GraphedPage()
        {
            // Empty min/max strings, NaN test lines and both menu texts set to "Show" give the
            // state of an archive whose window and alarms were never shown. Pressure is added
            // first, which PressureSeries relies on.
            SerializableGaugeClass gauge = new SerializableGaugeClass { IDstring = "Welberen,Hydro,SIM1,3.0", pressureResolutionInPsi = 2, fullScale = 1000 };
            gauge.statusPanel = new SerializeableGaugeStatusPanelClass();
            gauge.statusPanel.listOfMeasurementPanels.Add(Measurement("Pressure", "PSI", AxisType.Primary, Pressures));
            gauge.statusPanel.listOfMeasurementPanels.Add(Measurement("Internal Temperature", "°F", AxisType.Secondary, Temperatures));
            PressureTestPageSerializableDataClass data = new PressureTestPageSerializableDataClass
            {
                pressureUnitString = "PSI",
                temperatureUnitString = "°F",
                maxPressureValueString = "", minPressureValueString = "",
                maxTemperatureValueString = "", minTemperatureValueString = "",
                AxisX_Minimum = At(0),
                AxisX_Maximum = At(100),
                showTestWindowToolStripMenuItem = "Show",
                StartTestLineLineX = double.NaN,
                EndTestLineLineX = double.NaN,
                showAlarmsToolStripMenuItemText = "Show",
            };
            data.WelberenGaugeList.Add(gauge);
            return new PressureTestPage(data);
        }

        static void Click(object target, string handler)
        {
            // The handler is called directly with a null sender and EventArgs.Empty, bypassing the
            // menu item.
            Repo.Call(target, handler, null, EventArgs.Empty);
        }

        static T Find<T>(System.Windows.Forms.Control root, string name) where T : System.Windows.Forms.Control
        {
            // The search also covers nested controls, and Single fails the test when the name is
            // missing or used twice.
            return (T)root.Controls.Find(name, true).Single();
        }

        static string Text(PressureTestPage page, string label)
        {
            // Reads a label by its field name through Repo.Field.
            return Repo.Field<Label>(page, label).Text;
        }

        static Series PressureSeries(PressureTestPage page)
        {
            // Returns the first measurement panel of the first gauge, which GraphedPage fills with
            // pressure.
            return page.WelberenGaugeList.First().statusPanel.listOfMeasurementPanels.First().PointsSeries;
        }

        static Axis AxisX(PressureTestPage page)
        {
            return page.pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX;
        }

        /// <summary>
        /// The window from 20 s to 60 s covers the readings 101, 109, 103, 95 and 102, so the test
        /// max is 109 (at 30 s) and the min is 95 (at 50 s). The whole log gives 112 (at 90 s) and
        /// 90 (at 10 s).
        /// </summary>
        [Fact]
        public void TheWindowSetToTwoTimesShowsItsLinesTimesAndMinMaxAndHidingItShowsTheWholeLogAgain()
        {
            using (PressureTestPage page = GraphedPage())
            {
                // Opens the set-window form through its handler; the form is then read back from
                // the page by field name.
                Click(page, "setToolStripMenuItem_Click");
                SetTestWindowTimesForm form = Repo.Field<SetTestWindowTimesForm>(page, "setTestWindowTimesFormObject");
                Assert.True(form.Visible);
                form.startDateTimePicker.Value = T0.AddSeconds(20);
                form.endDateTimePicker.Value = T0.AddSeconds(60);
                Find<Button>(form, "setButton").PerformClick();

                Assert.False(form.Visible);
                Assert.Equal(At(20), page.StartTestLine.line.X);
                Assert.Equal(At(60), page.EndTestLine.line.X);
                Assert.True(page.StartTestLine.line.Visible && page.EndTestLine.line.Visible);
                // The start line must be added to the chart's annotations, not just made visible.
                Assert.Contains(page.StartTestLine.line, page.pressureTestGraphPanel.pressureChart.Annotations);
                Assert.Equal("Start: " + T0.AddSeconds(20).ToLongTimeString(), page.startTimeOfTestLabel.Text);
                Assert.Equal("End: " + T0.AddSeconds(60).ToLongTimeString(), Text(page, "endTimeOfTestLabel"));
                // 60 s − 20 s = 40 s, shown as H:mm:ss.
                Assert.Equal("Elapsed Time: 0:00:40", page.testElapsedTimeLabel.Text);
                Assert.Equal("Min Max During Test", Text(page, "minMaxLabel"));
                Assert.Equal("Maximum: 109.00 PSI", page.maxTestPressureLabel.Text);
                Assert.Equal("Minimum: 95.00 PSI", Text(page, "minTestPressureLabel"));

                // The menu item reads Hide while the window is shown, so this click hides it.
                page.showTestWindowToolStripMenuItem.PerformClick();

                Assert.Equal("Show", page.showTestWindowToolStripMenuItem.Text);
                Assert.False(page.testWindowPanel.Visible || page.StartTestLine.line.Visible || page.EndTestLine.line.Visible);
                Assert.Equal("Min Max During Log", Text(page, "minMaxLabel"));
                Assert.Equal("Maximum: 112.00 PSI", page.maxTestPressureLabel.Text);
                Assert.Equal("Minimum: 90.00 PSI", Text(page, "minTestPressureLabel"));
            }
        }

        /// <summary>
        /// Calls findMaxPressureValue and findMinPressureValue directly on the pressure series and
        /// checks which readings carry the red markers.
        /// </summary>
        [Fact]
        public void TheWindowSearchTakesBothEndsAndMarksOnlyTheCurrentMaxAndMin()
        {
            using (PressureTestPage page = GraphedPage())
            {
                Series series = PressureSeries(page);
                // Red-marked points give their marker style and size, and all others give an empty
                // string: the max carries Triangle 15 and the min Cross 20.
                Func<DataPoint, string> marker = p => p.MarkerColor == Color.Red ? p.MarkerStyle + " " + p.MarkerSize : "";

                // Readings outside the window do not count; a new max moves the triangle (from the log's
                // max at 90 s) and leaves the cross on the log's min.
                Assert.Equal(109, page.findMaxPressureValue(series, new DataPoint(At(20), 0), new DataPoint(At(60), 0)).YValues[0]);
                // Index 1 (10 s, reading 90) keeps the cross, and index 3 (30 s, reading 109) now
                // carries the triangle.
                Assert.Equal(new[] { "", "Cross 20", "", "Triangle 15", "", "", "", "", "", "", "" }, series.Points.Select(marker));

                // Both ends belong to the window: the lowest reading sits on its start, the highest on its end.
                Assert.Equal(95, page.findMinPressureValue(series, new DataPoint(At(50), 0), new DataPoint(At(90), 0)).YValues[0]);
                // Window 50–90 s holds 95, 102, 107, 99 and 112, so the min is 95 at index 5, on
                // its start. Window 30–90 s has its max of 112 at index 9, on its end. Each call
                // moves only its own marker.
                Assert.Equal(112, page.findMaxPressureValue(series, new DataPoint(At(30), 0), new DataPoint(At(90), 0)).YValues[0]);
                Assert.Equal(new[] { "", "", "", "", "", "Cross 20", "", "", "", "Triangle 15", "" }, series.Points.Select(marker));

                // A window of zero width on a reading gives that reading and marks it.
                DataPoint start = new DataPoint(At(40), 555);
                // The start's Y of 555 plays no part; the result is the reading at 40 s, which is
                // 103.
                Assert.Equal(103, page.findMaxPressureValue(series, start, new DataPoint(At(40), 0)).YValues[0]);
                Assert.Equal(103, page.findMinPressureValue(series, start, new DataPoint(At(40), 0)).YValues[0]);
                // Both marks land on index 4. The min call comes last, and its cross replaces the
                // triangle.
                Assert.Equal(new[] { "", "", "", "", "Cross 20", "", "", "", "", "", "" }, series.Points.Select(marker));

                // clearMinMaxMarkers, called by name, removes every red marker from the series.
                Repo.Call(page, "clearMinMaxMarkers", series);
                Assert.All(series.Points, p => Assert.Equal("", marker(p)));
            }
        }

        /// <summary>
        /// A window between two readings, or one ending before it starts, holds no reading: it shows
        /// the reading in force at its start, and showing it again works.
        /// </summary>
        [Theory]
        [InlineData(22, 27, "101.00")]
        [InlineData(60, 20, "102.00")]
        public void AWindowHoldingNoReadingShowsTheReadingAtItsStart(int fromSeconds, int toSeconds, string pressure)
        {
            // 22–27 s lies between the readings at 20 s (101) and 30 s (109), while 60–20 s runs
            // backwards. The reading in force at the start is 101 in the first case and 102 (at 60
            // s) in the second, and it serves as both max and min.
            using (PressureTestPage page = GraphedPage())
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                Click(page, "setToolStripMenuItem_Click");
                SetTestWindowTimesForm form = Repo.Field<SetTestWindowTimesForm>(page, "setTestWindowTimesFormObject");
                form.startDateTimePicker.Value = T0.AddSeconds(fromSeconds);
                form.endDateTimePicker.Value = T0.AddSeconds(toSeconds);
                Find<Button>(form, "setButton").PerformClick();
                // Hide and then show again; showing must recompute the values without a message
                // box.
                page.showTestWindowToolStripMenuItem.PerformClick();
                page.showTestWindowToolStripMenuItem.PerformClick();

                // No error box appeared while setting, hiding or showing.
                Assert.Empty(answerer.Messages);
                Assert.Equal("Hide", page.showTestWindowToolStripMenuItem.Text);
                Assert.Equal("Maximum: " + pressure + " PSI", page.maxTestPressureLabel.Text);
                Assert.Equal("Minimum: " + pressure + " PSI", Text(page, "minTestPressureLabel"));
            }
        }

        /// <summary>
        /// The pressure zoom sets AxisY to 95–105 and the temperature zoom sets AxisY2 to 62–66.
        /// Each must set the axis limits and the page's zoomed flag, which is read by name.
        /// </summary>
        [Theory]
        [InlineData("zoomToolStripMenuItem_Click", "setPressureZoomFormObject", "Pressure", "pressureIsZoomed", "105", "95")]
        [InlineData("temperatureZoomToolStripMenuItem_Click", "setTemperatureZoomFormObject", "Temperature", "temperatureIsZoomed", "66", "62")]
        public void AVerticalZoomTakesOnlyAMaxAboveTheMinAndItsResetRestoresTheWholeRange(string menuHandler, string formField, string quantity, string zoomedFlag, string max, string min)
        {
            using (PressureTestPage page = GraphedPage())
            {
                ChartArea area = page.pressureTestGraphPanel.pressureChart.ChartAreas[0];
                Axis axis = quantity == "Pressure" ? area.AxisY : area.AxisY2;
                // The full range before any zoom, which the reset button must restore.
                double wholeMin = axis.Minimum, wholeMax = axis.Maximum;
                Form form = Repo.Field<Form>(page, formField);
                // Opens the zoom form through its menu handler, types max and then min into its
                // two boxes and presses the given button. Every button must hide the form.
                Action<string, string, string> use = (typedMax, typedMin, button) =>
                {
                    Click(page, menuHandler);
                    Find<TextBox>(form, "max" + quantity + "TextBox").Text = typedMax;
                    Find<TextBox>(form, "min" + quantity + "TextBox").Text = typedMin;
                    Find<Button>(form, button).PerformClick();
                    Assert.False(form.Visible);
                };

                use(max, min, "doneButton");
                Assert.Equal(new[] { double.Parse(min), double.Parse(max) }, new[] { axis.Minimum, axis.Maximum });
                Assert.True(Repo.Field<bool>(page, zoomedFlag));

                // A max below the min is not taken: the zoom stays as it was.
                use(min, max, "doneButton");
                // The limits are unchanged: the typed max (95 for pressure) is below the typed min
                // (105), so the entry was refused.
                Assert.Equal(new[] { double.Parse(min), double.Parse(max) }, new[] { axis.Minimum, axis.Maximum });

                // Reset ignores the boxes, even with swapped values, and restores the whole range.
                use(min, max, "resetVertical" + quantity + "ZoomButton");
                Assert.Equal(new[] { wholeMin, wholeMax }, new[] { axis.Minimum, axis.Maximum });
                Assert.False(Repo.Field<bool>(page, zoomedFlag));
            }
        }

        /// <summary>Runs View Data ▸ Zoom Time, answering its dialog with two times and one of its buttons.</summary>
        static void ZoomTime(PressureTestPage page, int fromSeconds, int toSeconds, string button)
        {
            // The zoom dialog is a SetTestWindowTimesForm. The callback fills its two pickers and
            // clicks the named button, which ends the modal show so the handler returns.
            using (new DialogAnswerer(form =>
            {
                SetTestWindowTimesForm zoom = (SetTestWindowTimesForm)form;
                zoom.startDateTimePicker.Value = T0.AddSeconds(fromSeconds);
                zoom.endDateTimePicker.Value = T0.AddSeconds(toSeconds);
                Find<Button>(zoom, button).PerformClick();
            }))
            {
                Click(page, "zoomTimeMenuItem_Click");
            }
        }

        /// <summary>
        /// Zoom and clear change only the axis, while crop removes points from the data.
        /// </summary>
        [Fact]
        public void TimeZoomNarrowsTheTimeAxisClearRestoresItAndCropDropsThePointsOutsideInEverySeries()
        {
            using (PressureTestPage page = GraphedPage())
            {
                ZoomTime(page, 20, 60, "setButton");
                Assert.Equal(new[] { At(20), At(60) }, new[] { AxisX(page).Minimum, AxisX(page).Maximum });
                Assert.True(page.timeIsZoomed);
                // While zoomed, the log labels describe the zoomed span, which starts at 20 s and
                // lasts 40 s.
                Assert.Equal("Start: " + T0.AddSeconds(20).ToLongTimeString(), page.startOfLogLabel.Text);
                Assert.Equal("Total Elapsed Time: 0:00:40", page.totalElapsedTimeLabel.Text);
                // Zooming keeps all eleven readings; only the view narrows.
                Assert.Equal(11, PressureSeries(page).Points.Count);

                ZoomTime(page, 20, 60, "clearTimeZoomButton");
                Assert.Equal(new[] { At(0), At(100) }, new[] { AxisX(page).Minimum, AxisX(page).Maximum });
                Assert.False(page.timeIsZoomed);
                // After clearing, the total is back to the full 100 s.
                Assert.Equal("Total Elapsed Time: 0:01:40", page.totalElapsedTimeLabel.Text);

                // Cropping to 30–70 s keeps the readings at both ends, five per series.
                ZoomTime(page, 30, 70, "cropButton");
                Assert.Equal(new[] { At(30), At(70) }, new[] { AxisX(page).Minimum, AxisX(page).Maximum });
                foreach (measurementPanel measurement in page.WelberenGaugeList.First().statusPanel.listOfMeasurementPanels)
                {
                    Assert.Equal(new[] { 30, 40, 50, 60, 70 }.Select(At), measurement.PointsSeries.Points.Select(p => p.XValue));
                }
                // Cropping marks the test as changed because points were removed.
                Assert.True(page.fileMayHaveChanged);

                // The dropped points are gone for good: clearing the zoom now spans what is left.
                ZoomTime(page, 30, 70, "clearTimeZoomButton");
                // Clearing the zoom now gives 30 s to 70 s, the span of the readings that remain.
                Assert.Equal(new[] { At(30), At(70) }, new[] { AxisX(page).Minimum, AxisX(page).Maximum });
            }
        }

        [Fact]
        public void ANoteIsAddedEditedByDoubleClickAndReturnedWhenOutOfView()
        {
            using (PressureTestPage page = GraphedPage())
            {
                Chart chart = page.pressureTestGraphPanel.pressureChart;
                chart.SaveImage(new MemoryStream(), System.Drawing.Imaging.ImageFormat.Png);    // lays the axes out
                Axis x = AxisX(page), y = chart.ChartAreas[0].AxisY;
                // Midpoints of the visible X and Y ranges, which is where returned notes are
                // placed.
                double midX = x.Minimum + (x.Maximum - x.Minimum) / 2, midY = y.Minimum + (y.Maximum - y.Minimum) / 2;

                noteEntryForm[] notes = new noteEntryForm[3];
                for (int i = 0; i < 3; i++)
                {
                    // Each add opens one note form. It is found as the single visible
                    // noteEntryForm, so no earlier note form may remain visible.
                    Click(page, "addANoteToolStripMenuItem_Click");
                    notes[i] = Application.OpenForms.OfType<noteEntryForm>().Single(f => f.Visible);
                    Assert.True(noteEntryForm.noteBeingEdited);
                    notes[i].noteTextBox.Text = "note " + (i + 1);
                    // button1 confirms the note: it hides the form and clears the static
                    // noteBeingEdited flag.
                    Find<Button>(notes[i], "button1").PerformClick();
                    Assert.False(notes[i].Visible || noteEntryForm.noteBeingEdited);
                }
                Assert.Equal(notes, page.pressureTestGraphPanel.noteEntryFormsList);
                // The annotation text shows the note's number, and its tooltip holds the typed
                // text.
                Assert.Equal(new[] { "1", "2", "3" }, notes.Select(n => n.note.Text));
                Assert.Equal("note 2", notes[1].note.ToolTip);
                // Every new note is anchored on the first pressure point, the reading of 100 at 0
                // s.
                Assert.Same(PressureSeries(page).Points.First(), notes[0].note.AnchorDataPoint);

                // New notes sit on the first reading, the last one on top: double-clicking there opens its form again.
                int px = (int)(double)Repo.Call(x, "ValueToPixelPosition", At(0)) + 2;
                int py = (int)(double)Repo.Call(y, "ValueToPixelPosition", Pressures[0]) - 4;
                // OnMouseDoubleClick is raised through Repo.Call, just as a real double-click
                // would raise it.
                Repo.Call(chart, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, px, py, 0));
                Assert.True(notes[2].Visible && noteEntryForm.noteBeingEdited);
                notes[2].noteTextBox.Text = "edited";
                Find<Button>(notes[2], "button1").PerformClick();
                Assert.Equal("edited", notes[2].note.ToolTip);
                // Editing keeps the count at three, so no note was added.
                Assert.Equal(3, page.pressureTestGraphPanel.noteEntryFormsList.Count);

                // Notes dragged past the right edge and below the bottom come back to the middle, each
                // one 1/75 of the view right of and below the one before; a note in view stays put.
                notes[0].note.X = x.Maximum + 1;
                // The second note is placed in view at the middle, while the first lies right of
                // the view and the third lies below it.
                notes[1].note.X = midX;
                notes[1].note.Y = midY;
                notes[2].note.Y = y.Minimum - 5;
                Click(page, "returnHiddenNotesToGraphToolStripMenuItem_Click");
                // Only the first and third notes are returned. The first goes to the exact middle
                // and the third one step (1/75 of the X range) to the right, while the second is
                // at the middle only because it was put there.
                Assert.Equal(new[] { midX, midX, midX + (x.Maximum - x.Minimum) / 75 }, notes.Select(n => n.note.X));
                // The step is downward, so Y decreases by 1/75 of the Y range.
                Assert.Equal(new[] { midY, midY, midY - (y.Maximum - y.Minimum) / 75 }, notes.Select(n => n.note.Y));
            }
        }

        [Fact]
        public void ASignatureDrawnWithTheMouseAppearsOnTheGraphOnce()
        {
            // Signing twice checks that a second signature adds no second chart image or
            // annotation.
            using (PressureTestPage page = GraphedPage())
            {
                Chart chart = page.pressureTestGraphPanel.pressureChart;
                for (int signing = 0; signing < 2; signing++)
                {
                    using (new DialogAnswerer(form =>
                    {
                        PictureBox pad = Find<PictureBox>(form, "signaturePictureBox");
                        // The pad's mouse handlers are called by name: press at (10,10), move to
                        // (60,30) and release there, drawing one stroke.
                        Repo.Call(form, "signaturePictureBox_MouseDown", pad, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                        Repo.Call(form, "signaturePictureBox_MouseMove", pad, new MouseEventArgs(MouseButtons.Left, 0, 60, 30, 0));
                        Repo.Call(form, "signaturePictureBox_MouseUp", pad, new MouseEventArgs(MouseButtons.Left, 1, 60, 30, 0));
                        Find<Button>(form, "okButton").PerformClick();
                    }))
                    {
                        Click(page, "signGraphToolStripMenuItem_Click");
                    }
                }

                Bitmap signature = (Bitmap)chart.Images.Single().Image;
                Assert.Same(page.SignatureFormObject.stampBitmap, signature);
                // The pixel at (5,5) lies outside the stroke and stays white.
                Assert.Equal(Color.White.ToArgb(), signature.GetPixel(5, 5).ToArgb());
                // The stroke from (10,10) to (60,30) passes x = 35 at y = 10 + 20 × 25/50 = 20.
                // Rows 19 to 21 allow for pen width and rounding, and one dark pixel among them is
                // enough.
                Assert.Contains(new[] { 19, 20, 21 }, row => signature.GetPixel(35, row).GetBrightness() < 0.5);

                ImageAnnotation stamp = chart.Annotations.OfType<ImageAnnotation>().Single();
                Assert.Same(page.signatureAnnotation, stamp);
                // The annotation's Image holds the name of the chart's named image, not the bitmap
                // itself.
                Assert.Equal("signature", stamp.Image);
                // The stamp is anchored on the sixth pressure reading, at 50 s.
                Assert.Same(PressureSeries(page).Points[5], stamp.AnchorDataPoint);
                Assert.True(stamp.AllowMoving);
            }
        }

        [Fact]
        public void SizeOptionsSwitchTheGraphBetweenA3AndA4()
        {
            using (PressureTestPage page = GraphedPage())
            {
                // A3 comes first and then A4, so each pass really changes the option.
                foreach (string size in new[] { "A3", "A4" })
                {
                    using (new DialogAnswerer(form =>
                    {
                        // The options dialog is answered by checking the size's radio button and
                        // pressing OK.
                        Find<RadioButton>(form, size + "RadioButton").Checked = true;
                        Find<Button>(form, "okButton").PerformClick();
                    }))
                    {
                        Click(page, "optionsToolStripMenuItem1_Click");
                    }
                    Assert.Equal(size == "A3", page.graphOptionsFormObject.A3RadioButton.Checked);

                    // Graph ▸ Print takes the picture at the chosen size and lays it out on that page.
                    string report = null;
                    using (new DialogAnswerer(form =>
                    {
                        // The print form's LocalReport names the embedded report definition. The
                        // form is closed so the print handler returns.
                        report = ((PrintGraphForm)form).reportViewer1.LocalReport.ReportEmbeddedResource;
                        form.Close();
                    }))
                    {
                        Click(page, "printToolStripMenuItem_Click");
                    }
                    // Each size has its own embedded report definition.
                    Assert.Equal("Hydro_Test_Software.Graph" + size + ".rdlc", report);
                    using (Image picture = Image.FromStream(new MemoryStream(page.testReportDataSetObject.Charts.Single().PressureTemperatureChartImage)))
                    {
                        // The chart picture stored in the report data set is taken at the pixel
                        // size for the chosen page: 1600 × 800 for A3 and 1050 × 580 for A4.
                        Assert.Equal(size == "A3" ? new Size(1600, 800) : new Size(1050, 580), picture.Size);
                    }
                }
            }
        }
    }
}
