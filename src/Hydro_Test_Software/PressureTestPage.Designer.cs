namespace Hydro_Test_Software
{
    partial class PressureTestPage
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.importDataFiledatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadDataFromDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customerInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTestWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAlarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAlarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewPointsDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setReportingIntervalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.temperatureZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomTimeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showPintdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notesUnitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addANoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewNotesPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.returnHiddenNotesToGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appendixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveReadingsLabel = new System.Windows.Forms.Label();
            this.devicePanel = new System.Windows.Forms.Panel();
            this.noDevicesConnectedPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.unitsLabel = new System.Windows.Forms.Label();
            this.pressureUnitsComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.temperatureUnitsComboBox = new System.Windows.Forms.ComboBox();
            this.recordingControlPanel = new System.Windows.Forms.Panel();
            this.RecordingTriggerLabel = new System.Windows.Forms.Label();
            this.startDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.armedCheckBox = new System.Windows.Forms.CheckBox();
            this.startNowButton = new System.Windows.Forms.Button();
            this.recordButton = new System.Windows.Forms.Button();
            this.newTestButton = new System.Windows.Forms.Button();
            this.notRecordingPanel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.generalStatusPanel = new System.Windows.Forms.Panel();
            this.generalStatusLabel = new System.Windows.Forms.Label();
            this.logPanel = new System.Windows.Forms.Panel();
            this.logInformationPanel = new System.Windows.Forms.Label();
            this.dateOfTestLabel = new System.Windows.Forms.Label();
            this.startOfLogLabel = new System.Windows.Forms.Label();
            this.recordingIntevalAndEndOfLogLabel = new System.Windows.Forms.Label();
            this.totalElapsedTimeLabel = new System.Windows.Forms.Label();
            this.testWindowPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.startTimeOfTestLabel = new System.Windows.Forms.Label();
            this.endTimeOfTestLabel = new System.Windows.Forms.Label();
            this.testElapsedTimeLabel = new System.Windows.Forms.Label();
            this.minMaxPanel = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.panel18 = new System.Windows.Forms.Panel();
            this.minMaxLabel = new System.Windows.Forms.Label();
            this.maxTestPressureLabel = new System.Windows.Forms.Label();
            this.minTestPressureLabel = new System.Windows.Forms.Label();
            this.alarmsPanel = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.panel20 = new System.Windows.Forms.Panel();
            this.panel21 = new System.Windows.Forms.Panel();
            this.panel22 = new System.Windows.Forms.Panel();
            this.alarmSettingsLabel = new System.Windows.Forms.Label();
            this.highAlarmLabel = new System.Windows.Forms.Label();
            this.lowAlarmLabel = new System.Windows.Forms.Label();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.reportViewer2 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.menuStrip1.SuspendLayout();
            this.devicePanel.SuspendLayout();
            this.noDevicesConnectedPanel.SuspendLayout();
            this.recordingControlPanel.SuspendLayout();
            this.notRecordingPanel.SuspendLayout();
            this.generalStatusPanel.SuspendLayout();
            this.logPanel.SuspendLayout();
            this.testWindowPanel.SuspendLayout();
            this.minMaxPanel.SuspendLayout();
            this.alarmsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.customerInfoToolStripMenuItem,
            this.testWindowToolStripMenuItem,
            this.alarmsToolStripMenuItem,
            this.viewDataToolStripMenuItem,
            this.notesUnitsToolStripMenuItem,
            this.appendixToolStripMenuItem,
            this.graphToolStripMenuItem,
            this.reportToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1250, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem1,
            this.exportToolStripMenuItem1,
            this.importDataFiledatToolStripMenuItem,
            this.uploadDataFromDeviceToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem1
            // 
            this.saveToolStripMenuItem1.Enabled = false;
            this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            this.saveToolStripMenuItem1.Size = new System.Drawing.Size(210, 22);
            this.saveToolStripMenuItem1.Text = "Save";
            this.saveToolStripMenuItem1.Click += new System.EventHandler(this.saveToolStripMenuItem1_Click);
            // 
            // exportToolStripMenuItem1
            // 
            this.exportToolStripMenuItem1.Enabled = false;
            this.exportToolStripMenuItem1.Name = "exportToolStripMenuItem1";
            this.exportToolStripMenuItem1.Size = new System.Drawing.Size(210, 22);
            this.exportToolStripMenuItem1.Text = "Export";
            this.exportToolStripMenuItem1.Click += new System.EventHandler(this.exportToolStripMenuItem1_Click);
            // 
            // importDataFiledatToolStripMenuItem
            // 
            this.importDataFiledatToolStripMenuItem.Enabled = false;
            this.importDataFiledatToolStripMenuItem.Name = "importDataFiledatToolStripMenuItem";
            this.importDataFiledatToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.importDataFiledatToolStripMenuItem.Text = "Import Data File (.dat)";
            this.importDataFiledatToolStripMenuItem.Click += new System.EventHandler(this.importDataFiledatToolStripMenuItem_Click);
            // 
            // uploadDataFromDeviceToolStripMenuItem
            // 
            this.uploadDataFromDeviceToolStripMenuItem.Enabled = false;
            this.uploadDataFromDeviceToolStripMenuItem.Name = "uploadDataFromDeviceToolStripMenuItem";
            this.uploadDataFromDeviceToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.uploadDataFromDeviceToolStripMenuItem.Text = "Upload Data From Device";
            this.uploadDataFromDeviceToolStripMenuItem.Click += new System.EventHandler(this.uploadDataFromDeviceToolStripMenuItem_Click);
            // 
            // customerInfoToolStripMenuItem
            // 
            this.customerInfoToolStripMenuItem.Name = "customerInfoToolStripMenuItem";
            this.customerInfoToolStripMenuItem.Size = new System.Drawing.Size(95, 20);
            this.customerInfoToolStripMenuItem.Text = "Customer Info";
            this.customerInfoToolStripMenuItem.Click += new System.EventHandler(this.customerInfoToolStripMenuItem_Click);
            // 
            // testWindowToolStripMenuItem
            // 
            this.testWindowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setToolStripMenuItem,
            this.showTestWindowToolStripMenuItem});
            this.testWindowToolStripMenuItem.Enabled = false;
            this.testWindowToolStripMenuItem.Name = "testWindowToolStripMenuItem";
            this.testWindowToolStripMenuItem.Size = new System.Drawing.Size(88, 20);
            this.testWindowToolStripMenuItem.Text = "Test Window";
            // 
            // setToolStripMenuItem
            // 
            this.setToolStripMenuItem.Name = "setToolStripMenuItem";
            this.setToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.setToolStripMenuItem.Text = "Set";
            this.setToolStripMenuItem.Click += new System.EventHandler(this.setToolStripMenuItem_Click);
            // 
            // showTestWindowToolStripMenuItem
            // 
            this.showTestWindowToolStripMenuItem.Name = "showTestWindowToolStripMenuItem";
            this.showTestWindowToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.showTestWindowToolStripMenuItem.Text = "Show";
            this.showTestWindowToolStripMenuItem.Click += new System.EventHandler(this.showTestWindowToolStripMenuItem_Click);
            // 
            // alarmsToolStripMenuItem
            // 
            this.alarmsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setAlarmsToolStripMenuItem,
            this.showAlarmsToolStripMenuItem});
            this.alarmsToolStripMenuItem.Name = "alarmsToolStripMenuItem";
            this.alarmsToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.alarmsToolStripMenuItem.Text = "Alarms";
            // 
            // setAlarmsToolStripMenuItem
            // 
            this.setAlarmsToolStripMenuItem.Name = "setAlarmsToolStripMenuItem";
            this.setAlarmsToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.setAlarmsToolStripMenuItem.Text = "Set";
            this.setAlarmsToolStripMenuItem.Click += new System.EventHandler(this.setAlarmsToolStripMenuItem_Click);
            // 
            // showAlarmsToolStripMenuItem
            // 
            this.showAlarmsToolStripMenuItem.Name = "showAlarmsToolStripMenuItem";
            this.showAlarmsToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.showAlarmsToolStripMenuItem.Text = "Show";
            this.showAlarmsToolStripMenuItem.Visible = false;
            this.showAlarmsToolStripMenuItem.Click += new System.EventHandler(this.showAlarmsToolStripMenuItem_Click);
            // 
            // viewDataToolStripMenuItem
            // 
            this.viewDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previewPointsDataToolStripMenuItem,
            this.setReportingIntervalToolStripMenuItem,
            this.zoomToolStripMenuItem,
            this.temperatureZoomToolStripMenuItem,
            this.zoomTimeMenuItem,
            this.showPointsToolStripMenuItem,
            this.showPintdToolStripMenuItem});
            this.viewDataToolStripMenuItem.Name = "viewDataToolStripMenuItem";
            this.viewDataToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.viewDataToolStripMenuItem.Text = "View Data";
            // 
            // previewPointsDataToolStripMenuItem
            // 
            this.previewPointsDataToolStripMenuItem.Enabled = false;
            this.previewPointsDataToolStripMenuItem.Name = "previewPointsDataToolStripMenuItem";
            this.previewPointsDataToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.previewPointsDataToolStripMenuItem.Text = "Preview Points Data";
            this.previewPointsDataToolStripMenuItem.Click += new System.EventHandler(this.previewPointsDataToolStripMenuItem_Click);
            // 
            // setReportingIntervalToolStripMenuItem
            // 
            this.setReportingIntervalToolStripMenuItem.Enabled = false;
            this.setReportingIntervalToolStripMenuItem.Name = "setReportingIntervalToolStripMenuItem";
            this.setReportingIntervalToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.setReportingIntervalToolStripMenuItem.Text = "Set Reporting Interval";
            this.setReportingIntervalToolStripMenuItem.Click += new System.EventHandler(this.setReportingIntervalToolStripMenuItem_Click);
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            this.zoomToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.zoomToolStripMenuItem.Text = "Zoom Pressure";
            this.zoomToolStripMenuItem.Click += new System.EventHandler(this.zoomToolStripMenuItem_Click);
            // 
            // temperatureZoomToolStripMenuItem
            // 
            this.temperatureZoomToolStripMenuItem.Enabled = false;
            this.temperatureZoomToolStripMenuItem.Name = "temperatureZoomToolStripMenuItem";
            this.temperatureZoomToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.temperatureZoomToolStripMenuItem.Text = "Zoom Temperature";
            this.temperatureZoomToolStripMenuItem.Click += new System.EventHandler(this.temperatureZoomToolStripMenuItem_Click);
            // 
            // zoomTimeMenuItem
            // 
            this.zoomTimeMenuItem.Enabled = false;
            this.zoomTimeMenuItem.Name = "zoomTimeMenuItem";
            this.zoomTimeMenuItem.Size = new System.Drawing.Size(194, 22);
            this.zoomTimeMenuItem.Text = "Zoom Time";
            this.zoomTimeMenuItem.Click += new System.EventHandler(this.zoomTimeMenuItem_Click);
            // 
            // showPointsToolStripMenuItem
            // 
            this.showPointsToolStripMenuItem.Name = "showPointsToolStripMenuItem";
            this.showPointsToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.showPointsToolStripMenuItem.Text = "Show Points";
            this.showPointsToolStripMenuItem.Click += new System.EventHandler(this.showPointsToolStripMenuItem_Click);
            // 
            // showPintdToolStripMenuItem
            // 
            this.showPintdToolStripMenuItem.Name = "showPintdToolStripMenuItem";
            this.showPintdToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.showPintdToolStripMenuItem.Text = "Show Points";
            this.showPintdToolStripMenuItem.Visible = false;
            this.showPintdToolStripMenuItem.Click += new System.EventHandler(this.showPintdToolStripMenuItem_Click);
            // 
            // notesUnitsToolStripMenuItem
            // 
            this.notesUnitsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addANoteToolStripMenuItem,
            this.previewNotesPageToolStripMenuItem,
            this.returnHiddenNotesToGraphToolStripMenuItem});
            this.notesUnitsToolStripMenuItem.Enabled = false;
            this.notesUnitsToolStripMenuItem.Name = "notesUnitsToolStripMenuItem";
            this.notesUnitsToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.notesUnitsToolStripMenuItem.Text = "Notes";
            // 
            // addANoteToolStripMenuItem
            // 
            this.addANoteToolStripMenuItem.Name = "addANoteToolStripMenuItem";
            this.addANoteToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.addANoteToolStripMenuItem.Text = "Add A Note";
            this.addANoteToolStripMenuItem.Click += new System.EventHandler(this.addANoteToolStripMenuItem_Click);
            // 
            // previewNotesPageToolStripMenuItem
            // 
            this.previewNotesPageToolStripMenuItem.Name = "previewNotesPageToolStripMenuItem";
            this.previewNotesPageToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.previewNotesPageToolStripMenuItem.Text = "Preview Notes Page";
            this.previewNotesPageToolStripMenuItem.Click += new System.EventHandler(this.previewNotesPageToolStripMenuItem_Click);
            // 
            // returnHiddenNotesToGraphToolStripMenuItem
            // 
            this.returnHiddenNotesToGraphToolStripMenuItem.Name = "returnHiddenNotesToGraphToolStripMenuItem";
            this.returnHiddenNotesToGraphToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.returnHiddenNotesToGraphToolStripMenuItem.Text = "Return Hidden Notes To Graph";
            this.returnHiddenNotesToGraphToolStripMenuItem.Click += new System.EventHandler(this.returnHiddenNotesToGraphToolStripMenuItem_Click);
            // 
            // appendixToolStripMenuItem
            // 
            this.appendixToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFileToolStripMenuItem});
            this.appendixToolStripMenuItem.Enabled = false;
            this.appendixToolStripMenuItem.Name = "appendixToolStripMenuItem";
            this.appendixToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.appendixToolStripMenuItem.Text = "Appendix";
            // 
            // addFileToolStripMenuItem
            // 
            this.addFileToolStripMenuItem.Name = "addFileToolStripMenuItem";
            this.addFileToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.addFileToolStripMenuItem.Text = "Add File";
            this.addFileToolStripMenuItem.Click += new System.EventHandler(this.addFileToolStripMenuItem_Click);
            // 
            // graphToolStripMenuItem
            // 
            this.graphToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem,
            this.sizeOptionsToolStripMenuItem,
            this.signGraphToolStripMenuItem});
            this.graphToolStripMenuItem.Name = "graphToolStripMenuItem";
            this.graphToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.graphToolStripMenuItem.Text = "Graph";
            this.graphToolStripMenuItem.Click += new System.EventHandler(this.graphToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Enabled = false;
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // sizeOptionsToolStripMenuItem
            // 
            this.sizeOptionsToolStripMenuItem.Enabled = false;
            this.sizeOptionsToolStripMenuItem.Name = "sizeOptionsToolStripMenuItem";
            this.sizeOptionsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.sizeOptionsToolStripMenuItem.Text = "Size Options";
            this.sizeOptionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem1_Click);
            // 
            // signGraphToolStripMenuItem
            // 
            this.signGraphToolStripMenuItem.Enabled = false;
            this.signGraphToolStripMenuItem.Name = "signGraphToolStripMenuItem";
            this.signGraphToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.signGraphToolStripMenuItem.Text = "Sign Graph";
            this.signGraphToolStripMenuItem.Click += new System.EventHandler(this.signGraphToolStripMenuItem_Click);
            // 
            // reportToolStripMenuItem
            // 
            this.reportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previewReportToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.reportToolStripMenuItem.Enabled = false;
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            this.reportToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.reportToolStripMenuItem.Text = "Report";
            // 
            // previewReportToolStripMenuItem
            // 
            this.previewReportToolStripMenuItem.Name = "previewReportToolStripMenuItem";
            this.previewReportToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.previewReportToolStripMenuItem.Text = "Preview Report";
            this.previewReportToolStripMenuItem.Click += new System.EventHandler(this.previewReportToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.versionToolStripMenuItem});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // versionToolStripMenuItem
            // 
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            this.versionToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.versionToolStripMenuItem.Text = "Version";
            // 
            // liveReadingsLabel
            // 
            this.liveReadingsLabel.AutoSize = true;
            this.liveReadingsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.liveReadingsLabel.Location = new System.Drawing.Point(3, 28);
            this.liveReadingsLabel.Name = "liveReadingsLabel";
            this.liveReadingsLabel.Size = new System.Drawing.Size(103, 16);
            this.liveReadingsLabel.TabIndex = 1;
            this.liveReadingsLabel.Text = "Live Readings";
            // 
            // devicePanel
            // 
            this.devicePanel.AutoScroll = true;
            this.devicePanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.devicePanel.Controls.Add(this.noDevicesConnectedPanel);
            this.devicePanel.Location = new System.Drawing.Point(3, 47);
            this.devicePanel.Name = "devicePanel";
            this.devicePanel.Size = new System.Drawing.Size(190, 418);
            this.devicePanel.TabIndex = 2;
            // 
            // noDevicesConnectedPanel
            // 
            this.noDevicesConnectedPanel.Controls.Add(this.label2);
            this.noDevicesConnectedPanel.Location = new System.Drawing.Point(0, 0);
            this.noDevicesConnectedPanel.Name = "noDevicesConnectedPanel";
            this.noDevicesConnectedPanel.Size = new System.Drawing.Size(186, 50);
            this.noDevicesConnectedPanel.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(186, 50);
            this.label2.TabIndex = 0;
            this.label2.Text = "No Devices Connected";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // unitsLabel
            // 
            this.unitsLabel.AutoSize = true;
            this.unitsLabel.Location = new System.Drawing.Point(3, 474);
            this.unitsLabel.Name = "unitsLabel";
            this.unitsLabel.Size = new System.Drawing.Size(48, 13);
            this.unitsLabel.TabIndex = 3;
            this.unitsLabel.Text = "Pressure";
            // 
            // pressureUnitsComboBox
            // 
            this.pressureUnitsComboBox.FormattingEnabled = true;
            this.pressureUnitsComboBox.Location = new System.Drawing.Point(103, 471);
            this.pressureUnitsComboBox.Name = "pressureUnitsComboBox";
            this.pressureUnitsComboBox.Size = new System.Drawing.Size(90, 21);
            this.pressureUnitsComboBox.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 501);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Temperature";
            // 
            // temperatureUnitsComboBox
            // 
            this.temperatureUnitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.temperatureUnitsComboBox.FormattingEnabled = true;
            this.temperatureUnitsComboBox.Items.AddRange(new object[] {
            "°F",
            "°C"});
            this.temperatureUnitsComboBox.Location = new System.Drawing.Point(103, 498);
            this.temperatureUnitsComboBox.Name = "temperatureUnitsComboBox";
            this.temperatureUnitsComboBox.Size = new System.Drawing.Size(90, 21);
            this.temperatureUnitsComboBox.TabIndex = 6;
            // 
            // recordingControlPanel
            // 
            this.recordingControlPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.recordingControlPanel.Controls.Add(this.RecordingTriggerLabel);
            this.recordingControlPanel.Controls.Add(this.startDateTimePicker);
            this.recordingControlPanel.Controls.Add(this.armedCheckBox);
            this.recordingControlPanel.Controls.Add(this.startNowButton);
            this.recordingControlPanel.Controls.Add(this.recordButton);
            this.recordingControlPanel.Controls.Add(this.newTestButton);
            this.recordingControlPanel.Location = new System.Drawing.Point(3, 527);
            this.recordingControlPanel.Name = "recordingControlPanel";
            this.recordingControlPanel.Size = new System.Drawing.Size(190, 168);
            this.recordingControlPanel.TabIndex = 7;
            // 
            // RecordingTriggerLabel
            // 
            this.RecordingTriggerLabel.AutoSize = true;
            this.RecordingTriggerLabel.Location = new System.Drawing.Point(4, 4);
            this.RecordingTriggerLabel.Name = "RecordingTriggerLabel";
            this.RecordingTriggerLabel.Size = new System.Drawing.Size(101, 13);
            this.RecordingTriggerLabel.TabIndex = 0;
            this.RecordingTriggerLabel.Text = "Start Recording At:";
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.CustomFormat = "dd MMM yyyy  ";
            this.startDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startDateTimePicker.Location = new System.Drawing.Point(4, 21);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.Size = new System.Drawing.Size(180, 20);
            this.startDateTimePicker.TabIndex = 1;
            // 
            // armedCheckBox
            // 
            this.armedCheckBox.AutoSize = true;
            this.armedCheckBox.Location = new System.Drawing.Point(6, 50);
            this.armedCheckBox.Name = "armedCheckBox";
            this.armedCheckBox.Size = new System.Drawing.Size(56, 17);
            this.armedCheckBox.TabIndex = 2;
            this.armedCheckBox.Text = "Armed";
            this.armedCheckBox.UseVisualStyleBackColor = true;
            this.armedCheckBox.CheckedChanged += new System.EventHandler(this.armedCheckBox_CheckedChanged);
            // 
            // startNowButton
            // 
            this.startNowButton.Location = new System.Drawing.Point(94, 46);
            this.startNowButton.Name = "startNowButton";
            this.startNowButton.Size = new System.Drawing.Size(90, 23);
            this.startNowButton.TabIndex = 3;
            this.startNowButton.Text = "Start Now";
            this.startNowButton.UseVisualStyleBackColor = true;
            this.startNowButton.Click += new System.EventHandler(this.startNowButton_Click);
            // 
            // recordButton
            // 
            this.recordButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.recordButton.Location = new System.Drawing.Point(4, 78);
            this.recordButton.Name = "recordButton";
            this.recordButton.Size = new System.Drawing.Size(180, 40);
            this.recordButton.TabIndex = 4;
            this.recordButton.Text = "Start Recording";
            this.recordButton.UseVisualStyleBackColor = true;
            this.recordButton.Visible = false;
            this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
            // 
            // newTestButton
            // 
            this.newTestButton.Location = new System.Drawing.Point(4, 126);
            this.newTestButton.Name = "newTestButton";
            this.newTestButton.Size = new System.Drawing.Size(180, 30);
            this.newTestButton.TabIndex = 5;
            this.newTestButton.Text = "New Test";
            this.newTestButton.UseVisualStyleBackColor = true;
            this.newTestButton.Visible = false;
            this.newTestButton.Click += new System.EventHandler(this.newTestButton_Click);
            // 
            // notRecordingPanel
            // 
            this.notRecordingPanel.BackColor = System.Drawing.Color.White;
            this.notRecordingPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.notRecordingPanel.Controls.Add(this.label4);
            this.notRecordingPanel.Controls.Add(this.label5);
            this.notRecordingPanel.Location = new System.Drawing.Point(197, 27);
            this.notRecordingPanel.Name = "notRecordingPanel";
            this.notRecordingPanel.Size = new System.Drawing.Size(1042, 538);
            this.notRecordingPanel.TabIndex = 8;
            this.notRecordingPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.notRecordingPanel_Paint);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Gray;
            this.label4.Location = new System.Drawing.Point(0, 200);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(1040, 40);
            this.label4.TabIndex = 0;
            this.label4.Text = "Not Recording";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(0, 245);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(1040, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "Set the start time and check Armed, or press Start Now, to begin recording.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // generalStatusPanel
            // 
            this.generalStatusPanel.BackColor = System.Drawing.SystemColors.Info;
            this.generalStatusPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.generalStatusPanel.Controls.Add(this.generalStatusLabel);
            this.generalStatusPanel.Location = new System.Drawing.Point(518, 266);
            this.generalStatusPanel.Name = "generalStatusPanel";
            this.generalStatusPanel.Size = new System.Drawing.Size(400, 60);
            this.generalStatusPanel.TabIndex = 9;
            this.generalStatusPanel.Visible = false;
            // 
            // generalStatusLabel
            // 
            this.generalStatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.generalStatusLabel.Location = new System.Drawing.Point(0, 0);
            this.generalStatusLabel.Name = "generalStatusLabel";
            this.generalStatusLabel.Size = new System.Drawing.Size(398, 58);
            this.generalStatusLabel.TabIndex = 0;
            this.generalStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // logPanel
            // 
            this.logPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.logPanel.Controls.Add(this.logInformationPanel);
            this.logPanel.Controls.Add(this.dateOfTestLabel);
            this.logPanel.Controls.Add(this.startOfLogLabel);
            this.logPanel.Controls.Add(this.recordingIntevalAndEndOfLogLabel);
            this.logPanel.Controls.Add(this.totalElapsedTimeLabel);
            this.logPanel.Location = new System.Drawing.Point(197, 570);
            this.logPanel.Name = "logPanel";
            this.logPanel.Size = new System.Drawing.Size(270, 125);
            this.logPanel.TabIndex = 10;
            this.logPanel.Visible = false;
            // 
            // logInformationPanel
            // 
            this.logInformationPanel.AutoSize = true;
            this.logInformationPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logInformationPanel.Location = new System.Drawing.Point(6, 6);
            this.logInformationPanel.Name = "logInformationPanel";
            this.logInformationPanel.Size = new System.Drawing.Size(31, 16);
            this.logInformationPanel.TabIndex = 0;
            this.logInformationPanel.Text = "Log";
            // 
            // dateOfTestLabel
            // 
            this.dateOfTestLabel.AutoSize = true;
            this.dateOfTestLabel.Location = new System.Drawing.Point(6, 30);
            this.dateOfTestLabel.Name = "dateOfTestLabel";
            this.dateOfTestLabel.Size = new System.Drawing.Size(57, 13);
            this.dateOfTestLabel.TabIndex = 1;
            this.dateOfTestLabel.Text = "Test Date:";
            // 
            // startOfLogLabel
            // 
            this.startOfLogLabel.AutoSize = true;
            this.startOfLogLabel.Location = new System.Drawing.Point(6, 52);
            this.startOfLogLabel.Name = "startOfLogLabel";
            this.startOfLogLabel.Size = new System.Drawing.Size(32, 13);
            this.startOfLogLabel.TabIndex = 2;
            this.startOfLogLabel.Text = "Start:";
            this.startOfLogLabel.TextChanged += new System.EventHandler(this.startOfLogLabel_TextChanged);
            // 
            // recordingIntevalAndEndOfLogLabel
            // 
            this.recordingIntevalAndEndOfLogLabel.AutoSize = true;
            this.recordingIntevalAndEndOfLogLabel.Location = new System.Drawing.Point(6, 74);
            this.recordingIntevalAndEndOfLogLabel.Name = "recordingIntevalAndEndOfLogLabel";
            this.recordingIntevalAndEndOfLogLabel.Size = new System.Drawing.Size(29, 13);
            this.recordingIntevalAndEndOfLogLabel.TabIndex = 3;
            this.recordingIntevalAndEndOfLogLabel.Text = "End:";
            // 
            // totalElapsedTimeLabel
            // 
            this.totalElapsedTimeLabel.AutoSize = true;
            this.totalElapsedTimeLabel.Location = new System.Drawing.Point(6, 96);
            this.totalElapsedTimeLabel.Name = "totalElapsedTimeLabel";
            this.totalElapsedTimeLabel.Size = new System.Drawing.Size(101, 13);
            this.totalElapsedTimeLabel.TabIndex = 4;
            this.totalElapsedTimeLabel.Text = "Total Elapsed Time:";
            // 
            // testWindowPanel
            // 
            this.testWindowPanel.Controls.Add(this.panel2);
            this.testWindowPanel.Controls.Add(this.panel6);
            this.testWindowPanel.Controls.Add(this.panel14);
            this.testWindowPanel.Controls.Add(this.panel15);
            this.testWindowPanel.Controls.Add(this.label3);
            this.testWindowPanel.Controls.Add(this.startTimeOfTestLabel);
            this.testWindowPanel.Controls.Add(this.endTimeOfTestLabel);
            this.testWindowPanel.Controls.Add(this.testElapsedTimeLabel);
            this.testWindowPanel.Location = new System.Drawing.Point(477, 570);
            this.testWindowPanel.Name = "testWindowPanel";
            this.testWindowPanel.Size = new System.Drawing.Size(250, 125);
            this.testWindowPanel.TabIndex = 11;
            this.testWindowPanel.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gray;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(250, 2);
            this.panel2.TabIndex = 0;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Gray;
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 123);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(250, 2);
            this.panel6.TabIndex = 1;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.Gray;
            this.panel14.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel14.Location = new System.Drawing.Point(0, 2);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(2, 121);
            this.panel14.TabIndex = 2;
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.Gray;
            this.panel15.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel15.Location = new System.Drawing.Point(248, 2);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(2, 121);
            this.panel15.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Test Window";
            // 
            // startTimeOfTestLabel
            // 
            this.startTimeOfTestLabel.AutoSize = true;
            this.startTimeOfTestLabel.Location = new System.Drawing.Point(6, 30);
            this.startTimeOfTestLabel.Name = "startTimeOfTestLabel";
            this.startTimeOfTestLabel.Size = new System.Drawing.Size(32, 13);
            this.startTimeOfTestLabel.TabIndex = 5;
            this.startTimeOfTestLabel.Text = "Start:";
            // 
            // endTimeOfTestLabel
            // 
            this.endTimeOfTestLabel.AutoSize = true;
            this.endTimeOfTestLabel.Location = new System.Drawing.Point(6, 52);
            this.endTimeOfTestLabel.Name = "endTimeOfTestLabel";
            this.endTimeOfTestLabel.Size = new System.Drawing.Size(29, 13);
            this.endTimeOfTestLabel.TabIndex = 6;
            this.endTimeOfTestLabel.Text = "End:";
            // 
            // testElapsedTimeLabel
            // 
            this.testElapsedTimeLabel.AutoSize = true;
            this.testElapsedTimeLabel.Location = new System.Drawing.Point(6, 74);
            this.testElapsedTimeLabel.Name = "testElapsedTimeLabel";
            this.testElapsedTimeLabel.Size = new System.Drawing.Size(74, 13);
            this.testElapsedTimeLabel.TabIndex = 7;
            this.testElapsedTimeLabel.Text = "Elapsed Time:";
            // 
            // minMaxPanel
            // 
            this.minMaxPanel.Controls.Add(this.panel11);
            this.minMaxPanel.Controls.Add(this.panel16);
            this.minMaxPanel.Controls.Add(this.panel17);
            this.minMaxPanel.Controls.Add(this.panel18);
            this.minMaxPanel.Controls.Add(this.minMaxLabel);
            this.minMaxPanel.Controls.Add(this.maxTestPressureLabel);
            this.minMaxPanel.Controls.Add(this.minTestPressureLabel);
            this.minMaxPanel.Location = new System.Drawing.Point(737, 570);
            this.minMaxPanel.Name = "minMaxPanel";
            this.minMaxPanel.Size = new System.Drawing.Size(250, 125);
            this.minMaxPanel.TabIndex = 12;
            this.minMaxPanel.Visible = false;
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.Gray;
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(250, 2);
            this.panel11.TabIndex = 0;
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.Color.Gray;
            this.panel16.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel16.Location = new System.Drawing.Point(0, 123);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(250, 2);
            this.panel16.TabIndex = 1;
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.Gray;
            this.panel17.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel17.Location = new System.Drawing.Point(0, 2);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(2, 121);
            this.panel17.TabIndex = 2;
            // 
            // panel18
            // 
            this.panel18.BackColor = System.Drawing.Color.Gray;
            this.panel18.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel18.Location = new System.Drawing.Point(248, 2);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(2, 121);
            this.panel18.TabIndex = 3;
            // 
            // minMaxLabel
            // 
            this.minMaxLabel.AutoSize = true;
            this.minMaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minMaxLabel.Location = new System.Drawing.Point(6, 6);
            this.minMaxLabel.Name = "minMaxLabel";
            this.minMaxLabel.Size = new System.Drawing.Size(146, 16);
            this.minMaxLabel.TabIndex = 4;
            this.minMaxLabel.Text = "Min Max During Log";
            // 
            // maxTestPressureLabel
            // 
            this.maxTestPressureLabel.AutoSize = true;
            this.maxTestPressureLabel.Location = new System.Drawing.Point(6, 30);
            this.maxTestPressureLabel.Name = "maxTestPressureLabel";
            this.maxTestPressureLabel.Size = new System.Drawing.Size(54, 13);
            this.maxTestPressureLabel.TabIndex = 5;
            this.maxTestPressureLabel.Text = "Maximum:";
            // 
            // minTestPressureLabel
            // 
            this.minTestPressureLabel.AutoSize = true;
            this.minTestPressureLabel.Location = new System.Drawing.Point(6, 52);
            this.minTestPressureLabel.Name = "minTestPressureLabel";
            this.minTestPressureLabel.Size = new System.Drawing.Size(51, 13);
            this.minTestPressureLabel.TabIndex = 6;
            this.minTestPressureLabel.Text = "Minimum:";
            // 
            // alarmsPanel
            // 
            this.alarmsPanel.Controls.Add(this.panel19);
            this.alarmsPanel.Controls.Add(this.panel20);
            this.alarmsPanel.Controls.Add(this.panel21);
            this.alarmsPanel.Controls.Add(this.panel22);
            this.alarmsPanel.Controls.Add(this.alarmSettingsLabel);
            this.alarmsPanel.Controls.Add(this.highAlarmLabel);
            this.alarmsPanel.Controls.Add(this.lowAlarmLabel);
            this.alarmsPanel.Location = new System.Drawing.Point(997, 570);
            this.alarmsPanel.Name = "alarmsPanel";
            this.alarmsPanel.Size = new System.Drawing.Size(240, 125);
            this.alarmsPanel.TabIndex = 13;
            this.alarmsPanel.Visible = false;
            // 
            // panel19
            // 
            this.panel19.BackColor = System.Drawing.Color.Gray;
            this.panel19.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel19.Location = new System.Drawing.Point(0, 0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(240, 2);
            this.panel19.TabIndex = 0;
            // 
            // panel20
            // 
            this.panel20.BackColor = System.Drawing.Color.Gray;
            this.panel20.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel20.Location = new System.Drawing.Point(0, 123);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(240, 2);
            this.panel20.TabIndex = 1;
            // 
            // panel21
            // 
            this.panel21.BackColor = System.Drawing.Color.Gray;
            this.panel21.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel21.Location = new System.Drawing.Point(0, 2);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(2, 121);
            this.panel21.TabIndex = 2;
            // 
            // panel22
            // 
            this.panel22.BackColor = System.Drawing.Color.Gray;
            this.panel22.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel22.Location = new System.Drawing.Point(238, 2);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(2, 121);
            this.panel22.TabIndex = 3;
            // 
            // alarmSettingsLabel
            // 
            this.alarmSettingsLabel.AutoSize = true;
            this.alarmSettingsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alarmSettingsLabel.Location = new System.Drawing.Point(6, 6);
            this.alarmSettingsLabel.Name = "alarmSettingsLabel";
            this.alarmSettingsLabel.Size = new System.Drawing.Size(111, 16);
            this.alarmSettingsLabel.TabIndex = 4;
            this.alarmSettingsLabel.Text = "Alarm Settings";
            // 
            // highAlarmLabel
            // 
            this.highAlarmLabel.AutoSize = true;
            this.highAlarmLabel.Location = new System.Drawing.Point(6, 30);
            this.highAlarmLabel.Name = "highAlarmLabel";
            this.highAlarmLabel.Size = new System.Drawing.Size(32, 13);
            this.highAlarmLabel.TabIndex = 5;
            this.highAlarmLabel.Text = "High:";
            // 
            // lowAlarmLabel
            // 
            this.lowAlarmLabel.AutoSize = true;
            this.lowAlarmLabel.Location = new System.Drawing.Point(6, 52);
            this.lowAlarmLabel.Name = "lowAlarmLabel";
            this.lowAlarmLabel.Size = new System.Drawing.Size(30, 13);
            this.lowAlarmLabel.TabIndex = 6;
            this.lowAlarmLabel.Text = "Low:";
            // 
            // reportViewer1
            // 
            this.reportViewer1.Location = new System.Drawing.Point(1140, 600);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(96, 40);
            this.reportViewer1.TabIndex = 14;
            this.reportViewer1.Visible = false;
            // 
            // reportViewer2
            // 
            this.reportViewer2.Location = new System.Drawing.Point(1140, 645);
            this.reportViewer2.Name = "reportViewer2";
            this.reportViewer2.Size = new System.Drawing.Size(96, 40);
            this.reportViewer2.TabIndex = 15;
            this.reportViewer2.Visible = false;
            // 
            // PressureTestPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1250, 700);
            this.Controls.Add(this.generalStatusPanel);
            this.Controls.Add(this.notRecordingPanel);
            this.Controls.Add(this.reportViewer2);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.alarmsPanel);
            this.Controls.Add(this.minMaxPanel);
            this.Controls.Add(this.testWindowPanel);
            this.Controls.Add(this.logPanel);
            this.Controls.Add(this.recordingControlPanel);
            this.Controls.Add(this.temperatureUnitsComboBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pressureUnitsComboBox);
            this.Controls.Add(this.unitsLabel);
            this.Controls.Add(this.devicePanel);
            this.Controls.Add(this.liveReadingsLabel);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "PressureTestPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pressure Test";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PressureTestPage_FormClosing);
            this.Load += new System.EventHandler(this.PressureTestPage_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PressureTestPage_MouseMove);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.devicePanel.ResumeLayout(false);
            this.noDevicesConnectedPanel.ResumeLayout(false);
            this.recordingControlPanel.ResumeLayout(false);
            this.recordingControlPanel.PerformLayout();
            this.notRecordingPanel.ResumeLayout(false);
            this.generalStatusPanel.ResumeLayout(false);
            this.logPanel.ResumeLayout(false);
            this.logPanel.PerformLayout();
            this.testWindowPanel.ResumeLayout(false);
            this.testWindowPanel.PerformLayout();
            this.minMaxPanel.ResumeLayout(false);
            this.minMaxPanel.PerformLayout();
            this.alarmsPanel.ResumeLayout(false);
            this.alarmsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
