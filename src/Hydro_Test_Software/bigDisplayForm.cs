using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// A large copy of one measurement's reading, opened by double-clicking the reading. The gauge
    /// writes bigDisplayTextBox and unitsLabel on every reading while the form is open.
    /// </summary>
    public partial class bigDisplayForm : Form
    {
        public bigDisplayForm(string title)
        {
            InitializeComponent();

            this.Text = title;
        }
    }
}
