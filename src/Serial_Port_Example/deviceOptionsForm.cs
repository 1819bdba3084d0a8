using System;
using System.Windows.Forms;

namespace Serial_Port_Example
{
    /// <summary>
    /// Shows the logger's custom unit. Send keeps the edited name and factor and sets
    /// sendDataToDevice, and the caller then writes them to the device.
    /// </summary>
    public partial class deviceOptionsForm : Form
    {
        public string customUnitsName;
        public float customUnitsFactor;
        public bool sendDataToDevice = false;

        public deviceOptionsForm(string inputCustomUnitsName, float inputCustomUnitsFactor)
        {
            InitializeComponent();

            customUnitsNameTextBox.Text = customUnitsName = inputCustomUnitsName;
            customUnitsFactor = inputCustomUnitsFactor;
            customUnitsFactorTextBox.Text = customUnitsFactor.ToString();
        }

        /// <summary>
        /// The factor is read in the current culture, the same culture the caller writes it in.
        /// </summary>
        private void sendButton_Click(object sender, EventArgs e)
        {
            float factor;
            if (!float.TryParse(customUnitsFactorTextBox.Text, out factor))
            {
                MessageBox.Show("The factor must be a number");
                return;
            }
            customUnitsName = customUnitsNameTextBox.Text;
            customUnitsFactor = factor;
            sendDataToDevice = true;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
