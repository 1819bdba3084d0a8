namespace Hydro_Test_Software
{
    partial class SetTemperatureZoomForm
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
            this.doneButton = new System.Windows.Forms.Button();
            this.resetVerticalTemperatureZoomButton = new System.Windows.Forms.Button();
            this.minTemperatureTextBox = new System.Windows.Forms.TextBox();
            this.temperatureLabelWithUnits = new System.Windows.Forms.Label();
            this.maxTemperatureTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.unitsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // doneButton
            // 
            this.doneButton.Location = new System.Drawing.Point(125, 102);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(52, 20);
            this.doneButton.TabIndex = 80;
            this.doneButton.Text = "Done";
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // resetVerticalTemperatureZoomButton
            // 
            this.resetVerticalTemperatureZoomButton.Location = new System.Drawing.Point(55, 81);
            this.resetVerticalTemperatureZoomButton.Name = "resetVerticalTemperatureZoomButton";
            this.resetVerticalTemperatureZoomButton.Size = new System.Drawing.Size(52, 20);
            this.resetVerticalTemperatureZoomButton.TabIndex = 79;
            this.resetVerticalTemperatureZoomButton.Text = "Reset";
            this.resetVerticalTemperatureZoomButton.UseVisualStyleBackColor = true;
            this.resetVerticalTemperatureZoomButton.Click += new System.EventHandler(this.resetPressureZoomButton_Click);
            // 
            // minTemperatureTextBox
            // 
            this.minTemperatureTextBox.Location = new System.Drawing.Point(52, 56);
            this.minTemperatureTextBox.Name = "minTemperatureTextBox";
            this.minTemperatureTextBox.Size = new System.Drawing.Size(62, 20);
            this.minTemperatureTextBox.TabIndex = 78;
            // 
            // temperatureLabelWithUnits
            // 
            this.temperatureLabelWithUnits.AutoSize = true;
            this.temperatureLabelWithUnits.BackColor = System.Drawing.Color.Transparent;
            this.temperatureLabelWithUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.temperatureLabelWithUnits.Location = new System.Drawing.Point(12, 9);
            this.temperatureLabelWithUnits.Name = "temperatureLabelWithUnits";
            this.temperatureLabelWithUnits.Size = new System.Drawing.Size(85, 16);
            this.temperatureLabelWithUnits.TabIndex = 77;
            this.temperatureLabelWithUnits.Text = "Temperature";
            // 
            // maxTemperatureTextBox
            // 
            this.maxTemperatureTextBox.Location = new System.Drawing.Point(52, 30);
            this.maxTemperatureTextBox.Name = "maxTemperatureTextBox";
            this.maxTemperatureTextBox.Size = new System.Drawing.Size(62, 20);
            this.maxTemperatureTextBox.TabIndex = 76;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 16);
            this.label1.TabIndex = 75;
            this.label1.Text = "Min";
            // 
            // unitsLabel
            // 
            this.unitsLabel.AutoSize = true;
            this.unitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.unitsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitsLabel.Location = new System.Drawing.Point(12, 30);
            this.unitsLabel.Name = "unitsLabel";
            this.unitsLabel.Size = new System.Drawing.Size(32, 16);
            this.unitsLabel.TabIndex = 74;
            this.unitsLabel.Text = "Max";
            // 
            // SetTemperatureZoomForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(185, 126);
            this.ControlBox = false;
            this.Controls.Add(this.doneButton);
            this.Controls.Add(this.resetVerticalTemperatureZoomButton);
            this.Controls.Add(this.minTemperatureTextBox);
            this.Controls.Add(this.temperatureLabelWithUnits);
            this.Controls.Add(this.maxTemperatureTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.unitsLabel);
            this.Name = "SetTemperatureZoomForm";
            this.Text = "Set Temperature Zoom";
            this.VisibleChanged += new System.EventHandler(this.SetTemperatureZoomForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button doneButton;
        private System.Windows.Forms.Button resetVerticalTemperatureZoomButton;
        private System.Windows.Forms.TextBox minTemperatureTextBox;
        public System.Windows.Forms.Label temperatureLabelWithUnits;
        private System.Windows.Forms.TextBox maxTemperatureTextBox;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label unitsLabel;
    }
}
