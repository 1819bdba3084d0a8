/*
 * Holds a gauge's ID string, pressure resolution, full scale and status panel in a form that can
 * be serialized. It is built either from a live WelberenGaugeClass or from an imported
 * Logging_Run. On import, the status panel builds measurement panels, and each of those decodes
 * its own point series from the run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Hydro_Test_Software
{
    [Serializable()]
    public class SerializableGaugeClass
    {
        public String IDstring = null;
        public int pressureResolutionInPsi = 0;
        public double fullScale = 0;

        public SerializeableGaugeStatusPanelClass statusPanel;

        //serializable gauge class constructor
        public SerializableGaugeClass()
        {

        }

        //serializable gauge class copy constructor
        public SerializableGaugeClass(WelberenGaugeClass gauge)
        {  
            this.IDstring = gauge.IDstring;
            this.pressureResolutionInPsi = gauge.pressureResolutionInPsi;
            this.fullScale = gauge.fullScale;
        
            this.statusPanel = new SerializeableGaugeStatusPanelClass(gauge.statusPanel);
        }

        //for import from logging run
        public SerializableGaugeClass(Logging_Run loggingRun, PressureTestPage InputPressureTestPageObject)
        {
            // The ID is Make, Model, SerialNumber and FirmwareRevision joined by commas, for
            // example "Make,Model,Serial,Rev".
            this.IDstring = loggingRun.GaugeIdObject.Make + ","
                          + loggingRun.GaugeIdObject.Model + ","
                          + loggingRun.GaugeIdObject.SerialNumber + ","
                          + loggingRun.GaugeIdObject.FirmwareRevision;
            this.pressureResolutionInPsi = loggingRun.DeviceResolution;
            this.fullScale = loggingRun.DeviceFullScale;

            // On import, this step can show a six-measurement limit message, and it raises
            // PressureTestPage.numberOfVariablesToRecord once for each measurement added.
            this.statusPanel = new SerializeableGaugeStatusPanelClass(loggingRun, InputPressureTestPageObject);
        }

    }
}
