using System;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// Customer and job details for the report. The page creates it once and shows it again when
    /// asked; closing only hides it, so the typed values stay.
    /// </summary>
    public partial class SetJobInfoForm : Form
    {
        public static bool jobInfoBeingEdited = false;

        public SetJobInfoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the fields from an archive's saved job information.
        /// </summary>
        public void LoadData(PressureTestPageSerializableDataClass data)
        {
            SerializableJobInfoClass jobInfo = data.jobInfo;
            jobTitleComboBox.Text = jobInfo.jobTitleComboBoxText;
            clientNameComboBox.Text = jobInfo.clientNameComboBoxText;
            projectTitleComboBox.Text = jobInfo.projectTitleComboBoxText;
            locationLine1ComboBox.Text = jobInfo.locationLine1ComboBoxText;
            locationLine2ComboBox.Text = jobInfo.locationLine2ComboBoxText;
            PO_TextBox.Text = jobInfo.PO_TextBoxText;
            yourCompanyComboBox.Text = jobInfo.yourCompanyComboBoxText;
            yourCompanyAddress1ComboBox.Text = jobInfo.yourCompanyAddress1ComboBoxText;
            yourCompanyAddress2ComboBox.Text = jobInfo.yourCompanyAddress2ComboBoxText;
            technicainsComboBox.Text = jobInfo.technicainsComboBoxText;
        }

        private void doneButton_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void SetJobInfoForm_VisibleChanged(object sender, EventArgs e)
        {
            jobInfoBeingEdited = this.Visible;
        }

        private void SetJobInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Visible = false;
            }
        }
    }
}
