namespace Hydro_Test_Software
{
    partial class FirmwareWarningForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.warningLabel = new System.Windows.Forms.Label();
            this.reprogramButton = new System.Windows.Forms.Button();
            this.notNowButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // warningLabel
            // 
            this.warningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.warningLabel.Location = new System.Drawing.Point(12, 12);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(460, 90);
            this.warningLabel.TabIndex = 0;
            this.warningLabel.Text = "A newer firmware is available.";
            // 
            // reprogramButton
            // 
            this.reprogramButton.Location = new System.Drawing.Point(286, 110);
            this.reprogramButton.Name = "reprogramButton";
            this.reprogramButton.Size = new System.Drawing.Size(90, 26);
            this.reprogramButton.TabIndex = 1;
            this.reprogramButton.Text = "Reprogram";
            this.reprogramButton.UseVisualStyleBackColor = true;
            this.reprogramButton.Click += new System.EventHandler(this.reprogramButton_Click);
            // 
            // notNowButton
            // 
            this.notNowButton.Location = new System.Drawing.Point(382, 110);
            this.notNowButton.Name = "notNowButton";
            this.notNowButton.Size = new System.Drawing.Size(90, 26);
            this.notNowButton.TabIndex = 2;
            this.notNowButton.Text = "Not Now";
            this.notNowButton.UseVisualStyleBackColor = true;
            this.notNowButton.Click += new System.EventHandler(this.notNowButton_Click);
            // 
            // FirmwareWarningForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.notNowButton;
            this.ClientSize = new System.Drawing.Size(484, 146);
            this.ControlBox = false;
            this.Controls.Add(this.notNowButton);
            this.Controls.Add(this.reprogramButton);
            this.Controls.Add(this.warningLabel);
            this.Name = "FirmwareWarningForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Firmware Update Available";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label warningLabel;
        private System.Windows.Forms.Button reprogramButton;
        private System.Windows.Forms.Button notNowButton;
    }
}
