namespace Data_Management_Software
{
    partial class AlarmsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmsForm));
            this.alarmSettingsLabel = new System.Windows.Forms.Label();
            this.highAlarmLabel = new System.Windows.Forms.Label();
            this.lowAlarmLabel = new System.Windows.Forms.Label();
            this.setAlarmsButton = new System.Windows.Forms.Button();
            this.hiAlarmNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.loAlarmNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.muteHighAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.muteLowAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.flashHiAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.flashLoAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.highAlarmTestPanel = new System.Windows.Forms.Panel();
            this.chooseLowAlarmSoundPanel = new System.Windows.Forms.Panel();
            this.lowAlarmTestPanel = new System.Windows.Forms.Panel();
            this.chooseHighAlarmSoundPanel = new System.Windows.Forms.Panel();
            this.chooseDisconnectAlarmSoundPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.disconnectAlarmTestPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.hiAlarmNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loAlarmNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // alarmSettingsLabel
            // 
            this.alarmSettingsLabel.AutoSize = true;
            this.alarmSettingsLabel.BackColor = System.Drawing.Color.Transparent;
            this.alarmSettingsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alarmSettingsLabel.Location = new System.Drawing.Point(12, 9);
            this.alarmSettingsLabel.Name = "alarmSettingsLabel";
            this.alarmSettingsLabel.Size = new System.Drawing.Size(127, 20);
            this.alarmSettingsLabel.TabIndex = 22;
            this.alarmSettingsLabel.Text = "Alarm Settings";
            // 
            // highAlarmLabel
            // 
            this.highAlarmLabel.AutoSize = true;
            this.highAlarmLabel.BackColor = System.Drawing.Color.Transparent;
            this.highAlarmLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.highAlarmLabel.Location = new System.Drawing.Point(6, 47);
            this.highAlarmLabel.Name = "highAlarmLabel";
            this.highAlarmLabel.Size = new System.Drawing.Size(42, 20);
            this.highAlarmLabel.TabIndex = 20;
            this.highAlarmLabel.Text = "High";
            // 
            // lowAlarmLabel
            // 
            this.lowAlarmLabel.AutoSize = true;
            this.lowAlarmLabel.BackColor = System.Drawing.Color.Transparent;
            this.lowAlarmLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lowAlarmLabel.Location = new System.Drawing.Point(9, 90);
            this.lowAlarmLabel.Name = "lowAlarmLabel";
            this.lowAlarmLabel.Size = new System.Drawing.Size(38, 20);
            this.lowAlarmLabel.TabIndex = 21;
            this.lowAlarmLabel.Text = "Low";
            // 
            // setAlarmsButton
            // 
            this.setAlarmsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.setAlarmsButton.Location = new System.Drawing.Point(315, 183);
            this.setAlarmsButton.Name = "setAlarmsButton";
            this.setAlarmsButton.Size = new System.Drawing.Size(89, 38);
            this.setAlarmsButton.TabIndex = 23;
            this.setAlarmsButton.Text = "Save";
            this.setAlarmsButton.UseCompatibleTextRendering = true;
            this.setAlarmsButton.UseVisualStyleBackColor = true;
            this.setAlarmsButton.Click += new System.EventHandler(this.setAlarmsButton_Click);
            // 
            // hiAlarmNumericUpDown
            // 
            this.hiAlarmNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hiAlarmNumericUpDown.Location = new System.Drawing.Point(73, 44);
            this.hiAlarmNumericUpDown.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.hiAlarmNumericUpDown.Minimum = new decimal(new int[] {
            30000,
            0,
            0,
            -2147483648});
            this.hiAlarmNumericUpDown.Name = "hiAlarmNumericUpDown";
            this.hiAlarmNumericUpDown.Size = new System.Drawing.Size(196, 26);
            this.hiAlarmNumericUpDown.TabIndex = 24;
            this.hiAlarmNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hiAlarmNumericUpDown.Value = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            // 
            // loAlarmNumericUpDown
            // 
            this.loAlarmNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loAlarmNumericUpDown.Location = new System.Drawing.Point(73, 88);
            this.loAlarmNumericUpDown.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.loAlarmNumericUpDown.Minimum = new decimal(new int[] {
            30000,
            0,
            0,
            -2147483648});
            this.loAlarmNumericUpDown.Name = "loAlarmNumericUpDown";
            this.loAlarmNumericUpDown.Size = new System.Drawing.Size(196, 26);
            this.loAlarmNumericUpDown.TabIndex = 25;
            this.loAlarmNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.loAlarmNumericUpDown.Value = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            // 
            // muteHighAlarmCheckBox
            // 
            this.muteHighAlarmCheckBox.AutoSize = true;
            this.muteHighAlarmCheckBox.Checked = true;
            this.muteHighAlarmCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.muteHighAlarmCheckBox.Location = new System.Drawing.Point(276, 49);
            this.muteHighAlarmCheckBox.Name = "muteHighAlarmCheckBox";
            this.muteHighAlarmCheckBox.Size = new System.Drawing.Size(50, 17);
            this.muteHighAlarmCheckBox.TabIndex = 26;
            this.muteHighAlarmCheckBox.Text = "Mute";
            this.muteHighAlarmCheckBox.UseVisualStyleBackColor = true;
            this.muteHighAlarmCheckBox.Visible = false;
            // 
            // muteLowAlarmCheckBox
            // 
            this.muteLowAlarmCheckBox.AutoSize = true;
            this.muteLowAlarmCheckBox.Checked = true;
            this.muteLowAlarmCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.muteLowAlarmCheckBox.Location = new System.Drawing.Point(276, 91);
            this.muteLowAlarmCheckBox.Name = "muteLowAlarmCheckBox";
            this.muteLowAlarmCheckBox.Size = new System.Drawing.Size(50, 17);
            this.muteLowAlarmCheckBox.TabIndex = 27;
            this.muteLowAlarmCheckBox.Text = "Mute";
            this.muteLowAlarmCheckBox.UseVisualStyleBackColor = true;
            this.muteLowAlarmCheckBox.Visible = false;
            // 
            // flashHiAlarmCheckBox
            // 
            this.flashHiAlarmCheckBox.AutoSize = true;
            this.flashHiAlarmCheckBox.Location = new System.Drawing.Point(328, 49);
            this.flashHiAlarmCheckBox.Name = "flashHiAlarmCheckBox";
            this.flashHiAlarmCheckBox.Size = new System.Drawing.Size(51, 17);
            this.flashHiAlarmCheckBox.TabIndex = 28;
            this.flashHiAlarmCheckBox.Text = "Flash";
            this.flashHiAlarmCheckBox.UseVisualStyleBackColor = true;
            this.flashHiAlarmCheckBox.Visible = false;
            // 
            // flashLoAlarmCheckBox
            // 
            this.flashLoAlarmCheckBox.AutoSize = true;
            this.flashLoAlarmCheckBox.Location = new System.Drawing.Point(328, 91);
            this.flashLoAlarmCheckBox.Name = "flashLoAlarmCheckBox";
            this.flashLoAlarmCheckBox.Size = new System.Drawing.Size(51, 17);
            this.flashLoAlarmCheckBox.TabIndex = 29;
            this.flashLoAlarmCheckBox.Text = "Flash";
            this.flashLoAlarmCheckBox.UseVisualStyleBackColor = true;
            this.flashLoAlarmCheckBox.Visible = false;
            // 
            // highAlarmTestPanel
            // 
            this.highAlarmTestPanel.BackgroundImage = global::Hydro_Test_Software.Properties.Resources.speakerfile1;
            this.highAlarmTestPanel.Location = new System.Drawing.Point(50, 49);
            this.highAlarmTestPanel.Name = "highAlarmTestPanel";
            this.highAlarmTestPanel.Size = new System.Drawing.Size(20, 18);
            this.highAlarmTestPanel.TabIndex = 30;
            this.highAlarmTestPanel.Visible = false;
            this.highAlarmTestPanel.Click += new System.EventHandler(this.highAlarmTestPanelClick);
            // 
            // chooseLowAlarmSoundPanel
            // 
            this.chooseLowAlarmSoundPanel.BackgroundImage = global::Hydro_Test_Software.Properties.Resources.audiofile;
            this.chooseLowAlarmSoundPanel.Location = new System.Drawing.Point(385, 83);
            this.chooseLowAlarmSoundPanel.Name = "chooseLowAlarmSoundPanel";
            this.chooseLowAlarmSoundPanel.Size = new System.Drawing.Size(19, 26);
            this.chooseLowAlarmSoundPanel.TabIndex = 31;
            this.chooseLowAlarmSoundPanel.Visible = false;
            this.chooseLowAlarmSoundPanel.Click += new System.EventHandler(this.chooseLowAlarmSoundPanel_Click);
            // 
            // lowAlarmTestPanel
            // 
            this.lowAlarmTestPanel.BackgroundImage = global::Hydro_Test_Software.Properties.Resources.speakerfile1;
            this.lowAlarmTestPanel.Location = new System.Drawing.Point(50, 92);
            this.lowAlarmTestPanel.Name = "lowAlarmTestPanel";
            this.lowAlarmTestPanel.Size = new System.Drawing.Size(20, 18);
            this.lowAlarmTestPanel.TabIndex = 31;
            this.lowAlarmTestPanel.Visible = false;
            this.lowAlarmTestPanel.Click += new System.EventHandler(this.lowAlarmTestPanelClick);
            // 
            // chooseHighAlarmSoundPanel
            // 
            this.chooseHighAlarmSoundPanel.BackgroundImage = global::Hydro_Test_Software.Properties.Resources.audiofile;
            this.chooseHighAlarmSoundPanel.Location = new System.Drawing.Point(385, 41);
            this.chooseHighAlarmSoundPanel.Name = "chooseHighAlarmSoundPanel";
            this.chooseHighAlarmSoundPanel.Size = new System.Drawing.Size(19, 26);
            this.chooseHighAlarmSoundPanel.TabIndex = 32;
            this.chooseHighAlarmSoundPanel.Visible = false;
            this.chooseHighAlarmSoundPanel.Click += new System.EventHandler(this.chooseHighAlarmSoundPanel_Click);
            // 
            // chooseDisconnectAlarmSoundPanel
            // 
            this.chooseDisconnectAlarmSoundPanel.BackgroundImage = global::Hydro_Test_Software.Properties.Resources.audiofile;
            this.chooseDisconnectAlarmSoundPanel.Location = new System.Drawing.Point(229, 129);
            this.chooseDisconnectAlarmSoundPanel.Name = "chooseDisconnectAlarmSoundPanel";
            this.chooseDisconnectAlarmSoundPanel.Size = new System.Drawing.Size(19, 26);
            this.chooseDisconnectAlarmSoundPanel.TabIndex = 32;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(186, 20);
            this.label1.TabIndex = 35;
            this.label1.Text = "Device Disconnect Alarm";
            // 
            // disconnectAlarmTestPanel
            // 
            this.disconnectAlarmTestPanel.BackgroundImage = global::Hydro_Test_Software.Properties.Resources.speakerfile1;
            this.disconnectAlarmTestPanel.Location = new System.Drawing.Point(203, 137);
            this.disconnectAlarmTestPanel.Name = "disconnectAlarmTestPanel";
            this.disconnectAlarmTestPanel.Size = new System.Drawing.Size(20, 18);
            this.disconnectAlarmTestPanel.TabIndex = 32;
            // 
            // AlarmsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 233);
            this.ControlBox = false;
            this.Controls.Add(this.disconnectAlarmTestPanel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chooseDisconnectAlarmSoundPanel);
            this.Controls.Add(this.chooseHighAlarmSoundPanel);
            this.Controls.Add(this.lowAlarmTestPanel);
            this.Controls.Add(this.chooseLowAlarmSoundPanel);
            this.Controls.Add(this.highAlarmTestPanel);
            this.Controls.Add(this.flashLoAlarmCheckBox);
            this.Controls.Add(this.flashHiAlarmCheckBox);
            this.Controls.Add(this.muteLowAlarmCheckBox);
            this.Controls.Add(this.muteHighAlarmCheckBox);
            this.Controls.Add(this.loAlarmNumericUpDown);
            this.Controls.Add(this.hiAlarmNumericUpDown);
            this.Controls.Add(this.setAlarmsButton);
            this.Controls.Add(this.alarmSettingsLabel);
            this.Controls.Add(this.highAlarmLabel);
            this.Controls.Add(this.lowAlarmLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AlarmsForm";
            this.Text = "Set Alarms";
            ((System.ComponentModel.ISupportInitialize)(this.hiAlarmNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loAlarmNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label alarmSettingsLabel;
        private System.Windows.Forms.Label highAlarmLabel;
        private System.Windows.Forms.Label lowAlarmLabel;
        private System.Windows.Forms.Button setAlarmsButton;
        public System.Windows.Forms.NumericUpDown hiAlarmNumericUpDown;
        public System.Windows.Forms.NumericUpDown loAlarmNumericUpDown;
        public System.Windows.Forms.CheckBox muteHighAlarmCheckBox;
        public System.Windows.Forms.CheckBox muteLowAlarmCheckBox;
        public System.Windows.Forms.CheckBox flashHiAlarmCheckBox;
        public System.Windows.Forms.CheckBox flashLoAlarmCheckBox;
        private System.Windows.Forms.Panel highAlarmTestPanel;
        private System.Windows.Forms.Panel chooseLowAlarmSoundPanel;
        private System.Windows.Forms.Panel lowAlarmTestPanel;
        private System.Windows.Forms.Panel chooseHighAlarmSoundPanel;
        private System.Windows.Forms.Panel chooseDisconnectAlarmSoundPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel disconnectAlarmTestPanel;
    }
}
