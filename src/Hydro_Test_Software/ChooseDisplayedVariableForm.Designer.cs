namespace Hydro_Test_Software
{
    partial class ChooseDisplayedVariableForm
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
            this.questionLabel = new System.Windows.Forms.Label();
            this.firstVariableCheckBox = new System.Windows.Forms.CheckBox();
            this.secondVariableCheckBox = new System.Windows.Forms.CheckBox();
            this.thirdVariableCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // questionLabel
            // 
            this.questionLabel.AutoSize = true;
            this.questionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.questionLabel.Location = new System.Drawing.Point(12, 12);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new System.Drawing.Size(208, 16);
            this.questionLabel.TabIndex = 0;
            this.questionLabel.Text = "Choose the variables to display:";
            // 
            // firstVariableCheckBox
            // 
            this.firstVariableCheckBox.AutoSize = true;
            this.firstVariableCheckBox.Location = new System.Drawing.Point(15, 40);
            this.firstVariableCheckBox.Name = "firstVariableCheckBox";
            this.firstVariableCheckBox.Size = new System.Drawing.Size(67, 17);
            this.firstVariableCheckBox.TabIndex = 1;
            this.firstVariableCheckBox.Text = "Pressure";
            this.firstVariableCheckBox.UseVisualStyleBackColor = true;
            // 
            // secondVariableCheckBox
            // 
            this.secondVariableCheckBox.AutoSize = true;
            this.secondVariableCheckBox.Location = new System.Drawing.Point(15, 63);
            this.secondVariableCheckBox.Name = "secondVariableCheckBox";
            this.secondVariableCheckBox.Size = new System.Drawing.Size(139, 17);
            this.secondVariableCheckBox.TabIndex = 2;
            this.secondVariableCheckBox.Text = "Temperature from RTD A";
            this.secondVariableCheckBox.UseVisualStyleBackColor = true;
            // 
            // thirdVariableCheckBox
            // 
            this.thirdVariableCheckBox.AutoSize = true;
            this.thirdVariableCheckBox.Location = new System.Drawing.Point(15, 86);
            this.thirdVariableCheckBox.Name = "thirdVariableCheckBox";
            this.thirdVariableCheckBox.Size = new System.Drawing.Size(139, 17);
            this.thirdVariableCheckBox.TabIndex = 3;
            this.thirdVariableCheckBox.Text = "Temperature from RTD B";
            this.thirdVariableCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(187, 82);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // ChooseDisplayedVariableForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 117);
            this.ControlBox = false;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.thirdVariableCheckBox);
            this.Controls.Add(this.secondVariableCheckBox);
            this.Controls.Add(this.firstVariableCheckBox);
            this.Controls.Add(this.questionLabel);
            this.Name = "ChooseDisplayedVariableForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose Displayed Variables";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label questionLabel;
        private System.Windows.Forms.CheckBox firstVariableCheckBox;
        private System.Windows.Forms.CheckBox secondVariableCheckBox;
        private System.Windows.Forms.CheckBox thirdVariableCheckBox;
        private System.Windows.Forms.Button okButton;
    }
}
