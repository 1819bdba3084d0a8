using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// A gauge's panel on the page's device panel: its name label on top and its measurement panels
    /// stacked below it. The panel's Height grows with each measurement, and the page stacks the
    /// next gauge's panel below by that Height.
    /// </summary>
    public class GaugeStatusPanelClass : Panel
    {
        public Label IdLabel = new Label();

        public List<measurementPanel> listOfMeasurementPanels = new List<measurementPanel>();

        public measurementPanel primaryMeasurementPanel;
        public measurementPanel ambientTemperatureMeasurementPanel;
        public measurementPanel RTD_A_MeasurementPanel;
        public measurementPanel RTD_B_MeasurementPanel;

        //live gauge: the measurements are added once the gauge has answered
        public GaugeStatusPanelClass()
        {
            IdLabel.Location = new Point(0, 0);
            IdLabel.Size = new Size(190, 20);
            IdLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            IdLabel.TextAlign = ContentAlignment.MiddleCenter;
            // Yellow means the panel is still waiting for its device: the gauge finder names the
            // gauge, turns the label green and puts the panel on the page only while it is yellow.
            IdLabel.BackColor = Color.Yellow;
            IdLabel.Text = "Device Not Connected";
            Controls.Add(IdLabel);

            this.Size = new Size(190, IdLabel.Height);
        }

        //from an archive or an imported logging run
        public GaugeStatusPanelClass(SerializeableGaugeStatusPanelClass serializedStatusPanel, WelberenGaugeClass gauge) : this()
        {
            foreach (SerializeableMeasurementPanelClass serializedPanel in serializedStatusPanel.listOfMeasurementPanels)
            {
                addMeasurementPanel(new measurementPanel(serializedPanel, gauge));
            }
        }

        public void addMeasurementPanel(string measurementType, string units, WelberenGaugeClass gauge)
        {
            addMeasurementPanel(new measurementPanel(measurementType, units, gauge));
        }

        private void addMeasurementPanel(measurementPanel panel)
        {
            // The gauge reads each sensor into the panel of its role; the pressure (or a probe's
            // temperature, or an imported run's first variable) is the primary one.
            if (panel.measurementDesciptionString.Contains("Internal"))
                ambientTemperatureMeasurementPanel = panel;
            else if (panel.measurementDesciptionString.Contains("RTD A"))
                RTD_A_MeasurementPanel = panel;
            else if (panel.measurementDesciptionString.Contains("RTD B"))
                RTD_B_MeasurementPanel = panel;
            else
                primaryMeasurementPanel = panel;

            panel.Location = new Point(0, this.Height);
            Controls.Add(panel);
            listOfMeasurementPanels.Add(panel);
            this.Height += panel.Height;
        }
    }
}
