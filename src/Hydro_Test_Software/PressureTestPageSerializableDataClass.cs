/*
 * Copies a live test page's settings, chart zoom state, gauges, signature image, test-window and
 * alarm positions, notes and job details into public fields and properties that XmlSerializer can
 * write to an archive and read back. The page constructor reads the page's zoom forms, chart, test
 * lines, alarm settings and note forms directly, so all of them must exist when it is called.
 * Gauges and notes are each turned into their serializable form in the page's list order.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Data_Management_Software;

namespace Hydro_Test_Software
{
    /// <summary>
    /// Everything an archive (.arc) keeps of a test page, written and read with XmlSerializer.
    /// </summary>
    [Serializable()]
    public class PressureTestPageSerializableDataClass
    {
        /// <summary>
        /// When an archive has no element for this field, XmlSerializer leaves this initializer in
        /// place, so the interval reads back as 15.
        /// </summary>
        public int ReportingIntervalTimeValue = 15;

        // Archives written before these three options existed lack them: reading one of them then
        // throws, and the page falls back to its defaults.
        private bool? excludeDataOutSideOfTestWindowValue;
        private bool? useIncreasedSampleRateForFirstHourValue;
        private int? firstHourSampleRateValue;
        /// <summary>
        /// XmlSerializer writes these public properties, not the private nullable fields behind
        /// them.
        /// </summary>
        public bool excludeDataOutSideOfTestWindow { get { return excludeDataOutSideOfTestWindowValue.Value; } set { excludeDataOutSideOfTestWindowValue = value; } }
        public bool useIncreasedSampleRateForFirstHour { get { return useIncreasedSampleRateForFirstHourValue.Value; } set { useIncreasedSampleRateForFirstHourValue = value; } }
        public int firstHourSampleRate { get { return firstHourSampleRateValue.Value; } set { firstHourSampleRateValue = value; } }

        public string pressureUnitString;
        public string temperatureUnitString;

        /// <summary>
        /// Axis limits are kept as the zoom forms' text, next to each axis's zoomed flag.
        /// </summary>
        public string maxPressureValueString;
        public string minPressureValueString;
        public bool pressureIsZoomed;
        public string maxTemperatureValueString;
        public string minTemperatureValueString;
        public bool temperatureIsZoomed;
        public double AxisX_Maximum;
        public double AxisX_Minimum;
        public bool timeIsZoomed;

        public List<SerializableGaugeClass> WelberenGaugeList = new List<SerializableGaugeClass>();

        /// <summary>
        /// Holds the chart's signature image as PNG bytes, which XmlSerializer writes as base64. It
        /// stays null when the page has no signature annotation.
        /// </summary>
        public byte[] annotationImageBytes;

        public string showTestWindowToolStripMenuItem;
        public double StartTestLineLineX;
        public double EndTestLineLineX;
        public string showAlarmsToolStripMenuItemText;
        public double HiAlarmValue;
        public double LoAlarmValue;

        public List<NoteInformationClass> noteInformationList = new List<NoteInformationClass>();

        public SerializableJobInfoClass jobInfo = new SerializableJobInfoClass();

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object when reading an
        /// archive.
        /// </summary>
        public PressureTestPageSerializableDataClass()
        {
        }

        public PressureTestPageSerializableDataClass(PressureTestPage page)
        {
            ReportingIntervalTimeValue = page.ReportingIntervalTimeValue;
            excludeDataOutSideOfTestWindow = page.excludeDataOutSideOfTestWindow;
            useIncreasedSampleRateForFirstHour = page.useIncreasedSampleRateForFirstHour;
            firstHourSampleRate = page.firstHourSampleRate;

            pressureUnitString = page.finalpressureunitstring;
            temperatureUnitString = page.temperatureUnitsComboBox.Text;

            maxPressureValueString = page.setPressureZoomFormObject.pressureAxisMaxString;
            minPressureValueString = page.setPressureZoomFormObject.pressureAxisMinString;
            pressureIsZoomed = page.pressureIsZoomed;
            maxTemperatureValueString = page.setTemperatureZoomFormObject.temperatureAxisMaxString;
            minTemperatureValueString = page.setTemperatureZoomFormObject.temperatureAxisMinString;
            temperatureIsZoomed = page.temperatureIsZoomed;
            // The time range is taken from the first chart area of the pressure chart.
            AxisX_Maximum = page.pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Maximum;
            AxisX_Minimum = page.pressureTestGraphPanel.pressureChart.ChartAreas[0].AxisX.Minimum;
            timeIsZoomed = page.timeIsZoomed;

            foreach (WelberenGaugeClass gauge in page.WelberenGaugeList)
            {
                WelberenGaugeList.Add(new SerializableGaugeClass(gauge));
            }

            // The image is looked up by the name "signature" in the chart's Images collection, and
            // only when an annotation exists.
            if (page.signatureAnnotation != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    page.pressureTestGraphPanel.pressureChart.Images["signature"].Image.Save(stream, ImageFormat.Png);
                    // ToArray copies the bytes out, so they remain valid after the stream is
                    // disposed.
                    annotationImageBytes = stream.ToArray();
                }
            }

            showTestWindowToolStripMenuItem = page.showTestWindowToolStripMenuItem.Text;
            // Only the X positions of the start and end test lines are kept.
            StartTestLineLineX = page.StartTestLine.line.X;
            EndTestLineLineX = page.EndTestLine.line.X;
            showAlarmsToolStripMenuItemText = page.showAlarmsToolStripMenuItem.Text;
            HiAlarmValue = page.AlarmSettingsObject.HiAlarmValue;
            LoAlarmValue = page.AlarmSettingsObject.LoAlarmValue;

            // Each note form on the graph panel contributes its number, position, text and
            // timestamp tick box state.
            foreach (noteEntryForm noteForm in page.pressureTestGraphPanel.noteEntryFormsList)
            {
                noteInformationList.Add(new NoteInformationClass
                {
                    noteNumber = noteForm.noteNumber,
                    x = noteForm.note.X,
                    y = noteForm.note.Y,
                    noteText = noteForm.text,
                    IncludeTimeStampCheckBoxChecked = noteForm.includeTimeStampCheckBox.Checked
                });
            }

            // This replaces the empty job info that the field initializer created.
            jobInfo = new SerializableJobInfoClass(page);
        }
    }
}
