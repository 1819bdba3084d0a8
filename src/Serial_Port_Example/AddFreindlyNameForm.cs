using System;
using System.Windows.Forms;

namespace Serial_Port_Example
{
    /// <summary>
    /// Opened with F1 while no device is connected. The text typed here is matched against the
    /// ports' descriptions, so a logger whose port has an unknown name can still be found.
    /// </summary>
    public partial class AddFreindlyNameForm : Form
    {
        public string comPortString;

        public AddFreindlyNameForm()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            comPortString = comPortTextBox.Text;
            this.Close();
        }
    }
}
