namespace Hydro_Test_Software
{
    partial class ActivationKeyForm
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
            this.activationLabel = new System.Windows.Forms.Label();
            this.UpgradeCodeTextBox = new System.Windows.Forms.TextBox();
            this.activateButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // activationLabel
            // 
            this.activationLabel.AutoSize = true;
            this.activationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.activationLabel.Location = new System.Drawing.Point(12, 12);
            this.activationLabel.Name = "activationLabel";
            this.activationLabel.Size = new System.Drawing.Size(330, 16);
            this.activationLabel.TabIndex = 0;
            this.activationLabel.Text = "This device is not activated. Enter its activation code.";
            // 
            // UpgradeCodeTextBox
            // 
            this.UpgradeCodeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpgradeCodeTextBox.Location = new System.Drawing.Point(15, 40);
            this.UpgradeCodeTextBox.Name = "UpgradeCodeTextBox";
            this.UpgradeCodeTextBox.Size = new System.Drawing.Size(240, 22);
            this.UpgradeCodeTextBox.TabIndex = 1;
            // 
            // activateButton
            // 
            this.activateButton.Location = new System.Drawing.Point(267, 39);
            this.activateButton.Name = "activateButton";
            this.activateButton.Size = new System.Drawing.Size(75, 24);
            this.activateButton.TabIndex = 2;
            this.activateButton.Text = "Activate";
            this.activateButton.UseVisualStyleBackColor = true;
            this.activateButton.Click += new System.EventHandler(this.activateButton_Click);
            // 
            // ActivationKeyForm
            // 
            this.AcceptButton = this.activateButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 76);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.UpgradeCodeTextBox);
            this.Controls.Add(this.activationLabel);
            this.Name = "ActivationKeyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Activate Device";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label activationLabel;
        public System.Windows.Forms.TextBox UpgradeCodeTextBox;
        private System.Windows.Forms.Button activateButton;
    }
}
