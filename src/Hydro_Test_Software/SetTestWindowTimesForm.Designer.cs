namespace Hydro_Test_Software
{
    partial class SetTestWindowTimesForm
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
            this.startLabel = new System.Windows.Forms.Label();
            this.startDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.endLabel = new System.Windows.Forms.Label();
            this.endDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.setButton = new System.Windows.Forms.Button();
            this.clearTimeZoomButton = new System.Windows.Forms.Button();
            this.cropButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // startLabel
            // 
            this.startLabel.AutoSize = true;
            this.startLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startLabel.Location = new System.Drawing.Point(12, 15);
            this.startLabel.Name = "startLabel";
            this.startLabel.Size = new System.Drawing.Size(35, 16);
            this.startLabel.TabIndex = 0;
            this.startLabel.Text = "Start";
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.startDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startDateTimePicker.Location = new System.Drawing.Point(55, 12);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.ShowUpDown = true;
            this.startDateTimePicker.Size = new System.Drawing.Size(160, 20);
            this.startDateTimePicker.TabIndex = 1;
            // 
            // endLabel
            // 
            this.endLabel.AutoSize = true;
            this.endLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.endLabel.Location = new System.Drawing.Point(12, 41);
            this.endLabel.Name = "endLabel";
            this.endLabel.Size = new System.Drawing.Size(32, 16);
            this.endLabel.TabIndex = 2;
            this.endLabel.Text = "End";
            // 
            // endDateTimePicker
            // 
            this.endDateTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.endDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.endDateTimePicker.Location = new System.Drawing.Point(55, 38);
            this.endDateTimePicker.Name = "endDateTimePicker";
            this.endDateTimePicker.ShowUpDown = true;
            this.endDateTimePicker.Size = new System.Drawing.Size(160, 20);
            this.endDateTimePicker.TabIndex = 3;
            // 
            // setButton
            // 
            this.setButton.Location = new System.Drawing.Point(12, 70);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(60, 23);
            this.setButton.TabIndex = 4;
            this.setButton.Text = "Set";
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            // 
            // clearTimeZoomButton
            // 
            this.clearTimeZoomButton.Location = new System.Drawing.Point(84, 70);
            this.clearTimeZoomButton.Name = "clearTimeZoomButton";
            this.clearTimeZoomButton.Size = new System.Drawing.Size(60, 23);
            this.clearTimeZoomButton.TabIndex = 5;
            this.clearTimeZoomButton.Text = "Clear";
            this.clearTimeZoomButton.UseVisualStyleBackColor = true;
            this.clearTimeZoomButton.Click += new System.EventHandler(this.clearTimeZoomButton_Click);
            // 
            // cropButton
            // 
            this.cropButton.Location = new System.Drawing.Point(155, 70);
            this.cropButton.Name = "cropButton";
            this.cropButton.Size = new System.Drawing.Size(60, 23);
            this.cropButton.TabIndex = 6;
            this.cropButton.Text = "Crop";
            this.cropButton.UseVisualStyleBackColor = true;
            this.cropButton.Click += new System.EventHandler(this.cropButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(155, 70);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(60, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // SetTestWindowTimesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(227, 105);
            this.ControlBox = false;
            this.Controls.Add(this.startLabel);
            this.Controls.Add(this.startDateTimePicker);
            this.Controls.Add(this.endLabel);
            this.Controls.Add(this.endDateTimePicker);
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.clearTimeZoomButton);
            this.Controls.Add(this.cropButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "SetTestWindowTimesForm";
            this.Text = "Set Test Window Times";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label startLabel;
        public System.Windows.Forms.DateTimePicker startDateTimePicker;
        private System.Windows.Forms.Label endLabel;
        public System.Windows.Forms.DateTimePicker endDateTimePicker;
        private System.Windows.Forms.Button setButton;
        private System.Windows.Forms.Button clearTimeZoomButton;
        private System.Windows.Forms.Button cropButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
