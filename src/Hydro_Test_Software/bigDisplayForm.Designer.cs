namespace Hydro_Test_Software
{
    partial class bigDisplayForm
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
            this.bigDisplayTextBox = new System.Windows.Forms.TextBox();
            this.unitsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bigDisplayTextBox
            // 
            this.bigDisplayTextBox.BackColor = System.Drawing.Color.White;
            this.bigDisplayTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bigDisplayTextBox.Location = new System.Drawing.Point(12, 12);
            this.bigDisplayTextBox.Name = "bigDisplayTextBox";
            this.bigDisplayTextBox.ReadOnly = true;
            this.bigDisplayTextBox.Size = new System.Drawing.Size(340, 80);
            this.bigDisplayTextBox.TabIndex = 0;
            this.bigDisplayTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitsLabel
            // 
            this.unitsLabel.AutoSize = true;
            this.unitsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitsLabel.Location = new System.Drawing.Point(360, 40);
            this.unitsLabel.Name = "unitsLabel";
            this.unitsLabel.Size = new System.Drawing.Size(0, 37);
            this.unitsLabel.TabIndex = 1;
            // 
            // bigDisplayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 104);
            this.Controls.Add(this.unitsLabel);
            this.Controls.Add(this.bigDisplayTextBox);
            this.Name = "bigDisplayForm";
            this.Text = "Reading";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox bigDisplayTextBox;
        public System.Windows.Forms.Label unitsLabel;
    }
}
