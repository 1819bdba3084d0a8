namespace Hydro_Test_Software
{
    partial class SetGraphOptionsForm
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
            this.sizeGroupBox = new System.Windows.Forms.GroupBox();
            this.A4RadioButton = new System.Windows.Forms.RadioButton();
            this.A3RadioButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.sizeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // sizeGroupBox
            // 
            this.sizeGroupBox.Controls.Add(this.A4RadioButton);
            this.sizeGroupBox.Controls.Add(this.A3RadioButton);
            this.sizeGroupBox.Location = new System.Drawing.Point(12, 12);
            this.sizeGroupBox.Name = "sizeGroupBox";
            this.sizeGroupBox.Size = new System.Drawing.Size(150, 70);
            this.sizeGroupBox.TabIndex = 0;
            this.sizeGroupBox.TabStop = false;
            this.sizeGroupBox.Text = "Graph Size";
            // 
            // A4RadioButton
            // 
            this.A4RadioButton.AutoSize = true;
            this.A4RadioButton.Checked = true;
            this.A4RadioButton.Location = new System.Drawing.Point(12, 20);
            this.A4RadioButton.Name = "A4RadioButton";
            this.A4RadioButton.Size = new System.Drawing.Size(38, 17);
            this.A4RadioButton.TabIndex = 0;
            this.A4RadioButton.TabStop = true;
            this.A4RadioButton.Text = "A4";
            this.A4RadioButton.UseVisualStyleBackColor = true;
            // 
            // A3RadioButton
            // 
            this.A3RadioButton.AutoSize = true;
            this.A3RadioButton.Location = new System.Drawing.Point(12, 43);
            this.A3RadioButton.Name = "A3RadioButton";
            this.A3RadioButton.Size = new System.Drawing.Size(38, 17);
            this.A3RadioButton.TabIndex = 1;
            this.A3RadioButton.Text = "A3";
            this.A3RadioButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(97, 90);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(65, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // SetGraphOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(174, 122);
            this.Controls.Add(this.sizeGroupBox);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetGraphOptionsForm";
            this.Text = "Graph Options";
            this.sizeGroupBox.ResumeLayout(false);
            this.sizeGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox sizeGroupBox;
        public System.Windows.Forms.RadioButton A4RadioButton;
        public System.Windows.Forms.RadioButton A3RadioButton;
        private System.Windows.Forms.Button okButton;
    }
}
