using System;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// Asks which variables of an imported logging run are shown, and sets the run's
    /// ShowFirstVariable/ShowSecondVariable/ShowThirdVariable when OK is pressed. The variables are
    /// named the way the import reads them: the first is the pressure (or a temperature), the
    /// second is RTD A when three variables were logged and the internal temperature when two were,
    /// and the third is RTD B.
    /// </summary>
    public partial class ChooseDisplayedVariableForm : Form
    {
        Logging_Run loggingRunObject;

        public ChooseDisplayedVariableForm(Logging_Run inputLoggingRun)
        {
            InitializeComponent();

            loggingRunObject = inputLoggingRun;

            firstVariableCheckBox.Text = inputLoggingRun.FirstMeasuredQuantityIsTemperature ? "Temperature" : "Pressure";
            secondVariableCheckBox.Text = (inputLoggingRun.DeviceNumberOfVarariables > 2) ? "Temperature from RTD A" : "Internal Temperature";
            thirdVariableCheckBox.Visible = inputLoggingRun.DeviceNumberOfVarariables > 2;

            firstVariableCheckBox.Checked = inputLoggingRun.ShowFirstVariable;
            secondVariableCheckBox.Checked = inputLoggingRun.ShowSecondVariable;
            thirdVariableCheckBox.Checked = inputLoggingRun.ShowThirdVariable;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            loggingRunObject.ShowFirstVariable = firstVariableCheckBox.Checked;
            loggingRunObject.ShowSecondVariable = secondVariableCheckBox.Checked;
            loggingRunObject.ShowThirdVariable = thirdVariableCheckBox.Checked;
        }
    }
}
