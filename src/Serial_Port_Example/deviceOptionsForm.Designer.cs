namespace Serial_Port_Example
{
    partial class deviceOptionsForm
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
            this.customUnitsNameLabel = new System.Windows.Forms.Label();
            this.customUnitsNameTextBox = new System.Windows.Forms.TextBox();
            this.customUnitsFactorLabel = new System.Windows.Forms.Label();
            this.customUnitsFactorTextBox = new System.Windows.Forms.TextBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // customUnitsNameLabel
            // 
            this.customUnitsNameLabel.AutoSize = true;
            this.customUnitsNameLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customUnitsNameLabel.Location = new System.Drawing.Point(12, 15);
            this.customUnitsNameLabel.Name = "customUnitsNameLabel";
            this.customUnitsNameLabel.Size = new System.Drawing.Size(120, 16);
            this.customUnitsNameLabel.TabIndex = 0;
            this.customUnitsNameLabel.Text = "Custom units name";
            // 
            // customUnitsNameTextBox
            // 
            this.customUnitsNameTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customUnitsNameTextBox.Location = new System.Drawing.Point(150, 12);
            this.customUnitsNameTextBox.Name = "customUnitsNameTextBox";
            this.customUnitsNameTextBox.Size = new System.Drawing.Size(150, 23);
            this.customUnitsNameTextBox.TabIndex = 1;
            // 
            // customUnitsFactorLabel
            // 
            this.customUnitsFactorLabel.AutoSize = true;
            this.customUnitsFactorLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customUnitsFactorLabel.Location = new System.Drawing.Point(12, 47);
            this.customUnitsFactorLabel.Name = "customUnitsFactorLabel";
            this.customUnitsFactorLabel.Size = new System.Drawing.Size(124, 16);
            this.customUnitsFactorLabel.TabIndex = 2;
            this.customUnitsFactorLabel.Text = "Custom units factor";
            // 
            // customUnitsFactorTextBox
            // 
            this.customUnitsFactorTextBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customUnitsFactorTextBox.Location = new System.Drawing.Point(150, 44);
            this.customUnitsFactorTextBox.Name = "customUnitsFactorTextBox";
            this.customUnitsFactorTextBox.Size = new System.Drawing.Size(150, 23);
            this.customUnitsFactorTextBox.TabIndex = 3;
            // 
            // sendButton
            // 
            this.sendButton.Location = new System.Drawing.Point(144, 80);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(75, 25);
            this.sendButton.TabIndex = 4;
            this.sendButton.Text = "Send";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(225, 80);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // deviceOptionsForm
            // 
            this.AcceptButton = this.sendButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(314, 116);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.customUnitsFactorTextBox);
            this.Controls.Add(this.customUnitsFactorLabel);
            this.Controls.Add(this.customUnitsNameTextBox);
            this.Controls.Add(this.customUnitsNameLabel);
            this.Name = "deviceOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label customUnitsNameLabel;
        private System.Windows.Forms.TextBox customUnitsNameTextBox;
        private System.Windows.Forms.Label customUnitsFactorLabel;
        private System.Windows.Forms.TextBox customUnitsFactorTextBox;
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
