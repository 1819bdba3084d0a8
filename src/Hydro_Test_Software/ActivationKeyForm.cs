using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// Lets the user type the activation code of a gauge that is not activated and sends it to the
    /// gauge as "FACT:ACTI code", the set form of the FACT:ACTI? query. The gauge class checks the
    /// typed code itself once the dialog closes.
    /// </summary>
    public partial class ActivationKeyForm : Form
    {
        SerialPort serialPort;

        public ActivationKeyForm(SerialPort inputSerialPort)
        {
            InitializeComponent();

            serialPort = inputSerialPort;
        }

        /// <summary>
        /// Sent the way WelberenGaugeClass.sendCommand sends: clear the gauge's input, write the
        /// command, give the gauge a second to store it, and close the port.
        /// </summary>
        private void activateButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!serialPort.IsOpen)
                    serialPort.Open();
                serialPort.DiscardInBuffer();
                serialPort.WriteLine("\r\r");
                System.Threading.Thread.Sleep(50);

                serialPort.WriteLine("FACT:ACTI " + UpgradeCodeTextBox.Text);
                System.Threading.Thread.Sleep(1000);

                if (serialPort.IsOpen)
                    serialPort.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            this.Close();
        }
    }
}
