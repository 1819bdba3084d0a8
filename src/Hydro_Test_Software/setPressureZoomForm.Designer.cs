namespace Hydro_Test_Software
{
    partial class setPressureZoomForm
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
            this.resetVerticalPressureZoomButton = new System.Windows.Forms.Button();
            this.minPressureTextBox = new System.Windows.Forms.TextBox();
            this.pressureLabelWithUnits = new System.Windows.Forms.Label();
            this.maxPressureTextBox = new System.Windows.Forms.TextBox();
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
            // resetVerticalPressureZoomButton
            // 
            this.resetVerticalPressureZoomButton.Location = new System.Drawing.Point(55, 81);
            this.resetVerticalPressureZoomButton.Name = "resetVerticalPressureZoomButton";
            this.resetVerticalPressureZoomButton.Size = new System.Drawing.Size(52, 20);
            this.resetVerticalPressureZoomButton.TabIndex = 79;
            this.resetVerticalPressureZoomButton.Text = "Reset";
            this.resetVerticalPressureZoomButton.UseVisualStyleBackColor = true;
            this.resetVerticalPressureZoomButton.Click += new System.EventHandler(this.resetPressureZoomButton_Click);
            // 
            // minPressureTextBox
            // 
            this.minPressureTextBox.Location = new System.Drawing.Point(52, 56);
            this.minPressureTextBox.Name = "minPressureTextBox";
            this.minPressureTextBox.Size = new System.Drawing.Size(62, 20);
            this.minPressureTextBox.TabIndex = 78;
            // 
            // pressureLabelWithUnits
            // 
            this.pressureLabelWithUnits.AutoSize = true;
            this.pressureLabelWithUnits.BackColor = System.Drawing.Color.Transparent;
            this.pressureLabelWithUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pressureLabelWithUnits.Location = new System.Drawing.Point(12, 9);
            this.pressureLabelWithUnits.Name = "pressureLabelWithUnits";
            this.pressureLabelWithUnits.Size = new System.Drawing.Size(85, 16);
            this.pressureLabelWithUnits.TabIndex = 77;
            this.pressureLabelWithUnits.Text = "Pressure";
            // 
            // maxPressureTextBox
            // 
            this.maxPressureTextBox.Location = new System.Drawing.Point(52, 30);
            this.maxPressureTextBox.Name = "maxPressureTextBox";
            this.maxPressureTextBox.Size = new System.Drawing.Size(62, 20);
            this.maxPressureTextBox.TabIndex = 76;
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
            // setPressureZoomForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(185, 126);
            this.ControlBox = false;
            this.Controls.Add(this.doneButton);
            this.Controls.Add(this.resetVerticalPressureZoomButton);
            this.Controls.Add(this.minPressureTextBox);
            this.Controls.Add(this.pressureLabelWithUnits);
            this.Controls.Add(this.maxPressureTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.unitsLabel);
            this.Name = "setPressureZoomForm";
            this.Text = "Set Pressure Zoom";
            this.VisibleChanged += new System.EventHandler(this.setPressureZoomForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button doneButton;
        private System.Windows.Forms.Button resetVerticalPressureZoomButton;
        private System.Windows.Forms.TextBox minPressureTextBox;
        public System.Windows.Forms.Label pressureLabelWithUnits;
        private System.Windows.Forms.TextBox maxPressureTextBox;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label unitsLabel;
    }
}
