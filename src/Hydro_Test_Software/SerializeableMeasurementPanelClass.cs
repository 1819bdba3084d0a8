/*
 * Stores one measurement's point series, description and units so they can be serialized. It is
 * built from a live measurementPanel or by decoding a Logging_Run. On import, the description
 * passed in decides which words the point series decodes and which units box is read.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Hydro_Test_Software
{
    [Serializable()]
    public class SerializeableMeasurementPanelClass
    {
        //measurement proper members
        public SerializablePointsSeriesClass PointsSeries;
        public string measurementDesciptionString;
        public string units;

        //serializable panel constructor
        public SerializeableMeasurementPanelClass()
        {

        }

        //serializeable panel copy constructor
        public SerializeableMeasurementPanelClass(measurementPanel measurementPanelObject)
        {
            // The series is rebuilt from the panel's live chart series, so it keeps each point's X
            // and first Y value.
            this.PointsSeries = new SerializablePointsSeriesClass(measurementPanelObject.PointsSeries);
            this.measurementDesciptionString = measurementPanelObject.measurementDesciptionString;
            this.units = measurementPanelObject.units;
            
        }

        //for import from logging run
        public SerializeableMeasurementPanelClass(Logging_Run inputLoggingRun, String inputMeasurementDesciptionString, PressureTestPage InputPressureTestPageObject)
        {

            this.PointsSeries = new SerializablePointsSeriesClass(inputLoggingRun, inputMeasurementDesciptionString, InputPressureTestPageObject);
            this.measurementDesciptionString = inputMeasurementDesciptionString;

            // Only a description containing "Pressure" takes the pressure units. "Temp", "RTD A",
            // "Internal" and "RTD B" all take the temperature units shown when the import runs.
            if (inputMeasurementDesciptionString.Contains("Pressure"))
            {
                this.units = InputPressureTestPageObject.pressureUnitsComboBox.Text;
            }
            else
            {
                this.units = InputPressureTestPageObject.temperatureUnitsComboBox.Text;
            }

            

        }

    }
}
