/*
 * Copies the text of the job-information form's boxes into plain string fields so the job details
 * can be serialized with a test. A snapshot is taken from a PressureTestPage. If that page has no
 * job-info form, every field keeps its initial empty value.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;


namespace Hydro_Test_Software
{
    [Serializable()]
    public class SerializableJobInfoClass
    {
        /// <summary>
        /// Each field starts as an empty string rather than null, so a snapshot taken without the
        /// form never carries null text.
        /// </summary>
        public String jobTitleComboBoxText                 = "";
        public String clientNameComboBoxText                = "";
        public String projectTitleComboBoxText                  = "";
        
        public String locationLine1ComboBoxText                    = "";
        public String locationLine2ComboBoxText                    = "";
        public String PO_TextBoxText                  = "";
        public String yourCompanyComboBoxText           = "";
        public String yourCompanyAddress1ComboBoxText                = "";
        public String yourCompanyAddress2ComboBoxText            = "";
        public String technicainsComboBoxText          = "";

        //serializable constructor
        public SerializableJobInfoClass()
        {

        }

        //serializable copy constructor
        public SerializableJobInfoClass(PressureTestPage PressureTestPageObject)
        {
            // When jobInfoFormObject is null, nothing is read and every field keeps its initial
            // value.
            if(PressureTestPageObject.jobInfoFormObject != null)
            {
                // Each Text value is read once, at the moment of copying. Later edits in the form
                // do not change this snapshot.
                this.jobTitleComboBoxText = PressureTestPageObject.jobInfoFormObject.jobTitleComboBox.Text;
                this.clientNameComboBoxText = PressureTestPageObject.jobInfoFormObject.clientNameComboBox.Text;
                this.projectTitleComboBoxText = PressureTestPageObject.jobInfoFormObject.projectTitleComboBox.Text;

                this.locationLine1ComboBoxText = PressureTestPageObject.jobInfoFormObject.locationLine1ComboBox.Text;
                this.locationLine2ComboBoxText = PressureTestPageObject.jobInfoFormObject.locationLine2ComboBox.Text;
                this.PO_TextBoxText = PressureTestPageObject.jobInfoFormObject.PO_TextBox.Text;
                this.yourCompanyComboBoxText = PressureTestPageObject.jobInfoFormObject.yourCompanyComboBox.Text;
                this.yourCompanyAddress1ComboBoxText = PressureTestPageObject.jobInfoFormObject.yourCompanyAddress1ComboBox.Text;
                this.yourCompanyAddress2ComboBoxText = PressureTestPageObject.jobInfoFormObject.yourCompanyAddress2ComboBox.Text;
                this.technicainsComboBoxText = PressureTestPageObject.jobInfoFormObject.technicainsComboBox.Text;

            }
 
        }

    }
}
