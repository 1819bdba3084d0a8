namespace Hydro_Test_Software
{
    partial class PreviewLivePointsForm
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
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewLivePointsForm));
            this.testReportDataSet2 = new Hydro_Test_Software.testReportDataSet();
            this.testReportDataSet1 = new Hydro_Test_Software.testReportDataSet();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.testReportDataSet2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testReportDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // testReportDataSet2
            // 
            this.testReportDataSet2.DataSetName = "testReportDataSet";
            this.testReportDataSet2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // testReportDataSet1
            // 
            this.testReportDataSet1.DataSetName = "testReportDataSet";
            this.testReportDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "PointsDataSet";
            reportDataSource1.Value = null;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "Hydro_Test_Software.PointsReport.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            this.reportViewer1.ShowFindControls = false;
            this.reportViewer1.ShowRefreshButton = false;
            this.reportViewer1.ShowStopButton = false;
            this.reportViewer1.Size = new System.Drawing.Size(1264, 670);
            this.reportViewer1.TabIndex = 1;
            // 
            // PreviewLivePointsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 670);
            this.Controls.Add(this.reportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PreviewLivePointsForm";
            this.Text = "PreviewLivePointsForm";
            this.Load += new System.EventHandler(this.PreviewLivePointsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.testReportDataSet2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testReportDataSet1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private testReportDataSet testReportDataSet1;
        private testReportDataSet testReportDataSet2;
    }
}
