namespace Hydro_Test_Software
{
    partial class SignatureForm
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
            this.signLabel = new System.Windows.Forms.Label();
            this.signaturePictureBox = new System.Windows.Forms.PictureBox();
            this.clearButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.signaturePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // signLabel
            // 
            this.signLabel.AutoSize = true;
            this.signLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.signLabel.Location = new System.Drawing.Point(12, 9);
            this.signLabel.Name = "signLabel";
            this.signLabel.Size = new System.Drawing.Size(180, 16);
            this.signLabel.TabIndex = 0;
            this.signLabel.Text = "Sign below with the mouse";
            // 
            // signaturePictureBox
            // 
            this.signaturePictureBox.BackColor = System.Drawing.Color.White;
            this.signaturePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.signaturePictureBox.Cursor = System.Windows.Forms.Cursors.Cross;
            this.signaturePictureBox.Location = new System.Drawing.Point(12, 32);
            this.signaturePictureBox.Name = "signaturePictureBox";
            this.signaturePictureBox.Size = new System.Drawing.Size(300, 120);
            this.signaturePictureBox.TabIndex = 1;
            this.signaturePictureBox.TabStop = false;
            this.signaturePictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.signaturePictureBox_MouseDown);
            this.signaturePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.signaturePictureBox_MouseMove);
            this.signaturePictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.signaturePictureBox_MouseUp);
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(176, 160);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(65, 23);
            this.clearButton.TabIndex = 2;
            this.clearButton.Text = "Clear";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(247, 160);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(65, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // SignatureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 192);
            this.Controls.Add(this.signLabel);
            this.Controls.Add(this.signaturePictureBox);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignatureForm";
            this.Text = "Sign Graph";
            ((System.ComponentModel.ISupportInitialize)(this.signaturePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label signLabel;
        private System.Windows.Forms.PictureBox signaturePictureBox;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button okButton;
    }
}
