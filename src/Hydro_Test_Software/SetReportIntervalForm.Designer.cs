namespace Hydro_Test_Software
{
    partial class SetReportIntervalForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.intervalLabel = new System.Windows.Forms.Label();
            this.reportingIntervalComboBox = new System.Windows.Forms.ComboBox();
            this.excludeDataOutsideOfTestWindowCheckBox = new System.Windows.Forms.CheckBox();
            this.increasedSampleRateCheckBox = new System.Windows.Forms.CheckBox();
            this.firstHourLabel = new System.Windows.Forms.Label();
            this.firstHourSampleRateComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // intervalLabel
            // 
            this.intervalLabel.AutoSize = true;
            this.intervalLabel.Location = new System.Drawing.Point(12, 15);
            this.intervalLabel.Name = "intervalLabel";
            this.intervalLabel.Size = new System.Drawing.Size(150, 13);
            this.intervalLabel.TabIndex = 0;
            this.intervalLabel.Text = "Reporting interval (minutes)";
            // 
            // reportingIntervalComboBox
            // 
            this.reportingIntervalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.reportingIntervalComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "5",
            "10",
            "15",
            "20",
            "30",
            "60"});
            this.reportingIntervalComboBox.Location = new System.Drawing.Point(200, 12);
            this.reportingIntervalComboBox.Name = "reportingIntervalComboBox";
            this.reportingIntervalComboBox.Size = new System.Drawing.Size(60, 21);
            this.reportingIntervalComboBox.TabIndex = 1;
            // 
            // excludeDataOutsideOfTestWindowCheckBox
            // 
            this.excludeDataOutsideOfTestWindowCheckBox.AutoSize = true;
            this.excludeDataOutsideOfTestWindowCheckBox.Location = new System.Drawing.Point(15, 45);
            this.excludeDataOutsideOfTestWindowCheckBox.Name = "excludeDataOutsideOfTestWindowCheckBox";
            this.excludeDataOutsideOfTestWindowCheckBox.Size = new System.Drawing.Size(205, 17);
            this.excludeDataOutsideOfTestWindowCheckBox.TabIndex = 2;
            this.excludeDataOutsideOfTestWindowCheckBox.Text = "Exclude data outside of the test window";
            this.excludeDataOutsideOfTestWindowCheckBox.UseVisualStyleBackColor = true;
            // 
            // increasedSampleRateCheckBox
            // 
            this.increasedSampleRateCheckBox.AutoSize = true;
            this.increasedSampleRateCheckBox.Location = new System.Drawing.Point(15, 70);
            this.increasedSampleRateCheckBox.Name = "increasedSampleRateCheckBox";
            this.increasedSampleRateCheckBox.Size = new System.Drawing.Size(230, 17);
            this.increasedSampleRateCheckBox.TabIndex = 3;
            this.increasedSampleRateCheckBox.Text = "Report the first hour of the test window faster";
            this.increasedSampleRateCheckBox.UseVisualStyleBackColor = true;
            this.increasedSampleRateCheckBox.CheckedChanged += new System.EventHandler(this.increasedSampleRateCheckBox_CheckedChanged);
            // 
            // firstHourLabel
            // 
            this.firstHourLabel.AutoSize = true;
            this.firstHourLabel.Location = new System.Drawing.Point(32, 98);
            this.firstHourLabel.Name = "firstHourLabel";
            this.firstHourLabel.Size = new System.Drawing.Size(140, 13);
            this.firstHourLabel.TabIndex = 4;
            this.firstHourLabel.Text = "First hour rate (minutes)";
            // 
            // firstHourSampleRateComboBox
            // 
            this.firstHourSampleRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.firstHourSampleRateComboBox.Items.AddRange(new object[] {
            "1",
            "2",
            "5",
            "10",
            "15",
            "20",
            "30"});
            this.firstHourSampleRateComboBox.Location = new System.Drawing.Point(200, 95);
            this.firstHourSampleRateComboBox.Name = "firstHourSampleRateComboBox";
            this.firstHourSampleRateComboBox.Size = new System.Drawing.Size(60, 21);
            this.firstHourSampleRateComboBox.TabIndex = 5;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(104, 130);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(185, 130);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // SetReportIntervalForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 165);
            this.ControlBox = false;
            this.Controls.Add(this.intervalLabel);
            this.Controls.Add(this.reportingIntervalComboBox);
            this.Controls.Add(this.excludeDataOutsideOfTestWindowCheckBox);
            this.Controls.Add(this.increasedSampleRateCheckBox);
            this.Controls.Add(this.firstHourLabel);
            this.Controls.Add(this.firstHourSampleRateComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SetReportIntervalForm";
            this.Text = "Set Reporting Interval";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label intervalLabel;
        private System.Windows.Forms.ComboBox reportingIntervalComboBox;
        public System.Windows.Forms.CheckBox excludeDataOutsideOfTestWindowCheckBox;
        public System.Windows.Forms.CheckBox increasedSampleRateCheckBox;
        private System.Windows.Forms.Label firstHourLabel;
        public System.Windows.Forms.ComboBox firstHourSampleRateComboBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
