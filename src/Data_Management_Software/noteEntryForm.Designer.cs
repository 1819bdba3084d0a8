namespace Data_Management_Software
{
    partial class noteEntryForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(noteEntryForm));
            this.noteTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.includeTimeStampCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // noteTextBox
            // 
            this.noteTextBox.Location = new System.Drawing.Point(12, 32);
            this.noteTextBox.Multiline = true;
            this.noteTextBox.Name = "noteTextBox";
            this.noteTextBox.Size = new System.Drawing.Size(490, 255);
            this.noteTextBox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Enter note below:";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(427, 293);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 30);
            this.button1.TabIndex = 2;
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // includeTimeStampCheckBox
            // 
            this.includeTimeStampCheckBox.AutoSize = true;
            this.includeTimeStampCheckBox.Location = new System.Drawing.Point(17, 293);
            this.includeTimeStampCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.includeTimeStampCheckBox.Name = "includeTimeStampCheckBox";
            this.includeTimeStampCheckBox.Size = new System.Drawing.Size(120, 17);
            this.includeTimeStampCheckBox.TabIndex = 1;
            this.includeTimeStampCheckBox.Text = "Include Time Stamp";
            this.includeTimeStampCheckBox.UseVisualStyleBackColor = true;
            // 
            // noteEntryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 344);
            this.ControlBox = false;
            this.Controls.Add(this.includeTimeStampCheckBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.noteTextBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "noteEntryForm";
            this.Text = "Note Entry Form";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.noteEntryForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        public System.Windows.Forms.TextBox noteTextBox;
        public System.Windows.Forms.CheckBox includeTimeStampCheckBox;
    }
}
