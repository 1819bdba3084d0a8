/*
 * Drives one gauge over a serial port: it sends text commands, reads replies that end in a
 * carriage return, and writes each reading into the gauge's status panel and its big display.
 * AddMeasurementPanels sets the gauge up. It opens the port while probing the device type, checks
 * firmware and activation, sets the gauge clock, then asks which of pressure or temperature,
 * internal temperature and the two RTD inputs to record, adding a panel for each one chosen. The
 * get...Reading methods then query through queryDUT, which retries and returns failure text
 * instead of throwing. A failed primary or internal-temperature read turns the ID label yellow and
 * clears the page's all-connected flag, and the next good primary read turns it green again. The
 * count of recorded variables is static and shared by every gauge on the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Drawing;
using static Serial_Port_Example.DataLoggingHomePage;
using System.Management;

namespace Hydro_Test_Software
{
    /// <summary>
    /// One instance per gauge. It holds the gauge's port, the identity fields taken from the ID
    /// string, the capability flags found during setup, and the status panel that readings are
    /// written into.
    /// </summary>
    public class WelberenGaugeClass
    {

        /// <summary>
        /// Make, Model, SerialNumber and FirmwareRevision are filled by LoadFromString from the
        /// first four comma-separated fields of the ID string.
        /// </summary>
        public string Make;
        public string Model;
        public string SerialNumber;
        public string FirmwareRevision;
        public GaugeStatusPanelClass statusPanel;
        /// <summary>
        /// Unit text from the second field of the last MEAS? reply on the pressure path; it selects
        /// the divisor in usbUnitsToPsiConversionDictionary.
        /// </summary>
        private string pressureUnitsFromDeviceString;
        private PressureTestPage PressureTestPageObject;
        public Serial_Port_Example.DataLoggingHomePage.deviceTypes deviceType;
        /// <summary>
        /// Milliseconds sendCommand waits after writing, before it closes the port.
        /// changeSensorToGauge also passes this as the extra delay, so that call blocks for about
        /// two seconds.
        /// </summary>
        private int notInTransferModeDelay = 1000;
        /// <summary>
        /// The first constructor sets 38400 baud and one-second read and write timeouts; PortName
        /// is never assigned in this class.
        /// </summary>
        public System.IO.Ports.SerialPort serialPort = new System.IO.Ports.SerialPort();

        /// <summary>
        /// Comma-separated identity string; LoadFromString keeps it whole and splits it into the
        /// four identity fields.
        /// </summary>
        public string IDstring = null;
        /// <summary>
        /// These flags are set by AddMeasurementPanels from whether the gauge answered each
        /// temperature query. They mean the input exists, not that it is recorded, and RTD B is
        /// only probed when RTD A answered.
        /// </summary>
        public bool supportsAmbientTemperature = false;
        public bool supportsRTD_A = false;
        public bool supportsRTD_B = false;
        /// <summary>
        /// True only when the internal temperature was chosen for recording.
        /// </summary>
        public bool ambientTempEnabled = false;
        /// <summary>
        /// Read from FACT:RES? and FACT:FULL? for pressure gauges, then passed to Get_Resolution to
        /// pick the decimal places of each reading.
        /// </summary>
        public int pressureResolutionInPsi = 0;
        public double fullScale = 0;
        /// <summary>
        /// Starts true and is overwritten by checkIfDeviceIsActivated during setup.
        /// </summary>
        public bool activated = true;
        /// <summary>
        /// Set when the firmware form reports a reprogram; AddMeasurementPanels then skips the rest
        /// of setup for this gauge.
        /// </summary>
        public bool justReprogrammed = false;
        /// <summary>
        /// Maps the unit text the gauge sends after its reading to device units per psi. A reading
        /// is divided by its entry to get psi, for example 2 BAR / 0.06894757 ≈ 29.01 psi. A unit
        /// text that is not in the table throws KeyNotFoundException in convertReadingToFinalUnits.
        /// </summary>
        public static Dictionary<string, double> usbUnitsToPsiConversionDictionary = new Dictionary<string, double>()
        {
            {"PSI", 1 },
            {"BAR", 0.06894757 },
            {"MBAR", 68.94757 },
            {"KG/CM2", 0.07030695 },
            {"INH2O4C", 27.6807 },
            {"INH2O20C",27.7297 },
            {"INH2O60F",27.70719 },
            {"MH2O4C",0.7030889 },
            {"MH2O20C",0.70433 },
            {"CMH2O4C",70.30889 },
            {"CMH2O20C",70.433 },
            {"MMH2O4C",703.0889 },
            {"MMH2O20C",704.33 },
            {"MSW",0.6838528 },
            {"FTH2O4C",2.306725 },
            {"FTH2O20C",2.310808 },
            {"FTH2O60F",2.308933 },
            {"FTSW",2.243611 },
            {"INHG0C",2.036026 },
            {"MMHG0C",51.71507 },
            {"KPAL",6.894757 },
            {"MPAL",0.006894757 },
            {"TORR",51.71507 },
            {"CUST",1 }
        };

        /// <summary>
        /// Full green; the ID label takes this colour when a read succeeds after the label was
        /// yellow.
        /// </summary>
        public static Color goGreen = System.Drawing.Color.FromArgb(0, 255, 0);

         /// <summary>
         /// Model, SerialNumber and FirmwareRevision stay null until LoadFromString runs, and
         /// AddMeasurementPanels reads them.
         /// </summary>
         public WelberenGaugeClass( PressureTestPage InputPressureTestPageObject )
        {

            serialPort.BaudRate = 38400;
            // The one-second read timeout bounds each ReadTo; queryDUT turns the resulting timeout
            // into another try.
            serialPort.ReadTimeout = 1000;
            serialPort.WriteTimeout = 1000;
            statusPanel = new GaugeStatusPanelClass();
            PressureTestPageObject = InputPressureTestPageObject;
        }

        /// <summary>
        /// Rebuilds a gauge from saved state with no serial traffic: identity comes from the saved
        /// ID string and the panel from the saved panel.
        /// </summary>
        public WelberenGaugeClass(SerializableGaugeClass SerializedGaugeObject, PressureTestPage InputPressureTestPageObject)
        {
            PressureTestPageObject = InputPressureTestPageObject;
            IDstring = SerializedGaugeObject.IDstring;
            LoadFromString(this.IDstring);
            pressureResolutionInPsi = SerializedGaugeObject.pressureResolutionInPsi;
            fullScale = SerializedGaugeObject.fullScale;
            statusPanel = new GaugeStatusPanelClass( SerializedGaugeObject.statusPanel, this);
            statusPanel.IdLabel.Text = Model + " " + SerialNumber;

        }

        /// <summary>
        /// Turns the logging run into a SerializableGaugeClass first, then copies its fields the
        /// same way the serialized constructor does.
        /// </summary>
        public WelberenGaugeClass(Logging_Run loggingRun, PressureTestPage InputPressureTestPageObject)
        {
            PressureTestPageObject = InputPressureTestPageObject;
            SerializableGaugeClass serializedGaugeObject = new SerializableGaugeClass(loggingRun, InputPressureTestPageObject);
            IDstring = serializedGaugeObject.IDstring;
            LoadFromString(this.IDstring);
            pressureResolutionInPsi = serializedGaugeObject.pressureResolutionInPsi;
            fullScale = serializedGaugeObject.fullScale;
            statusPanel = new GaugeStatusPanelClass(serializedGaugeObject.statusPanel, this);
            statusPanel.IdLabel.Text = Model + " " + SerialNumber;

        }


        /// <summary>
        /// Reopens the port and blocks until a line ending in a carriage return arrives. Returns
        /// true if it came within the read timeout, and false on a timeout or any port error; the
        /// finally closes the port in every case.
        /// </summary>
        public bool waitForAck()
        {
            bool success = false;

            try
            {
                // Closed first so the read starts on a freshly opened port.
                if (serialPort.IsOpen)
                    serialPort.Close();

                if( !serialPort.IsOpen)
                    serialPort.Open();

                serialPort.ReadTo("\r");

                if (serialPort.IsOpen)
                    serialPort.Close();


                success = true;
            }
            catch
            {
                success = false;
            }
            finally
            {
                if (serialPort.IsOpen)
                    serialPort.Close();
            }

            return success;
        }

       /// <summary>
       /// Writes one command and reads no reply: opens the port if needed, drops pending input,
       /// sends flushing carriage returns, writes the command, waits notInTransferModeDelay and
       /// closes the port. Returns false if any of these steps threw; the trailing serialPortDelay
       /// wait runs either way.
       /// </summary>
       public bool sendCommand( String commandString, int serialPortDelay )
        {
            bool success = false;

            try
            {
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                }
                serialPort.DiscardInBuffer();
                flushGaugeBuffer(serialPort);
               
                serialPort.WriteLine(commandString);
                System.Threading.Thread.Sleep(notInTransferModeDelay);

                if (serialPort.IsOpen)
                    serialPort.Close();

                success = true;
            }
            catch ( System.Exception e)
            {
                success = false;
            }
            System.Threading.Thread.Sleep(serialPortDelay);

            return success;
        }

        public bool changeSensorToGauge()
        {

            // Total blocking is the 1000 ms inside sendCommand plus the same 1000 ms passed as the
            // trailing delay, plus the flush's 50 ms waits.
            return this.sendCommand("STAT:SENS GAGE", this.notInTransferModeDelay);

        }


        /// <summary>
        /// Reads MEAS?, whose reply is a value and a unit text separated by a comma, and shows it
        /// in the primary panel. The branch is chosen by the panel's own unit label: a °F or °C
        /// panel is handled as a temperature gauge, and anything else as pressure.
        /// </summary>
        public void getPrimaryReading(String pressureUnitsForTest, string temperatureUnits)
        {

            String queryResult;
            // This value is only formatted after a successful parse, so it never reaches the
            // display.
            Double resultValue = -500;

            try
            {
                if (statusPanel.primaryMeasurementPanel.units == "°F" || statusPanel.primaryMeasurementPanel.units == "°C")
                {
                    try
                    {
                        queryResult = queryDUT("MEAS?");

                        // When queryDUT gives up, it returns failure text with no number, so
                        // Double.Parse throws and the inner catch records the failure.
                        String[] queryResultSplit = queryResult.Split(',');
                        queryResult = queryResultSplit[0];
                        resultValue = Double.Parse(queryResult);

                        if (statusPanel.IdLabel.BackColor == System.Drawing.Color.Yellow)
                        {
                            statusPanel.IdLabel.Text = Model + " " + SerialNumber;
                            statusPanel.IdLabel.BackColor = goGreen;
                        }

                        // Converts only when the device unit and the page's selected unit differ:
                        // 212 from a FAR device shown in °C becomes (212 - 32) * 5 / 9 = 100.0.
                        String temperatureUnitsFromDevice = queryResultSplit[1];
                        if (temperatureUnitsFromDevice.Contains("FAR") && PressureTestPageObject.temperatureUnitsComboBox.Text.Contains("°C"))
                        {
                            resultValue = (resultValue - 32) * 5 /9;
                        }

                        if (temperatureUnitsFromDevice.Contains("CEL") && PressureTestPageObject.temperatureUnitsComboBox.Text.Contains("°F"))
                        {
                            resultValue = resultValue * 9 / 5 + 32;
                        }

                        // N1 gives one decimal place, with the current culture's group separators.
                        string resultString = String.Format("{0:N1}", resultValue);

                        statusPanel.primaryMeasurementPanel.readingTextBox.Text = resultString;

                        if (!statusPanel.primaryMeasurementPanel.readingTextBox.Visible)
                        {
                            statusPanel.primaryMeasurementPanel.readingTextBox.Visible = true;
                        }
                        // Any exception from writing to the big display form is ignored, so the
                        // panel's own unit label below is still updated.
                        try
                        {
                            statusPanel.primaryMeasurementPanel.bigDisplayFormObject.bigDisplayTextBox.Text = statusPanel.primaryMeasurementPanel.readingTextBox.Text;
                            statusPanel.primaryMeasurementPanel.bigDisplayFormObject.unitsLabel.Text = temperatureUnits;
                        }
                        catch
                        {

                        }
                        statusPanel.primaryMeasurementPanel.unitsLabel.Text = temperatureUnits;
                    }
                    catch (System.Exception e)
                    {
                        queryResult = "Comms Failure"; ;
                    }
                }
                else
                {
                    try
                    {
                        queryResult = queryDUT("MEAS?");

                        // A failure reply has no second field, so indexing [1] throws before any
                        // parse is attempted.
                        string[] queryResultSplit = queryResult.Split(',');
                        queryResult = queryResultSplit[0];
                        pressureUnitsFromDeviceString = queryResultSplit[1];
                        resultValue = Double.Parse(queryResult);

                        // An unknown unit on either side throws here and ends up in the
                        // comms-failure path.
                        resultValue =   convertReadingToFinalUnits(resultValue, pressureUnitsFromDeviceString, pressureUnitsForTest);

                        if (statusPanel.IdLabel.BackColor == System.Drawing.Color.Yellow)
                        {
                            statusPanel.IdLabel.Text = Model + " " + SerialNumber;
                            statusPanel.IdLabel.BackColor = goGreen;
                        }

                        // Rounding is away from zero: with 2 places, 12.125 becomes 12.13, and the
                        // N2 format then shows 12.13.
                        int pressureResolution = Serial_Port_Example.DataLoggingHomePage.Get_Resolution(pressureUnitsForTest,fullScale,pressureResolutionInPsi);

                        resultValue = Math.Round(resultValue, pressureResolution, System.MidpointRounding.AwayFromZero);

                        string resultStringFormatter = "{0:N" + pressureResolution + "}";
                        string resultString = String.Format(resultStringFormatter,resultValue);

                        statusPanel.primaryMeasurementPanel.readingTextBox.Text = resultString;
                        if (!statusPanel.primaryMeasurementPanel.readingTextBox.Visible)
                        {
                            statusPanel.primaryMeasurementPanel.readingTextBox.Visible = true;
                        }
                        try
                        {
                            statusPanel.primaryMeasurementPanel.bigDisplayFormObject.bigDisplayTextBox.Text = statusPanel.primaryMeasurementPanel.readingTextBox.Text;
                            statusPanel.primaryMeasurementPanel.bigDisplayFormObject.unitsLabel.Text = pressureUnitsForTest;
                        }
                        catch
                        {

                        }
                        statusPanel.primaryMeasurementPanel.unitsLabel.Text = pressureUnitsForTest;
                    }
                    catch (System.Exception e)
                    {
                        queryResult = "Comms Failure";
                    }
                    
                }
            }
            catch
            {
                queryResult = "Comms Failure";
            }

            // queryResult holds either the numeric first field of a good reply or the failure text
            // set by a catch. Only the failure text turns the label yellow, and the next good read
            // undoes that.
            if (queryResult.Contains("Failure"))
            {
                statusPanel.IdLabel.BackColor = System.Drawing.Color.Yellow;

                if (statusPanel.IdLabel.BackColor == System.Drawing.Color.Yellow)
                {
                    this.PressureTestPageObject.WelberenGaugeFinderObject.allGaugesAreConnectted = false;

                }
            }


        }

        /// <summary>
        /// Converts by way of psi. It divides by the device unit's units-per-psi entry, then
        /// multiplies by the test unit's entry in PressureConversionDictionary; for example, 100
        /// KPAL / 6.894757 ≈ 14.504 psi before the second factor is applied. Either unit missing
        /// from its dictionary throws KeyNotFoundException.
        /// </summary>
        public double convertReadingToFinalUnits(double inputValue, string pressureUnitsFromDevice, string pressureUnitsForTest )
        {

            double valueInPsi;
            double scaleFactor = usbUnitsToPsiConversionDictionary[pressureUnitsFromDevice];

            valueInPsi = inputValue / scaleFactor;

            double testUnitsPerPsi = PressureConversionDictionary[pressureUnitsForTest];

            return valueInPsi * testUnitsPerPsi;
        }

        /// <summary>
        /// Reads SENS:TEMP:INT? and takes the first field as degrees Celsius. Only a °F request
        /// converts the value, so 25 becomes 77.0.
        /// </summary>
        public void getAmbientTemperatureReading(string temperatureUnits)
        {

            String queryResult;

            try
            {
                queryResult = queryDUT("SENS:TEMP:INT?");

                Double resultValue;
                string[] queryResultSplit = queryResult.Split(',');

                queryResult = queryResultSplit[0];
                resultValue = Double.Parse(queryResult);

                
                if (temperatureUnits.Contains("°F"))
                {
                    resultValue =  resultValue * 9 / 5 + 32;
                }
                string resultString = String.Format("{0:N1}", resultValue);

                statusPanel.ambientTemperatureMeasurementPanel.readingTextBox.Text = resultString;
                if (!statusPanel.ambientTemperatureMeasurementPanel.readingTextBox.Visible)
                {
                    statusPanel.ambientTemperatureMeasurementPanel.readingTextBox.Visible = true;
                }

                try
                {
                    statusPanel.ambientTemperatureMeasurementPanel.bigDisplayFormObject.bigDisplayTextBox.Text = statusPanel.ambientTemperatureMeasurementPanel.readingTextBox.Text;
                    statusPanel.ambientTemperatureMeasurementPanel.bigDisplayFormObject.unitsLabel.Text = temperatureUnits;
                }
                catch
                {

                }
                statusPanel.ambientTemperatureMeasurementPanel.unitsLabel.Text = temperatureUnits;
            }
            catch (System.Exception e)
            {
                queryResult = "Comms Failure";
                // As a failed pressure read: no stale reading, the gauge marked yellow and missing.
                statusPanel.ambientTemperatureMeasurementPanel.readingTextBox.Text = "---";
                statusPanel.IdLabel.BackColor = System.Drawing.Color.Yellow;
                this.PressureTestPageObject.WelberenGaugeFinderObject.allGaugesAreConnectted = false;
            }
        }

/// <summary>
/// Reads the RTD A input, which is queried as EXT2, while RTD B is EXT1. After any °F conversion, a
/// value below -40 or above 200 is shown as "----", with the same bounds in either unit. On a
/// failed read the panel keeps its previous text and the ID label is left unchanged.
/// </summary>
public void getRTD_A_Reading(string temperatureUnits)
{

    String queryResult;

    try
    {           
        queryResult = queryDUT("SENS:TEMP:EXT2?");
        Double resultValue;
        string[] queryResultSplit = queryResult.Split(',');

        queryResult = queryResultSplit[0];
        resultValue = Double.Parse(queryResult);


        if (temperatureUnits.Contains("°F"))
        {
            resultValue = resultValue * 9 / 5 + 32;
        }
        string resultString = String.Format("{0:N1}", resultValue);

        // The check uses the rounded text parsed back, so 200.04 becomes 200.0 and is still shown.
        double resultValueDouble = double.Parse(resultString);
        if ( resultValueDouble < -40 || resultValueDouble > 200)
        {
            statusPanel.RTD_A_MeasurementPanel.readingTextBox.Text = "----";
        }
        else
        {
            statusPanel.RTD_A_MeasurementPanel.readingTextBox.Text = resultString;
        }

        if (!statusPanel.RTD_A_MeasurementPanel.readingTextBox.Visible)
        {
            statusPanel.RTD_A_MeasurementPanel.readingTextBox.Visible = true;
        }
        try
        {
            statusPanel.RTD_A_MeasurementPanel.bigDisplayFormObject.bigDisplayTextBox.Text = statusPanel.RTD_A_MeasurementPanel.readingTextBox.Text;
            statusPanel.RTD_A_MeasurementPanel.bigDisplayFormObject.unitsLabel.Text = temperatureUnits;
        }
        catch
        {

        }
        statusPanel.RTD_A_MeasurementPanel.unitsLabel.Text = temperatureUnits;
    }
    catch (System.Exception e)
    {
        queryResult = "Comms Failure";
    }
}
/// <summary>
/// Works like getRTD_A_Reading, but reads the EXT1 input and writes to the RTD B panel.
/// </summary>
public void getRTD_B_Reading(string temperatureUnits)
        {

            String queryResult;

            try
            {
                queryResult = queryDUT("SENS:TEMP:EXT1?");

                Double resultValue;
                string[] queryResultSplit = queryResult.Split(',');

                queryResult = queryResultSplit[0];
                resultValue = Double.Parse(queryResult);

              

                if (temperatureUnits.Contains("°F"))
                {
                    resultValue = resultValue * 9 / 5 + 32;
                }
                string resultString = String.Format("{0:N1}", resultValue);
                
                double resultValueDouble = double.Parse(resultString);
                // Same bounds as RTD A, applied to the rounded value in whichever unit was
                // requested.
                if ( resultValueDouble < -40 || resultValueDouble > 200)
                {
                    statusPanel.RTD_B_MeasurementPanel.readingTextBox.Text = "----";
                }
                else
                {
                    statusPanel.RTD_B_MeasurementPanel.readingTextBox.Text = resultString;
                }

                if (!statusPanel.RTD_B_MeasurementPanel.readingTextBox.Visible)
                {
                    statusPanel.RTD_B_MeasurementPanel.readingTextBox.Visible = true;
                }
                try
                {
                    statusPanel.RTD_B_MeasurementPanel.bigDisplayFormObject.bigDisplayTextBox.Text = statusPanel.RTD_B_MeasurementPanel.readingTextBox.Text;
                    statusPanel.RTD_B_MeasurementPanel.bigDisplayFormObject.unitsLabel.Text = temperatureUnits;
                }
                catch
                {

                }
                statusPanel.RTD_B_MeasurementPanel.unitsLabel.Text = temperatureUnits;
            }
            catch (System.Exception e)
            {
                queryResult = "Comms Failure";
            }
        }

/// <summary>
/// Shows a connecting status, probes the device type, and may hand off to the reprogram form, in
/// which case the panel is hidden and the port is dropped from the finder. Otherwise it sets the
/// clock, checks activation and adds panels. celOrFar is the unit given to temperature panels,
/// while the pressure panel takes the unit the device reports.
/// </summary>
public void AddMeasurementPanels(string celOrFar)
        {

            Cursor.Current = Cursors.WaitCursor;
            // DoEvents lets the wait cursor and the status text paint before the blocking serial
            // work starts.
            Application.DoEvents();
            PressureTestPageObject.generalStatusLabel.Text = "Connecting to " + this.Model + " " + this.SerialNumber;
            PressureTestPageObject.generalStatusPanel.Visible = true;

            // Opens the port and sets deviceType; both the firmware file match and the temperature
            // probes below depend on that type.
            determineDeviceType();

            string queryResult;
            string[] queryResultSplit;
            string unitsFromDevice;

            //check the firmware and launch the reprogram form if needed.
            string firmwareStatus = getFirmwareFileNameOrStatus();
            // An empty status means no firmware folder or matching file was found, or the versions
            // are equal or cannot be compared.
            // A ".txt" name means a newer file is available, and any other text is a message to
            // show.
            if (firmwareStatus != "")
            {
                if (!firmwareStatus.Contains(".txt"))
                {
                    MessageBox.Show(firmwareStatus);
                }
                else
                {

                    // The form gets this gauge and its port, and sets its own justReprogrammed
                    // when a reprogram took place.
                    FirmwareWarningForm firmwareWarningFormObject = new FirmwareWarningForm(this,firmwareStatus, serialPort );
                    firmwareWarningFormObject.ShowDialog();

                    if( firmwareWarningFormObject.justReprogrammed)
                    {
                        justReprogrammed = true;
                        PressureTestPageObject.generalStatusPanel.Visible = false;

                        this.statusPanel.Visible = false;
                        Cursor.Current = Cursors.Default;
                        PressureTestPageObject.WelberenGaugeFinderObject.RemoveComPortFromDictionary(this.serialPort.PortName);
                        
                        }
                    }
                }

                if (!justReprogrammed)
                {
                string gaugeType;
                // The reply to this first query is not used.
                string response = this.queryDUT("FACT:ACTI?"); // wakes the sensor up

            	// Writes straight to the port that queryDUT left open.
            	SetTimeOnGauge(); //i.e. set the sensor's time to the computer's time

                // The second comma field of the reply is the code. With no second field the code
                // stays "X", which cannot match a code built from the serial number unless that
                // serial number is a single character that maps to it.
                response = this.queryDUT("FACT:ACTI?");
                	string activationCode =	"X";
                	try
                	{
                		activationCode = response.Split(',')[1];
                	}
                	catch
                	{

                	}
                checkIfDeviceIsActivated(activationCode);

                // The key form is shown once and the entered text is checked again; setup
                // continues whether or not it matches.
                if (!activated)
                {
                    ActivationKeyForm activationKeyForm = new ActivationKeyForm(serialPort);

                    activationKeyForm.ShowDialog();
                    checkIfDeviceIsActivated(activationKeyForm.UpgradeCodeTextBox.Text);

                }

                // The unit text in the MEAS? reply decides the gauge kind: CEL or FAR means a
                // temperature gauge, and anything else means pressure.
                queryResult = this.queryDUT("MEAS?");
                queryResultSplit = queryResult.Split(',');
                unitsFromDevice = queryResultSplit[1];
                if (unitsFromDevice.Contains("CEL") || unitsFromDevice.Contains("FAR"))
                {
                    gaugeType = "Temperature";
                    this.statusPanel.addMeasurementPanel(gaugeType, celOrFar, this);
                }
                else
                {
                    // Both replies are parsed as bare numbers and later feed Get_Resolution in
                    // getPrimaryReading.
                    string resolutionString = this.queryDUT("FACT:RES?");
                    pressureResolutionInPsi = int.Parse(resolutionString);

                    string fullScaleString = this.queryDUT("FACT:FULL?");
                    fullScale = Double.Parse(fullScaleString);

                    // For the first variable across all gauges, this returns true without showing
                    // a dialog.
                    if (wouldYouLikeToRecordThis("Pressure" ) )
                    {
                        gaugeType = "Pressure";
                        this.statusPanel.addMeasurementPanel(gaugeType, unitsFromDevice, this);
                    }
                    

                    try
                    {
                        // Internal temperature is probed only for ETG_WithTemp, Hydro and
                        // Undefined; every other type is marked unsupported without sending a
                        // query.
                        if ( deviceType == deviceTypes.ETG_WithTemp || deviceType == deviceTypes.Hydro ||  deviceType == deviceTypes.Undefined  )
                        {
                            
                        queryResult = this.queryDUT("SENS:TEMP:INT?");
                        queryResultSplit = queryResult.Split(',');
                        queryResult = queryResultSplit[0];
                        // "ailure" matches the failure text that queryDUT returns.
                        if (queryResult.Contains("ailure"))
                        {
                            this.supportsAmbientTemperature = false;


                        }
                        else
                        {
                            this.supportsAmbientTemperature = true;

                                if (wouldYouLikeToRecordThis("Internal Temperature"))
                                {
                                    this.ambientTempEnabled = true;

                                    this.statusPanel.addMeasurementPanel("Internal", celOrFar, this);
                                }
                            }
                        }
                        else
                        {
                            this.supportsAmbientTemperature = false;
                        }
                    }
                    catch (System.Exception e)
                    {
                        this.supportsAmbientTemperature = false;
                    }

                    //get temperature readings
                    if (supportsAmbientTemperature)
                    {

                        // RTD inputs are looked for whenever internal temperature answered,
                        // whether or not it was chosen for recording.
                        try
                        {

                            // RTD A is probed only for Hydro and Undefined devices.
                            if (deviceType == deviceTypes.Hydro||  deviceType == deviceTypes.Undefined )
                            {
                               queryResult = this.queryDUT("SENS:TEMP:EXT2?");
                                queryResultSplit = queryResult.Split(',');
                                queryResult = queryResultSplit[0];
                                if (queryResult.Contains("ailure"))
                                {
                                    this.supportsRTD_A = false;


                                }
                                else
                                {
                                    this.supportsRTD_A = true;
                                    if (wouldYouLikeToRecordThis("Temperature from RTD A "))
                                    {
                                        this.statusPanel.addMeasurementPanel("RTD A", celOrFar, this);
                                    }
                                }

                            }
                            else
                            {
                                this.supportsRTD_A = false;
                            }
                        }
                        catch (System.Exception e)
                        {
                            this.supportsRTD_A = false;
                        }

                        //get temperature readings
                        if (supportsRTD_A)
                        {

                            // RTD B is probed only when RTD A answered.
                            try
                            {
                                queryResult = this.queryDUT("SENS:TEMP:EXT1?");
                                queryResultSplit = queryResult.Split(',');
                                queryResult = queryResultSplit[0];
                                if (queryResult.Contains("ailure"))
                                {
                                    this.supportsRTD_B = false;


                                }
                                else
                                {
                                    this.supportsRTD_B = true;
                                    if (wouldYouLikeToRecordThis("Temperature from RTD B "))
                                    {
                                        this.statusPanel.addMeasurementPanel("RTD B", celOrFar, this);
                                    }
                                }

                            }
                            catch (System.Exception e)
                            {
                                this.supportsRTD_B = false;
                            }
                        }
                    }
                }
                PressureTestPageObject.generalStatusPanel.Visible = false;
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
                // Moves the page's next-panel position down by this panel's height. This line is
                // skipped after a reprogram, because the panel is hidden then.
                PressureTestPageObject.yLocationOfNextGaugeStatusPanel += this.statusPanel.Height;

            }
         
        }

        /// <summary>
        /// Writes daylight-saving mode, time and date to the already open port with 50 ms gaps, and
        /// reads no replies. Numbers are not zero-padded, so 09:05:07 is sent as "SYSTem:TIME
        /// 9,5,7".
        /// </summary>
        private void SetTimeOnGauge()
        {
          
            try
            {

            	
				System.DateTime dateTimeComputer = System.DateTime.Now;

				System.TimeZoneInfo localZone = System.TimeZoneInfo.Local;
				// Converting from Local to Local leaves the time as it was; that local time's
				// daylight-saving flag picks SUM or STAN.
				System.DateTime dateTimeLocal = System.TimeZoneInfo.ConvertTime(dateTimeComputer, System.TimeZoneInfo.Local, localZone);

				Thread.Sleep( 50 );
				if (dateTimeLocal.IsDaylightSavingTime())
				{
					serialPort.WriteLine("SYSTem:DLST SUM");
				}
				else
				{
				
					
					serialPort.WriteLine("SYSTem:DLST STAN");
				}
				Thread.Sleep( 50 );
				serialPort.WriteLine("SYSTem:TIME " + dateTimeLocal.Hour.ToString() + "," + dateTimeLocal.Minute.ToString() + "," + dateTimeLocal.Second.ToString());
				Thread.Sleep(50);
				serialPort.WriteLine("SYSTem:DATE " + dateTimeLocal.Year.ToString() + "," + dateTimeLocal.Month.ToString() + "," + dateTimeLocal.Day.ToString());
				Thread.Sleep(50);
                flushGaugeBuffer();
			}
			catch
				{
					// After any write error the port is closed, and the next queryDUT reopens it.
					if (serialPort.IsOpen) serialPort.Close();
				}
        }


        /// <summary>
        /// Needs an open port. WriteLine appends the port's NewLine, so this sends a carriage
        /// return followed by that NewLine, then waits 50 ms.
        /// </summary>
        public void flushGaugeBuffer()
        {
        	
           
				serialPort.WriteLine("\r");
				Thread.Sleep(50);
			
        }
        
        /// <summary>
        /// Opens the port, retrying once after 50 ms, and leaves it open. It asks STAT:DEV:TYPE?: a
        /// reply containing TEMP means the temperature probe, and any other reply leaves deviceType
        /// as it was. If that fails, LOG:VAR? gives a count where 3 means Hydro, 2 ETG_WithTemp and
        /// 1 ETG; an unparsable reply gives ETG, and any other count leaves deviceType unchanged.
        /// </summary>
        private void determineDeviceType()
        {
            try
            {
                serialPort.Open();
            }
            catch
            {
                Thread.Sleep(50);
                // A second failure to open throws out of this method and out of
                // AddMeasurementPanels.
                serialPort.Open();
            }


            string queryResult;


            try
            {
                flushGaugeBuffer();
                serialPort.DiscardInBuffer();

                try
                {
                    serialPort.WriteLine("STAT:DEV:TYPE?");
                    queryResult = serialPort.ReadTo("\r");
                }
                catch ( System.Exception e)
                { // This would occur on a really old gauge, too early to have this command 

                }
                finally
                {

                    // The finally sends the query again whatever the first try did, and only this
                    // second reply is used. If its read times out, the outer catch falls back to
                    // LOG:VAR?.
                    serialPort.WriteLine("STAT:DEV:TYPE?");
                    queryResult = serialPort.ReadTo("\r");
                   
                }
                
                
 
                if( queryResult.Contains("TEMP"))
                {
                    deviceType = deviceTypes.Hydro_Temp_Probe;
                }
                
            }
            catch ( System.Exception e)
            {

                try
                {
                    serialPort.WriteLine("LOG:VAR?");
                    queryResult = serialPort.ReadTo("\r");


                    // The parsed count is stored in DeviceNumberOfVarariables, which is not
                    // declared in this class.
                    DeviceNumberOfVarariables = int.Parse(queryResult);
                    if (DeviceNumberOfVarariables == 3)
                    {
                        deviceType = deviceTypes.Hydro;
                    }
                    else if (DeviceNumberOfVarariables == 2)
                    {
                        deviceType = deviceTypes.ETG_WithTemp;
                    }
                    else if (DeviceNumberOfVarariables == 1)
                    {
                        deviceType = deviceTypes.ETG;
                    }



                }
                catch ( System.Exception e2)
                {
                    deviceType = deviceTypes.ETG;
                }
            }
            
        }

        /// <summary>
        /// Finds a file in the firmware folder whose name matches this device type and compares the
        /// version at the end of its name with FirmwareRevision. Returns the file's full path when
        /// the file is newer, a message when the device is newer, and an empty string otherwise.
        /// </summary>
        private string getFirmwareFileNameOrStatus()
        {
            string firmwareListSourceDirectory = @"C:\ProgramData\HydroApp\Firmware";
            // With no firmware folder there is nothing to compare.
            try
            {
                // This changes the working directory of the whole process, not only of this call.
                Directory.SetCurrentDirectory(firmwareListSourceDirectory);
            }
            catch (DirectoryNotFoundException)
            {
                return "";
            }
            string[] allAvailableFirmwareList = Directory.GetFiles(firmwareListSourceDirectory);
            string firmwareFileName = "";
            string firmwareStatus = "";

            // When several files match, the one GetFiles lists last is kept. Undefined matches no
            // pattern, so it returns empty.
            foreach (string filename in allAvailableFirmwareList)
            {
                if( deviceType == deviceTypes.ETG )
                {
                    if (filename.Contains("ETG Rev"))
                    {
                        firmwareFileName = filename;
                    }
                }
                else if( deviceType == deviceTypes.ETG_WithTemp)
                {
                    if (filename.Contains("ETG_WithTemp Rev"))
                    {
                        firmwareFileName = filename;
                    }
                }
                else if (deviceType == deviceTypes.Hydro)
                {
                    if (filename.Contains("Hydro Rev"))
                    {
                        firmwareFileName = filename;
                    }
                }
                else if (deviceType == deviceTypes.Hydro_Temp_Probe)
                {
                    if (filename.Contains("HTP Rev"))
                    {
                        firmwareFileName = filename;
                    }
                }
            }
            if (firmwareFileName == "")
            {
                return firmwareStatus;
            }
            // The version is the last space-separated part with its last four characters removed,
            // so a name ending "Hydro Rev 2.15.txt" gives "2.15".
            string[] splitFilenameBySpaces = firmwareFileName.Split(' ');
            string versionPartOfFilename = splitFilenameBySpaces.Last();
            versionPartOfFilename = versionPartOfFilename.Remove(versionPartOfFilename.Count() - 4); //remove ".txt" from end
            double availableFirmwareVersion = 0.0;
            double deviceFirmwareVersion = 0.0;

            // Both versions are written with a dot, whatever the PC's regional settings. If either
            // fails to parse, the versions cannot be compared and nothing is reported.
            try
            {
                deviceFirmwareVersion = double.Parse(FirmwareRevision.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                availableFirmwareVersion = double.Parse(versionPartOfFilename.Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return firmwareStatus;
            }
            // Versions compare as decimal numbers, so 2.15 is newer than 2.1; equal versions leave
            // the status empty.
            if (availableFirmwareVersion > deviceFirmwareVersion)
            {
                {
                    firmwareStatus = firmwareFileName;
                }
            }

            if (availableFirmwareVersion < deviceFirmwareVersion)
            {
                {
                    firmwareStatus = "Your may not be running the latest software."  +
                        "  Please got to www.welberen.example to update the software";

                }
            }
            return firmwareStatus;

        }

        /// <summary>
        /// An exact, case-sensitive match against the code derived from SerialNumber; activated is
        /// set either way.
        /// </summary>
        private void checkIfDeviceIsActivated(string activationCode)
        {
            string keyString = calculateActivationCodeFromSerialNumber().Trim();

            if (activationCode.Equals(keyString))
            {
                activated = true;
            }
            else
            {
                activated = false;
            }


        }

        /// <summary>
        /// Shifts each serial-number character up by 27 minus its position (the first by 27, the
        /// next by 26, and so on), then trims the result. A null SerialNumber throws.
        /// </summary>
        private string calculateActivationCodeFromSerialNumber()
        {
            System.Text.StringBuilder sb = new StringBuilder();

            int countOfOffsetsDone = 0;
            string myResult;
            String myInput = this.SerialNumber;
            foreach (char c in myInput)
            {
                sb.Append((char)(c + 27 - countOfOffsetsDone));
                countOfOffsetsDone++;
            }
            myResult = sb.ToString();
            myResult = myResult.Trim();
            return myResult;
        }

        /// <summary>
        /// Limits recording to six variables across all gauges, using the static count on
        /// PressureTestPage. The first variable is recorded without asking; later ones show a
        /// dialog and take its check box. The count rises only on a yes, and at six a message is
        /// shown and false is returned.
        /// </summary>
        public bool wouldYouLikeToRecordThis(string VariableDescription)
        {
            bool shouldBeRecorded = false;

            if ( PressureTestPage.numberOfVariablesToRecord >= 6)
            {
                System.Windows.Forms.MessageBox.Show("You cannot record more than six variables");
            }
            else
            {

                if (PressureTestPage.numberOfVariablesToRecord == 0)
                {
                    shouldBeRecorded = true;
                }
                else
                {
                    ChooseToRecordVariableForm chooseToRecordVariableFormObject = new ChooseToRecordVariableForm(VariableDescription, this);
                    chooseToRecordVariableFormObject.ShowDialog();

                    shouldBeRecorded = chooseToRecordVariableFormObject.recordCheckBox.Checked;

                }

                if (shouldBeRecorded)
                {
                    PressureTestPage.numberOfVariablesToRecord++;
                }
            }

            return shouldBeRecorded;
        }

        /// <summary>
        /// queryDUT does not throw, so a failed read comes back as its own failure text, trailing
        /// spaces included, rather than through this catch.
        /// </summary>
        public string getPartNumber()
        {
            string partNumber;
            try
            {
                partNumber = this.queryDUT("FACT:PART?");
            }
            catch
            {
                partNumber = "Comms Failure";
            }
            return partNumber;

        }

        /// <summary>
        /// Opens the port if it is closed and waits 50 ms, then sends two carriage returns plus
        /// NewLine and waits another 50 ms.
        /// </summary>
        private void flushGaugeBuffer(SerialPort SerialPort)
       {


            if (!SerialPort.IsOpen)
            {
                SerialPort.Open();
                System.Threading.Thread.Sleep(50);
            }
            SerialPort.WriteLine("\r\r");
            System.Threading.Thread.Sleep(50);

        }

        /// <summary>
        /// Makes up to three tries at writing queryString and reading up to the next carriage
        /// return, and leaves the port open on success. Each failed try costs about one read
        /// timeout plus 500 ms, and after the third the failure text is returned. It never throws,
        /// so callers detect failure by that text.
        /// </summary>
        private string queryDUT(string queryString)
        {
            int loopCounter = 0;
            string queryResult = "";
            do
            {
                try
                {
                    if (!serialPort.IsOpen)
                    {
                        serialPort.Open();
                    }
                    flushGaugeBuffer(serialPort);
                    // Input is discarded after the flush and before the query, so data that
                    // arrived earlier is not taken as this query's reply.
                    serialPort.DiscardInBuffer();
                    serialPort.WriteLine(queryString);
                    queryResult = serialPort.ReadTo("\r");
                    // The break still runs the finally, and the loop then ends, with the reply in
                    // queryResult.
                    break;
                }
                catch (System.Exception ex)
                {
                    queryResult = "Comms Failure  ";
                    // Closed so the next try opens the port afresh: a gauge unplugged and plugged
                    // back in is read again instead of through its lost handle.
                    try { serialPort.Close(); } catch { }
                    System.Threading.Thread.Sleep(500);
                }
                finally
                {
                    loopCounter++;
                }
            } while (loopCounter < 3);

            return queryResult;
        }

        /// <summary>
        /// Splits on commas into make, model, serial number and firmware revision, in that order.
        /// Fields past the fourth are ignored, fewer than four throws IndexOutOfRangeException, and
        /// a null string throws before anything is set.
        /// </summary>
        public void LoadFromString(string RawIdString)
        {
            IDstring = RawIdString.ToString();       // set the string
            String[] items = RawIdString.Split(',');

            //breakup and parse the string
            Make = items[0];
            Model = items[1];
            SerialNumber = items[2];
            FirmwareRevision = items[3];
        }

    }
}
