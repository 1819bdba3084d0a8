using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// Asks whether a further variable of a gauge is recorded; the caller reads recordCheckBox
    /// once the dialog closes.
    /// </summary>
    public partial class ChooseToRecordVariableForm : Form
    {
        public ChooseToRecordVariableForm(string VariableDescription, WelberenGaugeClass gauge)
        {
            InitializeComponent();

            questionLabel.Text = "Record " + VariableDescription.Trim() + " from " + gauge.Model + " " + gauge.SerialNumber + "?";
        }
    }
}
