namespace Hydro_Test_Software
{
    partial class sectionControl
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
            this.excludeCheckBox = new System.Windows.Forms.CheckBox();
            this.fileLabel = new System.Windows.Forms.Label();
            this.itemLabel = new System.Windows.Forms.Label();
            this.deleteButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // excludeCheckBox
            // 
            this.excludeCheckBox.AutoSize = true;
            this.excludeCheckBox.Location = new System.Drawing.Point(621, 11);
            this.excludeCheckBox.Name = "excludeCheckBox";
            this.excludeCheckBox.Size = new System.Drawing.Size(64, 17);
            this.excludeCheckBox.TabIndex = 15;
            this.excludeCheckBox.Text = "Exclude";
            this.excludeCheckBox.UseVisualStyleBackColor = true;
            // 
            // fileLabel
            // 
            this.fileLabel.AutoSize = true;
            this.fileLabel.BackColor = System.Drawing.Color.White;
            this.fileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileLabel.Location = new System.Drawing.Point(6, 21);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(59, 16);
            this.fileLabel.TabIndex = 14;
            this.fileLabel.Text = "fileLabel";
            this.fileLabel.Visible = false;
            // 
            // itemLabel
            // 
            this.itemLabel.AutoSize = true;
            this.itemLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.itemLabel.Location = new System.Drawing.Point(5, 4);
            this.itemLabel.Name = "itemLabel";
            this.itemLabel.Size = new System.Drawing.Size(76, 16);
            this.itemLabel.TabIndex = 13;
            this.itemLabel.Text = "itemLabel";
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(621, 7);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(62, 23);
            this.deleteButton.TabIndex = 17;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Visible = false;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // sectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.excludeCheckBox);
            this.Controls.Add(this.itemLabel);
            this.Controls.Add(this.fileLabel);
            this.Name = "sectionControl";
            this.Size = new System.Drawing.Size(686, 40);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sectionControl_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sectionControl_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label fileLabel;
        public System.Windows.Forms.CheckBox excludeCheckBox;
        public System.Windows.Forms.Label itemLabel;
        public System.Windows.Forms.Button deleteButton;
    }
}
