using System;
using System.IO.Ports;
using System.Management;
using System.ComponentModel;
using System.Windows.Forms;

namespace Serial_Port_Example
{
    partial class DataLoggingHomePage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataLoggingHomePage));
            this.labelDevicesAvailable = new System.Windows.Forms.Label();
            this.portComboBox = new System.Windows.Forms.ComboBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.changeDeviceButton = new System.Windows.Forms.Button();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.saveSelectedButton = new System.Windows.Forms.Button();
            this.loggingStateButton = new System.Windows.Forms.Button();
            this.saveDataToFilePanel = new System.Windows.Forms.Panel();
            this.sessionInfoPanel = new System.Windows.Forms.Panel();
            this.uploadingDataLabel = new System.Windows.Forms.Label();
            this.uploadProgressBar = new System.Windows.Forms.ProgressBar();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.deleteDeviceDataButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.loggingIntervalUnits = new System.Windows.Forms.Label();
            this.intervalTextBox = new System.Windows.Forms.TextBox();
            this.parametersPanel = new System.Windows.Forms.Panel();
            this.uploadDataButton = new System.Windows.Forms.Button();
            this.unsavedDataFilesLabel = new System.Windows.Forms.Label();
            this.deviceOptionsButton = new System.Windows.Forms.Button();
            this.makeModelSerialNumberLabel = new System.Windows.Forms.Label();
            this.saveDataToFilePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.parametersPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDevicesAvailable
            // 
            this.labelDevicesAvailable.AutoSize = true;
            this.labelDevicesAvailable.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevicesAvailable.Location = new System.Drawing.Point(1010, 157);
            this.labelDevicesAvailable.Name = "labelDevicesAvailable";
            this.labelDevicesAvailable.Size = new System.Drawing.Size(195, 29);
            this.labelDevicesAvailable.TabIndex = 0;
            this.labelDevicesAvailable.Text = "Devices Available";
            this.labelDevicesAvailable.Visible = false;
            this.labelDevicesAvailable.Click += new System.EventHandler(this.label1_Click);
            // 
            // portComboBox
            // 
            this.portComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.portComboBox.FormattingEnabled = true;
            this.portComboBox.Location = new System.Drawing.Point(967, 196);
            this.portComboBox.Name = "portComboBox";
            this.portComboBox.Size = new System.Drawing.Size(276, 28);
            this.portComboBox.TabIndex = 1;
            this.portComboBox.SelectedIndexChanged += new System.EventHandler(this.portComboBox_SelectedIndexChanged);
            // 
            // btnConnect
            // 
            this.btnConnect.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.Location = new System.Drawing.Point(967, 76);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(272, 55);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Visible = false;
            this.btnConnect.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // changeDeviceButton
            // 
            this.changeDeviceButton.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.changeDeviceButton.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.changeDeviceButton.Location = new System.Drawing.Point(965, 76);
            this.changeDeviceButton.Name = "changeDeviceButton";
            this.changeDeviceButton.Size = new System.Drawing.Size(277, 54);
            this.changeDeviceButton.TabIndex = 3;
            this.changeDeviceButton.Text = "Change Device";
            this.changeDeviceButton.UseVisualStyleBackColor = false;
            this.changeDeviceButton.Visible = false;
            this.changeDeviceButton.Click += new System.EventHandler(this.changeDeviceButton_Click);
            // 
            // saveSelectedButton
            // 
            this.saveSelectedButton.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveSelectedButton.Location = new System.Drawing.Point(41, 344);
            this.saveSelectedButton.Name = "saveSelectedButton";
            this.saveSelectedButton.Size = new System.Drawing.Size(103, 41);
            this.saveSelectedButton.TabIndex = 9;
            this.saveSelectedButton.Text = "Import";
            this.saveSelectedButton.UseVisualStyleBackColor = true;
            this.saveSelectedButton.Click += new System.EventHandler(this.saveSelectedButton_Click);
            // 
            // loggingStateButton
            // 
            this.loggingStateButton.Enabled = false;
            this.loggingStateButton.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loggingStateButton.Location = new System.Drawing.Point(195, 8);
            this.loggingStateButton.Name = "loggingStateButton";
            this.loggingStateButton.Size = new System.Drawing.Size(230, 47);
            this.loggingStateButton.TabIndex = 12;
            this.loggingStateButton.Text = "Start New Session";
            this.loggingStateButton.UseVisualStyleBackColor = true;
            this.loggingStateButton.Click += new System.EventHandler(this.loggingStateButton_Click);
            // 
            // saveDataToFilePanel
            // 
            this.saveDataToFilePanel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.saveDataToFilePanel.Controls.Add(this.sessionInfoPanel);
            this.saveDataToFilePanel.Controls.Add(this.saveSelectedButton);
            this.saveDataToFilePanel.Controls.Add(this.uploadingDataLabel);
            this.saveDataToFilePanel.Controls.Add(this.uploadProgressBar);
            this.saveDataToFilePanel.Location = new System.Drawing.Point(4, 230);
            this.saveDataToFilePanel.Name = "saveDataToFilePanel";
            this.saveDataToFilePanel.Size = new System.Drawing.Size(1256, 435);
            this.saveDataToFilePanel.TabIndex = 14;
            this.saveDataToFilePanel.TabStop = true;
            this.saveDataToFilePanel.Visible = false;
            // 
            // sessionInfoPanel
            // 
            this.sessionInfoPanel.AutoScroll = true;
            this.sessionInfoPanel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.sessionInfoPanel.Location = new System.Drawing.Point(0, 0);
            this.sessionInfoPanel.Name = "sessionInfoPanel";
            this.sessionInfoPanel.Size = new System.Drawing.Size(1256, 335);
            this.sessionInfoPanel.TabIndex = 32;
            // 
            // uploadingDataLabel
            // 
            this.uploadingDataLabel.AutoSize = true;
            this.uploadingDataLabel.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uploadingDataLabel.Location = new System.Drawing.Point(6, 375);
            this.uploadingDataLabel.Name = "uploadingDataLabel";
            this.uploadingDataLabel.Size = new System.Drawing.Size(328, 29);
            this.uploadingDataLabel.TabIndex = 16;
            this.uploadingDataLabel.Text = "Uploading Data Please Wait...";
            this.uploadingDataLabel.Visible = false;
            // 
            // uploadProgressBar
            // 
            this.uploadProgressBar.Location = new System.Drawing.Point(3, 405);
            this.uploadProgressBar.Name = "uploadProgressBar";
            this.uploadProgressBar.Size = new System.Drawing.Size(1250, 23);
            this.uploadProgressBar.TabIndex = 15;
            this.uploadProgressBar.Visible = false;
            this.uploadProgressBar.Click += new System.EventHandler(this.uploadProgressBar_Click);
            // 
            // deleteDeviceDataButton
            // 
            this.deleteDeviceDataButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(188)))), ((int)(((byte)(10)))));
            this.deleteDeviceDataButton.Enabled = false;
            this.deleteDeviceDataButton.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteDeviceDataButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.deleteDeviceDataButton.Location = new System.Drawing.Point(965, 23);
            this.deleteDeviceDataButton.Name = "deleteDeviceDataButton";
            this.deleteDeviceDataButton.Size = new System.Drawing.Size(279, 47);
            this.deleteDeviceDataButton.TabIndex = 18;
            this.deleteDeviceDataButton.Text = "Delete Device Data";
            this.deleteDeviceDataButton.UseVisualStyleBackColor = false;
            this.deleteDeviceDataButton.Click += new System.EventHandler(this.deleteDeviceDataButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(133, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 29);
            this.label1.TabIndex = 36;
            this.label1.Text = "Logging Interval";
            // 
            // trackBar1
            // 
            this.trackBar1.LargeChange = 1;
            this.trackBar1.Location = new System.Drawing.Point(16, 106);
            this.trackBar1.Maximum = 267;
            this.trackBar1.Minimum = 1;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(598, 45);
            this.trackBar1.TabIndex = 37;
            this.trackBar1.Value = 1;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // loggingIntervalUnits
            // 
            this.loggingIntervalUnits.AutoSize = true;
            this.loggingIntervalUnits.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loggingIntervalUnits.Location = new System.Drawing.Point(430, 70);
            this.loggingIntervalUnits.Name = "loggingIntervalUnits";
            this.loggingIntervalUnits.Size = new System.Drawing.Size(61, 29);
            this.loggingIntervalUnits.TabIndex = 38;
            this.loggingIntervalUnits.Text = "Secs";
            // 
            // intervalTextBox
            // 
            this.intervalTextBox.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.intervalTextBox.Location = new System.Drawing.Point(317, 67);
            this.intervalTextBox.Name = "intervalTextBox";
            this.intervalTextBox.ReadOnly = true;
            this.intervalTextBox.Size = new System.Drawing.Size(107, 36);
            this.intervalTextBox.TabIndex = 39;
            this.intervalTextBox.Text = "1";
            this.intervalTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // parametersPanel
            // 
            this.parametersPanel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.parametersPanel.Controls.Add(this.loggingStateButton);
            this.parametersPanel.Controls.Add(this.intervalTextBox);
            this.parametersPanel.Controls.Add(this.loggingIntervalUnits);
            this.parametersPanel.Controls.Add(this.trackBar1);
            this.parametersPanel.Controls.Add(this.label1);
            this.parametersPanel.Location = new System.Drawing.Point(285, 94);
            this.parametersPanel.Name = "parametersPanel";
            this.parametersPanel.Size = new System.Drawing.Size(630, 130);
            this.parametersPanel.TabIndex = 40;
            // 
            // uploadDataButton
            // 
            this.uploadDataButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(180)))), ((int)(((byte)(54)))));
            this.uploadDataButton.Enabled = false;
            this.uploadDataButton.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uploadDataButton.Location = new System.Drawing.Point(15, 23);
            this.uploadDataButton.Name = "uploadDataButton";
            this.uploadDataButton.Size = new System.Drawing.Size(221, 45);
            this.uploadDataButton.TabIndex = 6;
            this.uploadDataButton.Text = "Upload Data";
            this.uploadDataButton.UseVisualStyleBackColor = false;
            this.uploadDataButton.Click += new System.EventHandler(this.uploadButton_Click);
            // 
            // unsavedDataFilesLabel
            // 
            this.unsavedDataFilesLabel.AutoSize = true;
            this.unsavedDataFilesLabel.Font = new System.Drawing.Font("Tahoma", 16F);
            this.unsavedDataFilesLabel.Location = new System.Drawing.Point(5, 198);
            this.unsavedDataFilesLabel.Name = "unsavedDataFilesLabel";
            this.unsavedDataFilesLabel.Size = new System.Drawing.Size(205, 27);
            this.unsavedDataFilesLabel.TabIndex = 33;
            this.unsavedDataFilesLabel.Text = "Unsaved Data Files ";
            this.unsavedDataFilesLabel.Visible = false;
            // 
            // deviceOptionsButton
            // 
            this.deviceOptionsButton.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.deviceOptionsButton.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceOptionsButton.Location = new System.Drawing.Point(967, 142);
            this.deviceOptionsButton.Name = "deviceOptionsButton";
            this.deviceOptionsButton.Size = new System.Drawing.Size(277, 45);
            this.deviceOptionsButton.TabIndex = 42;
            this.deviceOptionsButton.Text = "Device Options";
            this.deviceOptionsButton.UseVisualStyleBackColor = false;
            this.deviceOptionsButton.Visible = false;
            this.deviceOptionsButton.Click += new System.EventHandler(this.deviceOptionsButton_Click);
            // 
            // makeModelSerialNumberLabel
            // 
            this.makeModelSerialNumberLabel.BackColor = System.Drawing.Color.Yellow;
            this.makeModelSerialNumberLabel.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.makeModelSerialNumberLabel.ForeColor = System.Drawing.Color.Black;
            this.makeModelSerialNumberLabel.Location = new System.Drawing.Point(285, 9);
            this.makeModelSerialNumberLabel.Name = "makeModelSerialNumberLabel";
            this.makeModelSerialNumberLabel.Size = new System.Drawing.Size(632, 71);
            this.makeModelSerialNumberLabel.TabIndex = 17;
            this.makeModelSerialNumberLabel.Text = "Device Not Connected";
            this.makeModelSerialNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DataLoggingHomePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 670);
            this.Controls.Add(this.deviceOptionsButton);
            this.Controls.Add(this.unsavedDataFilesLabel);
            this.Controls.Add(this.uploadDataButton);
            this.Controls.Add(this.makeModelSerialNumberLabel);
            this.Controls.Add(this.labelDevicesAvailable);
            this.Controls.Add(this.portComboBox);
            this.Controls.Add(this.changeDeviceButton);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.parametersPanel);
            this.Controls.Add(this.deleteDeviceDataButton);
            this.Controls.Add(this.saveDataToFilePanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataLoggingHomePage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = " ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new KeyEventHandler(Form1_KeyDown);
            this.saveDataToFilePanel.ResumeLayout(false);
            this.saveDataToFilePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.parametersPanel.ResumeLayout(false);
            this.parametersPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

  
 
        }

        
 
        #endregion

        static deviceTypes deviceType = deviceTypes.Undefined;
        private System.Windows.Forms.Button saveSelectedButton;

        private System.Windows.Forms.Label labelDevicesAvailable;
        private System.Windows.Forms.ComboBox portComboBox;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button changeDeviceButton;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Button loggingStateButton;
        private System.Windows.Forms.ProgressBar uploadProgressBar;
        private System.Windows.Forms.Label uploadingDataLabel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button deleteDeviceDataButton;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label loggingIntervalUnits;
        private System.Windows.Forms.TextBox intervalTextBox;
        private System.Windows.Forms.Panel parametersPanel;
        private System.Windows.Forms.Panel saveDataToFilePanel;
        private Panel sessionInfoPanel;
        private Button uploadDataButton;
        private Label unsavedDataFilesLabel;
        private Button deviceOptionsButton;
        private Label makeModelSerialNumberLabel;


    }
}
