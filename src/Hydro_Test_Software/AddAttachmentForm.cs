using System;
using System.IO;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    public partial class AddAttachmentForm : Form
    {
        SetReportOptionsForm SetReportOptionsFormObject;

        public AddAttachmentForm(SetReportOptionsForm inputSetReportOptionsFormObject)
        {
            InitializeComponent();

            SetReportOptionsFormObject = inputSetReportOptionsFormObject;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "pdf Files (*.pdf)|*.pdf";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                fileTextBox.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// The attachment takes the row after the last one in use. Rows 6 to 10 hold attachments,
        /// so a sixth one is refused.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            if (SetReportOptionsFormObject.numberOfAttachments >= 5)
            {
                MessageBox.Show("No more than 5 attachments can be added.");
            }
            else if (fileTextBox.Text != "")
            {
                sectionControl attachment = SetReportOptionsFormObject.addSectionControl(Path.GetFileName(fileTextBox.Text), fileTextBox.Text, 6 + SetReportOptionsFormObject.numberOfAttachments);
                attachment.fileLabel.Visible = true;
                attachment.excludeCheckBox.Visible = false;
                attachment.deleteButton.Visible = true;
                SetReportOptionsFormObject.numberOfAttachments += 1;
                fileTextBox.Text = "";
                this.Close();
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            fileTextBox.Text = "";
            this.Close();
        }
    }
}
