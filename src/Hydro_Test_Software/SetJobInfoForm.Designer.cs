namespace Hydro_Test_Software
{
    partial class SetJobInfoForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.jobTitleComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.clientNameComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.projectTitleComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.locationLine1ComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.locationLine2ComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.PO_TextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.yourCompanyComboBox = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.yourCompanyAddress1ComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.yourCompanyAddress2ComboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.technicainsComboBox = new System.Windows.Forms.ComboBox();
            this.doneButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Job Title";
            // 
            // jobTitleComboBox
            // 
            this.jobTitleComboBox.Location = new System.Drawing.Point(180, 12);
            this.jobTitleComboBox.Name = "jobTitleComboBox";
            this.jobTitleComboBox.Size = new System.Drawing.Size(300, 21);
            this.jobTitleComboBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Client Name";
            // 
            // clientNameComboBox
            // 
            this.clientNameComboBox.Location = new System.Drawing.Point(180, 40);
            this.clientNameComboBox.Name = "clientNameComboBox";
            this.clientNameComboBox.Size = new System.Drawing.Size(300, 21);
            this.clientNameComboBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Project Title";
            // 
            // projectTitleComboBox
            // 
            this.projectTitleComboBox.Location = new System.Drawing.Point(180, 68);
            this.projectTitleComboBox.Name = "projectTitleComboBox";
            this.projectTitleComboBox.Size = new System.Drawing.Size(300, 21);
            this.projectTitleComboBox.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Location Line 1";
            // 
            // locationLine1ComboBox
            // 
            this.locationLine1ComboBox.Location = new System.Drawing.Point(180, 96);
            this.locationLine1ComboBox.Name = "locationLine1ComboBox";
            this.locationLine1ComboBox.Size = new System.Drawing.Size(300, 21);
            this.locationLine1ComboBox.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 127);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "Location Line 2";
            // 
            // locationLine2ComboBox
            // 
            this.locationLine2ComboBox.Location = new System.Drawing.Point(180, 124);
            this.locationLine2ComboBox.Name = "locationLine2ComboBox";
            this.locationLine2ComboBox.Size = new System.Drawing.Size(300, 21);
            this.locationLine2ComboBox.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 155);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "PO Number";
            // 
            // PO_TextBox
            // 
            this.PO_TextBox.Location = new System.Drawing.Point(180, 152);
            this.PO_TextBox.Name = "PO_TextBox";
            this.PO_TextBox.Size = new System.Drawing.Size(300, 21);
            this.PO_TextBox.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 183);
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            this.label7.Text = "Your Company";
            // 
            // yourCompanyComboBox
            // 
            this.yourCompanyComboBox.Location = new System.Drawing.Point(180, 180);
            this.yourCompanyComboBox.Name = "yourCompanyComboBox";
            this.yourCompanyComboBox.Size = new System.Drawing.Size(300, 21);
            this.yourCompanyComboBox.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 211);
            this.label8.Name = "label8";
            this.label8.TabIndex = 14;
            this.label8.Text = "Company Address 1";
            // 
            // yourCompanyAddress1ComboBox
            // 
            this.yourCompanyAddress1ComboBox.Location = new System.Drawing.Point(180, 208);
            this.yourCompanyAddress1ComboBox.Name = "yourCompanyAddress1ComboBox";
            this.yourCompanyAddress1ComboBox.Size = new System.Drawing.Size(300, 21);
            this.yourCompanyAddress1ComboBox.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 239);
            this.label9.Name = "label9";
            this.label9.TabIndex = 16;
            this.label9.Text = "Company Address 2";
            // 
            // yourCompanyAddress2ComboBox
            // 
            this.yourCompanyAddress2ComboBox.Location = new System.Drawing.Point(180, 236);
            this.yourCompanyAddress2ComboBox.Name = "yourCompanyAddress2ComboBox";
            this.yourCompanyAddress2ComboBox.Size = new System.Drawing.Size(300, 21);
            this.yourCompanyAddress2ComboBox.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 267);
            this.label10.Name = "label10";
            this.label10.TabIndex = 18;
            this.label10.Text = "Technicians (comma separated)";
            // 
            // technicainsComboBox
            // 
            this.technicainsComboBox.Location = new System.Drawing.Point(180, 264);
            this.technicainsComboBox.Name = "technicainsComboBox";
            this.technicainsComboBox.Size = new System.Drawing.Size(300, 21);
            this.technicainsComboBox.TabIndex = 19;
            // 
            // doneButton
            // 
            this.doneButton.Location = new System.Drawing.Point(405, 292);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(75, 23);
            this.doneButton.TabIndex = 20;
            this.doneButton.Text = "Done";
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // SetJobInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 327);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.jobTitleComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.clientNameComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.projectTitleComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.locationLine1ComboBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.locationLine2ComboBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.PO_TextBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.yourCompanyComboBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.yourCompanyAddress1ComboBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.yourCompanyAddress2ComboBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.technicainsComboBox);
            this.Controls.Add(this.doneButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SetJobInfoForm";
            this.Text = "Customer / Job Information";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetJobInfoForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.SetJobInfoForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox jobTitleComboBox;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox clientNameComboBox;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox projectTitleComboBox;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox locationLine1ComboBox;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox locationLine2ComboBox;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox PO_TextBox;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.ComboBox yourCompanyComboBox;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox yourCompanyAddress1ComboBox;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.ComboBox yourCompanyAddress2ComboBox;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.ComboBox technicainsComboBox;
        private System.Windows.Forms.Button doneButton;
    }
}
