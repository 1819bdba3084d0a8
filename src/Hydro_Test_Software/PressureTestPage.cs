/*
 * Builds the pressure test page form. Its fields hold the chart series, the recorded pressure and
 * temperature points, the test-window and log markers, the recording state flags and the helper
 * dialogs, and the constructor wires them together. The constructor first lays out the designer
 * controls, then loads the saved alarm settings and binds the unit pickers, and only then creates
 * the gauge finder, graph panel, report options and zoom dialogs. When launched with one
 * command-line argument, it loads a file whose name contains ".arc" and closes the page. Otherwise
 * it starts a 300 ms timer that drives updateDisplay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO.Ports;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;
using System.Threading;
using System.Drawing.Printing;
using task = System.Threading.Tasks.Task;
using Microsoft.Reporting.WinForms;
using Hydro_Test_Software;
using System.Runtime.InteropServices;
using System.Management;
using Control.Draggable;
using System.Runtime.ConstrainedExecution;
using Data_Management_Software;

namespace Hydro_Test_Software
{
    public partial class PressureTestPage : Form
    {
        /// <summary>
        /// Static, so it is shared by every instance of the page; the constructor resets it to zero
        /// each time a page is built.
        /// </summary>
        public static int colorIndex;
        public WelberenGaugeFinderClass WelberenGaugeFinderObject;
        public PressureTestGraphPanel pressureTestGraphPanel;

        public bool fileMayHaveChanged = false;

        public SetJobInfoForm jobInfoFormObject;
        private PreviewNotesForm notesPreviewFormObject;
        public testReportDataSet testReportDataSetObject;
        public AddAttachmentForm AddAppendixObject = null;
        public SetReportOptionsForm reportOptionsFormObject = null;
        public setPressureZoomForm setPressureZoomFormObject;
        public SetTemperatureZoomForm setTemperatureZoomFormObject;
        public SetTestWindowTimesForm setZoomWindowTimesFormObject;
        public SignatureForm SignatureFormObject;

        public int yLocationOfNextGaugeStatusPanel = 0;

        /// <summary>
        /// Starts as a default object, but the constructor replaces it with the settings returned
        /// by the static deserializer.
        /// </summary>
        public AlarmSettingsClass AlarmSettingsObject = new AlarmSettingsClass();
        public SetGraphOptionsForm graphOptionsFormObject = new SetGraphOptionsForm();

        public System.Windows.Forms.DataVisualization.Charting.ImageAnnotation signatureAnnotation;
        public DataPoint startOfTestPoint = null;
        public DataPoint endOfTestPoint = null;

        public List<System.Windows.Forms.DataVisualization.Charting.DataPoint> listOfAllPressureValues = new List<System.Windows.Forms.DataVisualization.Charting.DataPoint>();
        public List<System.Windows.Forms.DataVisualization.Charting.DataPoint> listOfAllTemperatureValues = new List<System.Windows.Forms.DataVisualization.Charting.DataPoint>();

        public DateTime StartOfLogTimeStamp;
        public DateTime EndOfLogDateTimeStamp;


        private Series pressureSeriesInTestWindow;
        public Series primaryPressureSeries;

        /// <summary>
        /// Defaults to false, but the constructor sets it to true before any archive file is opened
        /// from the command line.
        /// </summary>
        public Boolean liveNotAnArchive = false;
        private System.Diagnostics.Stopwatch logDurationStopWatch = new System.Diagnostics.Stopwatch();

        public string finalpressureunitstring = "PSI";
        public int ResolutionInChosenUnit = 2;

        public int ReportingIntervalTimeValue = 15;

        int graphPageNumber;

        private SetReportIntervalForm SetIntervalFormObject;


        public VerticalLineAnnotationWithLabel StartTestLine = new VerticalLineAnnotationWithLabel();
        public VerticalLineAnnotationWithLabel EndTestLine = new VerticalLineAnnotationWithLabel();

        public List<WelberenGaugeClass> WelberenGaugeList = new List<WelberenGaugeClass>();
 
        private AreYouSureYouWantToStopRecordingForm AreYouSureYouWantToStopRecordingDialog;

        /// <summary>
        /// A WinForms timer, so its Tick handler runs on the UI thread and can update controls
        /// directly; it is enabled only when no file argument was given.
        /// </summary>
        private System.Windows.Forms.Timer DisplayUpdateTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Recording state starts as waiting to record, not recording and not done.
        /// </summary>
        public Boolean weAreRecording = false;
        private Boolean weAreWaitingToStartRecording = true;
        private Boolean weAreDoneRecording = false;


        public Guid myGuid = System.Guid.Empty;
        /// <summary>
        /// Base names for the temporary PDF parts of the report: graph, cover sheet, data, notes
        /// and sign-off.
        /// </summary>
        public string graphTempPDF = "GraphTempFile";
        public string coverSheetTempPDF = "CoverSheetTempFile";
        public string dataTempPDF = "DataTempFile";
        public String notesTempPDF = "NotesTempFile";
        public String signOffTempPDF = "SignOffTempFile";

        public Boolean pressureIsZoomed = false;
        public Boolean temperatureIsZoomed = false;
        public Boolean timeIsZoomed = false;

        private Boolean toggle = false;

        public Boolean excludeDataOutSideOfTestWindow = false;

        public Boolean useIncreasedSampleRateForFirstHour = false;
        public int firstHourSampleRate = 15;
       

        System.Media.SoundPlayer player = new System.Media.SoundPlayer();

        DataPoint startOfLogPoint = new System.Windows.Forms.DataVisualization.Charting.DataPoint();
        DataPoint endOfLogPoint = new System.Windows.Forms.DataVisualization.Charting.DataPoint();

        Data_Management_Software.AlarmsForm alarmsForm = null;

        private SetTestWindowTimesForm setTestWindowTimesFormObject = null;

        private System.Windows.Forms.Button recordButton;
        /// <summary>
        /// Static like colorIndex and also reset to zero by the constructor, so a new page drops
        /// the count left by an earlier one.
        /// </summary>
        public static int numberOfVariablesToRecord = 0;
        public System.Windows.Forms.MenuStrip menuStrip1;
        public System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem customerInfoToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem testWindowToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem setToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem showTestWindowToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem alarmsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem setAlarmsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem showAlarmsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem viewDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewPointsDataToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem notesUnitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addANoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewNotesPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem returnHiddenNotesToGraphToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem appendixToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addFileToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem graphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sizeOptionsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem reportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        public System.Windows.Forms.Panel minMaxPanel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label minMaxLabel;
        public System.Windows.Forms.Label maxTestPressureLabel;
        public System.Windows.Forms.Label minTestPressureLabel;
        public System.Windows.Forms.Panel alarmsPanel;
        private System.Windows.Forms.Label alarmSettingsLabel;
        public System.Windows.Forms.Label highAlarmLabel;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel18;
        public System.Windows.Forms.Label lowAlarmLabel;
        private System.Windows.Forms.Panel logPanel;
        private System.Windows.Forms.Label logInformationPanel;
        public System.Windows.Forms.Label startOfLogLabel;
        public System.Windows.Forms.Label recordingIntevalAndEndOfLogLabel;
        public System.Windows.Forms.Label totalElapsedTimeLabel;
        public System.Windows.Forms.Panel testWindowPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label startTimeOfTestLabel;
        public System.Windows.Forms.Label endTimeOfTestLabel;
        public System.Windows.Forms.Label testElapsedTimeLabel;
        private System.Windows.Forms.Label liveReadingsLabel;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.Panel devicePanel;
        public System.Windows.Forms.Panel notRecordingPanel;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox temperatureUnitsComboBox;
        public System.Windows.Forms.ComboBox pressureUnitsComboBox;
        public System.Windows.Forms.Panel noDevicesConnectedPanel;
   
        private System.Windows.Forms.ToolStripMenuItem setReportingIntervalToolStripMenuItem;
        public System.Windows.Forms.Label dateOfTestLabel;
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer2;
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.Label unitsLabel;
        private System.Windows.Forms.Label RecordingTriggerLabel;
        public System.Windows.Forms.DateTimePicker startDateTimePicker;
        private System.Windows.Forms.CheckBox armedCheckBox;
        public System.Windows.Forms.Panel recordingControlPanel;
        private System.Windows.Forms.ToolStripMenuItem importDataFiledatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadDataFromDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem;
        public System.Windows.Forms.Label generalStatusLabel;
        public System.Windows.Forms.Panel generalStatusPanel;
        private System.Windows.Forms.Button startNowButton;
        private System.Windows.Forms.Button newTestButton;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem versionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem temperatureZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomTimeMenuItem;
        public System.Windows.Forms.ToolStripMenuItem showPointsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showPintdToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;


        public PressureTestPage()
        {
            // Must run first, because every later step reads or sets designer-created controls
            // such as the date picker and the unit combo boxes.
            InitializeComponent();


            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            // Appends the current culture's short time pattern to whatever custom format the
            // designer set, so the picker also shows the time; under en-US this adds "h:mm tt".
            this.startDateTimePicker.CustomFormat += ci.DateTimeFormat.ShortTimePattern;
            
            AlarmSettingsObject = AlarmSettingsClass.DeSerializeAlarmSettingsObject();

            loadVersionText();

            // Both statics are shared across pages, so they are reset here for the new page.
            colorIndex = 0;
            numberOfVariablesToRecord = 0;
            liveNotAnArchive = true;


            // A BindingSource over the dictionary lists its key/value pairs; the combo shows each
            // Value and reports the Key as its SelectedValue. The dictionary must hold at least
            // one entry, or selecting index 0 below throws ArgumentOutOfRangeException.
            pressureUnitsComboBox.DataSource = new BindingSource(Serial_Port_Example.DataLoggingHomePage.PressureIndexToStringDictionary, null);
            pressureUnitsComboBox.DisplayMember = "Value";
            pressureUnitsComboBox.ValueMember = "Key";
            // DropDownList stops the user from typing a unit that is not in the dictionary.
            this.pressureUnitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            pressureUnitsComboBox.SelectedIndex = 0;
            // The temperature combo is not bound, so its first designer item is selected; the
            // pressure combo is then set to its first item a second time.
            temperatureUnitsComboBox.SelectedItem = temperatureUnitsComboBox.Items[0];
            this.pressureUnitsComboBox.SelectedItem = this.pressureUnitsComboBox.Items[0];

            // These helpers are built after the unit combos and alarm settings are ready, and each
            // receives this page; the test window times form is the only one here created without
            // it.
            WelberenGaugeFinderObject = new WelberenGaugeFinderClass(this);
            this.reportOptionsFormObject = new SetReportOptionsForm(this);
            this.pressureTestGraphPanel = new PressureTestGraphPanel(this);
            this.setPressureZoomFormObject = new setPressureZoomForm(this);
            this.setTemperatureZoomFormObject = new SetTemperatureZoomForm(this);
            this.setZoomWindowTimesFormObject = new SetTestWindowTimesForm();

            // The first element is the program path, so a count of 2 means exactly one argument,
            // which is taken as a file to open.
            string[] args = Environment.GetCommandLineArgs();

            if (args.Count() == 2)
            {
                // The page is hidden because on this path it only loads the file and then closes.
                this.Hide();
                
                try
                {
                    string fName = args[1];
                    // The working directory shared through the home page is set to the file's
                    // folder before loading; for example, D:\Logs\run.arc gives D:\Logs.
                    Serial_Port_Example.DataLoggingHomePage.workingDirectory = Path.GetDirectoryName(fName);

                    // Contains is a substring test, so any name holding ".arc" anywhere passes;
                    // other files are not loaded, and the page still closes.
                    if (fName.Contains(".arc"))
                    {
                        // After the archive loads, the import, save, upload and export menu items
                        // are enabled.
                        RetrieveArchiveFile(fName);
                        importDataFiledatToolStripMenuItem.Enabled = true;
                        saveToolStripMenuItem1.Enabled = true;
                        uploadDataFromDeviceToolStripMenuItem.Enabled = true;
                        exportToolStripMenuItem1.Enabled = true;
                    }
                }
                catch
                {

                }

                // Any exception from the path handling or the archive load is swallowed by the
                // empty catch, so this path always reaches Close.
                this.Close();

            }
            else
            {
                // Without a file argument the page stays open as a live display, and updateDisplay
                // runs every 300 ms once the timer is enabled.
                DisplayUpdateTimer.Tick += updateDisplay;
                DisplayUpdateTimer.Interval = 300;
                DisplayUpdateTimer.Enabled = true;
            }

            // Processes pending window messages before the constructor returns.
            Application.DoEvents();
        }  
   }
}
