using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// Shown on connect when the firmware folder holds a newer revision for the device than the
    /// one it runs. Reprogram releases the device's port and sets justReprogrammed, so the caller
    /// drops the device and connects it afresh once it has been programmed with the file; the
    /// programming itself is not done by this program.
    /// </summary>
    public partial class FirmwareWarningForm : Form
    {
        public bool justReprogrammed = false;
        SerialPort serialPort;

        public FirmwareWarningForm(WelberenGaugeClass gauge, string firmwareFileName, SerialPort inputSerialPort)
        {
            InitializeComponent();
            serialPort = inputSerialPort;
            showWarning(gauge.Model, gauge.SerialNumber, gauge.FirmwareRevision, firmwareFileName);
        }

        public FirmwareWarningForm(GaugeId gaugeId, string firmwareFileName, SerialPort inputSerialPort)
        {
            InitializeComponent();
            serialPort = inputSerialPort;
            showWarning(gaugeId.Model, gaugeId.SerialNumber, gaugeId.FirmwareRevision, firmwareFileName);
        }

        private void showWarning(string model, string serialNumber, string firmwareRevision, string firmwareFileName)
        {
            warningLabel.Text = model + " S/N " + serialNumber + " runs firmware revision " + firmwareRevision.Trim() + "." + Environment.NewLine
                + "A newer firmware is available: " + Path.GetFileName(firmwareFileName) + Environment.NewLine + Environment.NewLine
                + "Reprogram releases the device so that this file can be loaded into it;" + Environment.NewLine
                + "it is connected again when it reappears.";
        }

        private void reprogramButton_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
                serialPort.Close();
            justReprogrammed = true;
            this.Close();
        }

        private void notNowButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
