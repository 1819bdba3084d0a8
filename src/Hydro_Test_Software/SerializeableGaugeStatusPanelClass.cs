using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Hydro_Test_Software
{
    /// <summary>
    /// Holds one serializable panel per measurement, in the order they were added.
    /// </summary>
    [Serializable()]
    public class SerializeableGaugeStatusPanelClass
    {
        //list of measurements
        public List<SerializeableMeasurementPanelClass> listOfMeasurementPanels = new List<SerializeableMeasurementPanelClass>();

        //serializable gauge status panel constructor 
        public SerializeableGaugeStatusPanelClass()
        {

        }

        //serializable gauge status panel copy constructor 
        public SerializeableGaugeStatusPanelClass(GaugeStatusPanelClass statusPanel)
        {
            foreach (var panel in statusPanel.listOfMeasurementPanels)
            {
                SerializeableMeasurementPanelClass serPanel = new SerializeableMeasurementPanelClass(panel);
                this.listOfMeasurementPanels.Add(serPanel);

            }

        }


        //for import from logging run
        public SerializeableGaugeStatusPanelClass(Logging_Run inputLoggingRun, PressureTestPage InputPressureTestPageObject)
        {
            // Once cleared, none of the later measurements is added.
            Boolean okToContinue = true;

            int numberOfVariables = inputLoggingRun.DeviceNumberOfVarariables;
            if (numberOfVariables == 0) { numberOfVariables = 3; }  //if older gauge doesn't report number of variables use the maximum as with v3.0 and assume first: pressure, second rtd A temp, and third rtd b temp.
        
            
            //check to see if operator wants to load show first measurement
            if (okToContinue)
            {
                // Each measurement added raises PressureTestPage.numberOfVariablesToRecord, so the
                // next limit check counts it.
                if (PressureTestPage.numberOfVariablesToRecord < 6)
                {
                    if (inputLoggingRun.ShowFirstVariable)
                    {
                        if (inputLoggingRun.FirstMeasuredQuantityIsTemperature)
                        {
                            // The description strings given here decide which word of each record
                            // is read and which axis is used, through Contains matches.
                            SerializeableMeasurementPanelClass mPanel = new SerializeableMeasurementPanelClass(inputLoggingRun, "Temp", InputPressureTestPageObject);
                            this.listOfMeasurementPanels.Add(mPanel);
                            PressureTestPage.numberOfVariablesToRecord++;
                        }
                        else
                        {
                            SerializeableMeasurementPanelClass mPanel = new SerializeableMeasurementPanelClass(inputLoggingRun, "Pressure", InputPressureTestPageObject);
                            this.listOfMeasurementPanels.Add(mPanel);
                            PressureTestPage.numberOfVariablesToRecord++;
                        }
                    }
                }
                else
                {
                    //only allow the first 6 measurements to be added
                    okToContinue = false;
                    MessageBox.Show("Measurement import failed, graphing is limited to six measurements");
                }

                //check to see if operator wants to load the second measurement
                if (numberOfVariables > 1 & okToContinue)
                {
                    if (PressureTestPage.numberOfVariablesToRecord < 6)
                    {
                        if (inputLoggingRun.ShowSecondVariable)
                        {
                            // Three variables label the second word RTD A, and exactly two label
                            // it Internal. Both are read from offset 1.
                            if (numberOfVariables > 2)
                            {
                                SerializeableMeasurementPanelClass mPanel = new SerializeableMeasurementPanelClass(inputLoggingRun, "RTD A", InputPressureTestPageObject);
                                this.listOfMeasurementPanels.Add(mPanel);
                                PressureTestPage.numberOfVariablesToRecord++;
                            }
                            else
                            {
                                SerializeableMeasurementPanelClass mPanel = new SerializeableMeasurementPanelClass(inputLoggingRun, "Internal", InputPressureTestPageObject);
                                this.listOfMeasurementPanels.Add(mPanel);
                                PressureTestPage.numberOfVariablesToRecord++;
                            }
                        }
                    }
                    else
                    {
                        //only allow the first 6 measurements to be added
                        okToContinue = false;
                        MessageBox.Show("Measurement import failed, graphing is limited to six measurements");
                    }
                }

                //check to see if operator wants to load the third measurement
                if (numberOfVariables > 2 & okToContinue)
                {
                    if (PressureTestPage.numberOfVariablesToRecord < 6)
                    {
                        // The third word is added only for gauges reporting more than two
                        // variables, including older gauges defaulted to 3.
                        if (inputLoggingRun.ShowThirdVariable)
                        {
                            SerializeableMeasurementPanelClass mPanel = new SerializeableMeasurementPanelClass(inputLoggingRun, "RTD B", InputPressureTestPageObject);
                            this.listOfMeasurementPanels.Add(mPanel);
                            PressureTestPage.numberOfVariablesToRecord++;
                        }
                    }
                    else
                    {
                        //only allow the first 6 measurements to be added
                        MessageBox.Show("Measurement import failed, graphing is limited to six measurements");
                    }
                }
            }
        }
    }
}
