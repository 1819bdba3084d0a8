using System;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// Graph size option: A3RadioButton chooses the A3 graph image and report, otherwise A4. The
    /// page keeps one instance and shows it again with ShowDialog, so the choice is remembered.
    /// </summary>
    public partial class SetGraphOptionsForm : Form
    {
        public SetGraphOptionsForm()
        {
            InitializeComponent();

        }//public SetGraphOptionsForm()

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();

        }//private void okButton_Click(object sender, EventArgs e)
    }
}
