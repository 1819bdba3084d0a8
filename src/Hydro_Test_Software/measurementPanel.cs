using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Hydro_Test_Software
{
    /// <summary>
    /// One measured variable of a gauge: its colour key, its (editable) name, the live reading with
    /// its units, and the chart series its readings are recorded into.
    /// </summary>
    public class measurementPanel : Panel
    {
        public Series PointsSeries = new Series();
        // "Pressure", "Temperature" (a temperature probe), "Temp" (an imported run whose first
        // variable is a temperature), "Internal", "RTD A" or "RTD B"; the page and the import test
        // it with Contains("Pressure").
        public string measurementDesciptionString;
        // The units shown, which the gauge updates as the page's units change; an archive keeps them.
        public string units { get { return unitsLabel.Text; } set { unitsLabel.Text = value; } }

        public Panel keyPanel = new Panel();
        public TextBox measurementDescriptionTextBox = new TextBox();
        public TextBox readingTextBox = new TextBox();
        public Label unitsLabel = new Label();

        // Null until the reading is double-clicked; the gauge's writes to it sit in try blocks.
        public bigDisplayForm bigDisplayFormObject = null;

        WelberenGaugeClass gauge;

        //live measurement, from WelberenGaugeClass.AddMeasurementPanels
        public measurementPanel(string measurementType, string inputUnits, WelberenGaugeClass inputGauge)
        {
            buildPanel(measurementType, inputUnits, inputGauge, measurementType.Contains("Pressure") ? AxisType.Primary : AxisType.Secondary);
        }

        //from an archive or an imported logging run
        public measurementPanel(SerializeableMeasurementPanelClass serializedPanel, WelberenGaugeClass inputGauge)
        {
            PointsSeries = serializedPanel.PointsSeries.LoadPoints();
            buildPanel(serializedPanel.measurementDesciptionString, serializedPanel.units, inputGauge, serializedPanel.PointsSeries.YAxisType);
        }

        private void buildPanel(string description, string inputUnits, WelberenGaugeClass inputGauge, AxisType axisType)
        {
            measurementDesciptionString = description;
            units = inputUnits;
            gauge = inputGauge;

            // X values are OLE Automation dates. Pressure goes on the primary axis and every
            // temperature on the secondary one.
            PointsSeries.ChartType = SeriesChartType.Line;
            PointsSeries.XValueType = ChartValueType.DateTime;
            PointsSeries.YAxisType = axisType;
            // Colours are dealt out in order from the page's list; the page resets colorIndex
            // whenever it starts, so an archive gets its colours back in the same order.
            PointsSeries.Color = PressureTestPage.colors[PressureTestPage.colorIndex++ % PressureTestPage.colors.Length];
            // Read by retrieveColumnDatum: split on '=' and ',', the resolution is index 1 and the
            // range (full scale) index 3. Temperatures are shown with one decimal.
            int resolution = (axisType == AxisType.Primary) ? gauge.pressureResolutionInPsi : 1;
            PointsSeries.CustomProperties = "resolution=" + resolution.ToString() + ",range=" + gauge.fullScale.ToString();

            this.Size = new Size(190, 52);

            keyPanel.Location = new Point(4, 7);
            keyPanel.Size = new Size(12, 12);
            keyPanel.BorderStyle = BorderStyle.FixedSingle;
            keyPanel.BackColor = PointsSeries.Color;

            measurementDescriptionTextBox.Location = new Point(22, 3);
            measurementDescriptionTextBox.Size = new Size(164, 20);
            if (description == "Temp" || description == "Temperature")
                measurementDescriptionTextBox.Text = "Temperature";
            else if (description.Contains("Pressure"))
                measurementDescriptionTextBox.Text = description;
            else
                measurementDescriptionTextBox.Text = description + " Temperature";

            readingTextBox.Location = new Point(22, 24);
            readingTextBox.Size = new Size(100, 26);
            readingTextBox.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            readingTextBox.ReadOnly = true;
            readingTextBox.BackColor = Color.White;
            readingTextBox.TextAlign = HorizontalAlignment.Right;
            readingTextBox.DoubleClick += new EventHandler(readingTextBox_DoubleClick);

            unitsLabel.Location = new Point(126, 29);
            unitsLabel.AutoSize = true;
            unitsLabel.Text = units;

            Controls.Add(keyPanel);
            Controls.Add(measurementDescriptionTextBox);
            Controls.Add(readingTextBox);
            Controls.Add(unitsLabel);
        }

        private void readingTextBox_DoubleClick(object sender, EventArgs e)
        {
            if (bigDisplayFormObject == null || bigDisplayFormObject.IsDisposed)
            {
                bigDisplayFormObject = new bigDisplayForm(gauge.Model + " " + gauge.SerialNumber + " " + measurementDescriptionTextBox.Text);
            }
            bigDisplayFormObject.bigDisplayTextBox.Text = readingTextBox.Text;
            bigDisplayFormObject.unitsLabel.Text = unitsLabel.Text;
            bigDisplayFormObject.Show();
        }

        public void closebigDisplayFormObject()
        {
            if (bigDisplayFormObject != null)
            {
                bigDisplayFormObject.Close();
                bigDisplayFormObject = null;
            }
        }
    }
}
