/*
 * Runs the main window of a desktop tool that finds pressure gauges on serial ports, drives them
 * with text commands and pulls their logged memory. A 500 ms timer polls the port list; while
 * nothing is connected it scans candidate ports through CheckForDevices and
 * getRelevantDevicePorts, and ConnectToDevice then reads the gauge's identity, sets its type and
 * compares its firmware with a local folder. Most button handlers open serialPort1, exchange
 * commands, close it again and, after repeated failures, fall back to changeDevice, which resets
 * the window and rescans. Uploaded memory is split into Logging_Run entries at a marker word, and
 * checked runs are serialized to XML documents for import.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO.Ports;
using System.Management;
using System.Xml;
using System.Xml.Serialization;
using Hydro_Test_Software;

namespace Serial_Port_Example
{
    public partial class DataLoggingHomePage : Form
    {
        /// <summary>
        /// Sizes the upload buffer: 262144 bytes is exactly MaximumSizeOf32BitArray words of four
        /// bytes, so Buffer.BlockCopy can copy the whole byte buffer into the word buffer with
        /// nothing left over.
        /// </summary>
        public const uint MaximumSizeOfByteArray = 262144u;
        public const uint MaximumSizeOf32BitArray = 65536u;
        public const uint SizeOfTimeStampInBytes = 12u;
        public static string workingDirectory = @"C:\";
        private static GaugeId LastGaugeId = new GaugeId();

        /// <summary>
        /// Factor that turns a pressure in PSI into each unit by multiplication. Get_Resolution
        /// indexes it by name, so every key must match the strings in
        /// PressureIndexToStringDictionary exactly, including symbols such as ² and °; an unknown
        /// name makes the indexer throw KeyNotFoundException. Cust has factor 1.0 here, the same as
        /// PSI.
        /// </summary>
        public static Dictionary<string, double> PressureConversionDictionary = new Dictionary<string, double>
        {
            {"PSI",    1.0},
            {"BAR",    0.06894757},
            {"mBAR",   68.94757},
            {"Kg/cm²", 0.07030695},
            {"inH20@4°C", 27.6807},
            {"inH20@20°C", 27.7297},
            {"inH20@60°F", 27.70719},
            {"mH20@4°C", 0.7030889},
            {"mH20@20°C", 0.70433},
            {"cmH20@4°C", 70.30889},
            {"cmH20@20°C", 70.433},
            {"mmH20@4°C", 703.0889},
            {"mmH20@20°C", 704.33},
            {"mSW@0°C 3.5%", 0.6838528},
            {"ftH20@4°C", 2.306725 },
            {"ftH20@20°C", 2.310808},
            {"ftH20@60°F", 2.308933},
            {"ftSW@0°C 3.5%", 2.243611},
            {"inHg@0°C", 2.036026},
            {"mmHg@0°C", 51.71507},
            {"KPA",    6.894757},
            {"MPA",    6.894757e-3},
            {"Torr",   51.71507},
            {"Cust",  1.0},
        };
        /// <summary>
        /// Maps a unit index to the key used in PressureConversionDictionary.
        /// BindDataToUnitsComboBox binds this map, so a combo box shows the unit name while its
        /// SelectedValue is the index.
        /// </summary>
        public static Dictionary<int, string> PressureIndexToStringDictionary = new Dictionary<int, string>
        {
            {0, "PSI"},
            {1, "BAR"},
            {2, "mBAR"},
            {3, "Kg/cm²"},
            {4, "inH20@4°C"},
            {5, "inH20@20°C"},
            {6, "inH20@60°F"},
            {7, "mH20@4°C"},
            {8, "mH20@20°C"},
            {9, "cmH20@4°C"},
            {10, "cmH20@20°C"},
            {11, "mmH20@4°C"},
            {12, "mmH20@20°C"},
            {13, "mSW@0°C 3.5%"},
            {14, "ftH20@4°C"},
            {15, "ftH20@20°C"},
            {16, "ftH20@60°F"},
            {17, "ftSW@0°C 3.5%"},
            {18, "inHg@0°C"},
            {19, "mmHg@0°C"},
            {20, "KPA"},
            {21, "MPA"},
            {22, "Torr"},
            {23, "Cust"},

        };

        OpenFileDialog openDataFileDialog;
        AddFreindlyNameForm AddFreindlyNameFormObject;

        /// <summary>
        /// .NET custom numeric format for a given count of decimal places, 0 to 7; the leading #
        /// digits and group separators shrink as the decimals grow.
        /// </summary>
        public static Dictionary<int, string> DecimalFormats = new Dictionary<int, string>()
            {
                {0, "###,##0"},
                {1, "###,##0.0"},
                {2, "##,##0.00"},
                {3, "#,##0.000"},
                {4, "##0.0000"},
                {5, "#0.00000"},
                {6, "0.000000"},
                {7, "0.0000000"}
            };


        /// <summary>
        /// Settings last read from the connected gauge. They are static, so every instance of the
        /// form shares them; uploadButton_Click, determineDeviceType and deviceOptionsButton_Click
        /// write them, and saveSelectedButton_Click copies them into each run it serializes.
        /// </summary>
        public static float DeviceFullScale;
        public static int DeviceResolution;
        public static int DeviceNumberOfVarariables;
        public static float DeviceCustomUnitsFactor;
        public static string DeviceCustomUnitsName;
        public static bool FirstMeasuredQuantityIsTemperature;

        /// <summary>
        /// Picks how many decimals to show in Pressure_Units, given the gauge's full scale in PSI
        /// and the decimals it uses in PSI. The PSI decimals are shifted by the difference in whole
        /// decades between the two full-scale values. For a 100 PSI gauge with Psi_Resolution 2
        /// shown in BAR: 100 * 0.06894757 = 6.894757, the decades are 0 and 2, so Resolution = 2 -
        /// (0 - 2) = 4.
        /// </summary>
        public static int Get_Resolution(string Pressure_Units, double FullScale, int Psi_Resolution)
        {
            int Resolution;
            double FullScaleInSelectedUnits;
            int ii;
            FullScaleInSelectedUnits = (FullScale * PressureConversionDictionary[Pressure_Units]);
            // The int cast truncates toward zero, so a converted full scale between 0.1 and 1
            // counts as decade 0, the same as one between 1 and 10.
            Resolution = Psi_Resolution - ((int)System.Math.Log10(FullScaleInSelectedUnits) - (int)System.Math.Log10(FullScale));
            double FullScaleInCounts = FullScaleInSelectedUnits;
            // FullScaleInCounts is the full scale expressed in counts of the last shown digit.
            // In the BAR example it is 6.894757 * 10^4 = 68947.57. A negative Resolution leaves
            // it unscaled.
            for (ii = 0; ii < Resolution; ii++) FullScaleInCounts *= 10;
            // Outside PSI, the count of last-digit steps is pulled toward the band 10000 to 150000
            // by one decimal either way. In the BAR example 68947.57 lies inside that band, so
            // Resolution stays 4.
            if (Pressure_Units != "PSI")
            {
                if (FullScaleInCounts > 150000) Resolution--;
                else if (FullScaleInCounts < 10000) Resolution++;
            }
            // The result is clamped to 0..4, except that a zero-decimal result with at least
            // 100000 counts becomes -1. For example, 10000 PSI with Psi_Resolution 2 in mBAR gives
            // 689475.7, decades 5 and 4, Resolution 1 and 6894757 counts; the band check lowers it
            // to 0, and this line then returns -1.
            if ((Resolution == 0) && (FullScaleInCounts >= 100000)) Resolution = -1;
            else if (Resolution < 0) Resolution = 0;
            else if (Resolution > 4) Resolution = 4;
            return (Resolution);
        }


        /// <summary>
        /// Index of the run being filled while an upload is parsed, and the number of runs found,
        /// which saveSelectedButton_Click uses as its loop bound.
        /// </summary>
        private uint IndexOfLoggingRuns = 0;
        private uint NumberOfLoggingRuns = 0;
        /// <summary>
        /// 201 separate Logging_Run objects, since Select calls the constructor once per element.
        /// The parser stops at index 199, and HideLoggingSessionPanels walks the first 200.
        /// </summary>
        public Logging_Run[] ArrayOfLoggingRuns = Enumerable.Repeat(0, 201).Select(h => new Logging_Run()).ToArray();
        /// <summary>
        /// Maps a port name such as COM3 to the gauge's make, model and serial number. It is
        /// cleared and refilled on every scan, and bound to portComboBox when more than one gauge
        /// answers.
        /// </summary>
        public Dictionary<string, string> portDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Holds the text no connection until a gauge connects. The disconnect check treats that
        /// value as present, so no disconnect is reported before a first connection.
        /// </summary>
        private string Connected_Comport = ("no connection");
        int ResolutionInChosenUnit = 0;
        public bool WeAreAlreadyConnected = false;
        /// <summary>
        /// Last logging state learned from the gauge or set by the handlers; it decides whether
        /// loggingStateButton_Click sends LOG:START or LOG:STOP.
        /// </summary>
        public bool UnitIsLogging = false;
        public bool DataLimitedTo_100_Samples = false;


        /// <summary>
        /// deviceType stays Undefined until determineDeviceType runs, and
        /// getFirmwareFileNameOrStatus picks no firmware file while it is Undefined.
        /// </summary>
        public enum deviceTypes { Undefined, Hydro, ETG, ETG_WithTemp, Hydro_Temp_Probe };
        /// <summary>
        /// Polling timer that runs on the UI thread. It is created stopped and first enabled in
        /// Form1_Load.
        /// </summary>
        System.Windows.Forms.Timer checkforDisconnectTimer = new System.Windows.Forms.Timer();
        public DataLoggingHomePage()
        {
            InitializeComponent();
            // Sets the window's location to the top-left corner, (0, 0).
            Point P = new Point();
            P.X = 0; P.Y = 0;
            this.Location = P;

            checkforDisconnectTimer.Tick += new EventHandler(checkForConnectDisconnectEvent);
            checkforDisconnectTimer.Interval = 500;
        }

        private string firmwareFileNameOrStatus = "";
        /// <summary>
        /// On each tick, if a gauge is marked connected, checks that its port is still listed;
        /// then, if nothing is connected, scans for gauges. The timer is off for the whole handler,
        /// so no further tick is handled while slow serial probes, dialogs or DoEvents pump
        /// messages, and it is switched back on at the end.
        /// </summary>
        private void checkForConnectDisconnectEvent(object sender, EventArgs e)
        {
            checkforDisconnectTimer.Enabled = false;
            if (WeAreAlreadyConnected)
            {
                string[] ports = SerialPort.GetPortNames();
                // NoPortsAvailable stays true when no port is listed at all, or when
                // Connected_Comport is missing from the list and is not the no connection value;
                // any other case clears it.
                bool NoPortsAvailable = true;
                foreach (string port in ports)
                {
                    if (ports.Contains(Connected_Comport) || Connected_Comport == ("no connection"))
                    {
                        NoPortsAvailable = false;
                    }
                }
                // A lost port resets the window to the not-connected look and disables the device
                // buttons; the same tick then rescans, because WeAreAlreadyConnected is now false.
                if (NoPortsAvailable)
                {
                    WeAreAlreadyConnected = false;
                    makeModelSerialNumberLabel.ForeColor = System.Drawing.Color.Black;
                    makeModelSerialNumberLabel.BackColor = System.Drawing.Color.Yellow;
                    makeModelSerialNumberLabel.Text = "Device Not Connected";
                    uploadDataButton.Enabled = false;
                    deviceOptionsButton.Visible = false;
                    loggingStateButton.Enabled = false;
                    deleteDeviceDataButton.Enabled = false;
                    changeDeviceButton.Enabled = false;
                }
            }
            if (!WeAreAlreadyConnected)
            {
                CheckForDevices();
            }
            checkforDisconnectTimer.Enabled = true;
        }

        /// <summary>
        /// Bound in InitializeComponent to the Click of labelDevicesAvailable; it does nothing.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the unit settings and the device's memory, then splits the memory into logging
        /// runs. A failure re-scans through changeDevice and retries, up to four attempts.
        /// </summary>
        private void uploadButton_Click(object sender, EventArgs e)
        {

            int NumberOfDataBytes = 0;
            uint SessionMarker;
            uint retryCount = 0;
            int IndexOfByteBufferAtStartOfRun = 0;
            uint FirstLoggingRunNotYetFound = 1;
            uint WordIndex = 0;
            int BytesRead = 0;
            // Prefilled with 0xff, so every word past the received data reads 0xffffffff, which
            // the run parser below takes as the end of memory.
            byte[] ByteBuffer = Enumerable.Repeat<byte>(0xff, (int)MaximumSizeOfByteArray).ToArray();
            uint[] DataBuffer = new uint[MaximumSizeOf32BitArray];
            string ResponseFromUnit;
            bool Serial_readerror = true;
            bool NewProtocol = true;
            uploadDataButton.Enabled = false;
            loggingStateButton.Enabled = false;
            deleteDeviceDataButton.Enabled = false;
            changeDeviceButton.Enabled = false;
            // A reply that has no carriage return within 1 s throws TimeoutException, and the
            // outer catch turns that into a retry.
            serialPort1.ReadTimeout = 1000;
            serialPort1.WriteTimeout = 1000;

            // DoEvents lets the window repaint with the wait cursor before the blocking serial
            // exchange starts.
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            while (Serial_readerror)
            {
                Serial_readerror = false;
                try
                {
                    if (!serialPort1.IsOpen)
                    {
                        serialPort1.Open();
                    }

                    if (serialPort1.IsOpen)
                    {
                        saveDataToFilePanel.Visible = false;
                        serialPort1.DiscardInBuffer();
                        serialPort1.DtrEnable = true;
                        serialPort1.RtsEnable = true;
                        UnitIsLogging = false;
                        loggingStateButton.Text = "Start New Session";

                        // Custom unit name and factor are optional: any failure here, including a
                        // parse error, falls back to psi and factor 1 without a retry.
                        try
                        {
                            serialPort1.WriteLine("STAT:CUST:NAME?");
                            ResponseFromUnit = serialPort1.ReadTo("\r");
                            DeviceCustomUnitsName = ResponseFromUnit;
                            serialPort1.WriteLine("STAT:CUST:FACT?");
                            ResponseFromUnit = serialPort1.ReadTo("\r");
                            DeviceCustomUnitsFactor = System.Single.Parse(ResponseFromUnit, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            DeviceCustomUnitsName = "psi";
                            DeviceCustomUnitsFactor = 1;
                        }

                        // Full scale and resolution are required. A timeout or parse error here
                        // reaches the outer catch, which rescans and starts the whole upload
                        // again.
                        serialPort1.WriteLine("LOG:FULLSCALE?");
                        ResponseFromUnit = serialPort1.ReadTo("\r");
                        DeviceFullScale = System.Single.Parse(ResponseFromUnit, CultureInfo.InvariantCulture);
 
                        serialPort1.WriteLine("LOG:RESOLUTION?");
                        ResponseFromUnit = serialPort1.ReadTo("\r");
                        DeviceResolution = Int32.Parse(ResponseFromUnit);

 
                       
                        // A gauge that cannot answer LOG:VAR? is treated as using the older
                        // protocol with one variable, and is later sent LOG:UPLOAD instead of
                        // LOG:UPLOAD:ALL.
                        try
                        {
                            serialPort1.WriteLine("LOG:VAR?");
                            ResponseFromUnit = serialPort1.ReadTo("\r");
                            DeviceNumberOfVarariables = Int32.Parse(ResponseFromUnit);
                        }
                        catch
                        {
                            DeviceNumberOfVarariables = 1;
                            NewProtocol = false;
                        }


                        // A device type reply containing TEMP marks the first measured quantity as
                        // temperature; no reply, or any other reply, leaves it false.
                        try
                        {
                            FirstMeasuredQuantityIsTemperature = false;
                            serialPort1.WriteLine("STAT:DEV:TYPE?");
                            ResponseFromUnit = serialPort1.ReadTo("\r");
                            if (ResponseFromUnit.Contains("TEMP"))
                            {
                               FirstMeasuredQuantityIsTemperature = true;
                            }
                        }
                        catch
                        {
                            FirstMeasuredQuantityIsTemperature = false;
                        }
                        
                        // After the upload command and a 500 ms pause, the first four bytes read
                        // give the count of data bytes that follow. They land at the start of
                        // ByteBuffer and are overwritten by the data.
                        if (NewProtocol)
                        {
                            serialPort1.WriteLine("LOG:UPLOAD:ALL");
                            Thread.Sleep(500);
                            serialPort1.Read(ByteBuffer, 0, 4);
                        }

                        else
                        {
                            serialPort1.WriteLine("LOG:UPLOAD");
                            Thread.Sleep(500);
                            serialPort1.Read(ByteBuffer, 0, 4);
                        }
                        // BitConverter reads the count in the PC's byte order. Zero means nothing
                        // is logged, and NumberOfLoggingRuns and the run list keep their earlier
                        // values.
                        NumberOfDataBytes = BitConverter.ToInt32(ByteBuffer, 0);
                        if (NumberOfDataBytes == 0)
                        {
                            MessageBox.Show("MEMORY IS EMPTY");
                        }
                        else
                        {
                            // A larger count is cut to the 262144-byte buffer, so bytes beyond
                            // that are not read by this loop.
                            if (NumberOfDataBytes > MaximumSizeOfByteArray) NumberOfDataBytes = (int)MaximumSizeOfByteArray;
                            uploadProgressBar.Value = 0;
                            uploadProgressBar.Visible = true;
                            uploadingDataLabel.Visible = true;
                            Application.DoEvents();
                            Stopwatch SilenceStopwatch = new Stopwatch();
                            SilenceStopwatch.Start();
                            // The stopwatch restarts on every byte, so the 10 s limit applies to a
                            // silent gap, not to the whole transfer. A retry reads the data again
                            // from the start of the buffer.
                            BytesRead = 0;
                            while (BytesRead < NumberOfDataBytes)
                            {
                                if (serialPort1.BytesToRead != 0)
                                {
                                    SilenceStopwatch.Restart();
                                    ByteBuffer[BytesRead] = (byte)serialPort1.ReadByte();
                                    BytesRead++;
                                    // Percent done in integer math: 5000 of 20000 bytes gives 25,
                                    // and 100 * 262144 still fits in an int.
                                    uploadProgressBar.Value = 100 * BytesRead / NumberOfDataBytes;
                                    Application.DoEvents();
                                }
                                else if (SilenceStopwatch.ElapsedMilliseconds > 10000)
                                {
                                    throw new System.TimeoutException();
                                }
                            }
                            uploadProgressBar.Visible = false;
                            uploadingDataLabel.Visible = false;
                            Application.DoEvents();

                            // Because the data overwrite the length prefix, SessionMarker is the
                            // first data word. That word matches itself, and every later word of
                            // the same value marks a run boundary.
                            SessionMarker = BitConverter.ToUInt32(ByteBuffer, 0);
                            // Copies the full byte buffer, not just the bytes read, so the parser
                            // also sees the words past the data, which hold the 0xff fill unless
                            // an earlier pass wrote there.
                            Buffer.BlockCopy(ByteBuffer, 0, DataBuffer, 0, ByteBuffer.Length);

                            IndexOfLoggingRuns = 0;
                            WordIndex = 0;
                            IndexOfByteBufferAtStartOfRun = 0;
                            sessionInfoPanel.AutoScrollPosition = new Point(sessionInfoPanel.AutoScrollPosition.X, 0);

                            // Hides the 200 run panels before the parse adds panels for the runs
                            // it finds.
                            HideLoggingSessionPanels();
                            // Worked example with marker M and words M, a, b, M, c, 0xffffffff:
                            // word 0 opens run 0 at byte 0 with size 4; a and b grow it to 12; the
                            // second M closes run 0 and opens run 1 at byte 12 with size 4; c
                            // grows it to 8; the end word closes run 1 and stops, so
                            // NumberOfLoggingRuns becomes 2.
                            while (WordIndex < DataBuffer.Length)
                            {
                                if (((DataBuffer[WordIndex] == SessionMarker)) && (FirstLoggingRunNotYetFound == 1))
                                {
                                    FirstLoggingRunNotYetFound = 0;
                                    ArrayOfLoggingRuns[IndexOfLoggingRuns].LocationInLoggedDataBufferInBytes = IndexOfByteBufferAtStartOfRun;
                                    ArrayOfLoggingRuns[IndexOfLoggingRuns].TotalSizeOfRunInBytes = 4;
                                    sessionInfoPanel.Visible = true;
                                    unsavedDataFilesLabel.Visible = true;
                                    saveDataToFilePanel.Visible = true;
                                }
                                else if (((DataBuffer[WordIndex] == SessionMarker)) && (FirstLoggingRunNotYetFound == 0))
                                {
                                    // Closes the current run: TransferAndProcessByteBuffer gets
                                    // the whole byte buffer with the run index and the last gauge
                                    // identity, and the run's panel is then added to the scrolling
                                    // session panel.
                                    ArrayOfLoggingRuns[IndexOfLoggingRuns].TransferAndProcessByteBuffer(ByteBuffer, IndexOfLoggingRuns, LastGaugeId);
                                    sessionInfoPanel.Controls.Add(ArrayOfLoggingRuns[IndexOfLoggingRuns].LoggingRunSessionInfo);
                                    // At index 199 the run being closed is the 200th; its panel is
                                    // shown and parsing stops, so any later data is not split into
                                    // further runs.
                                    if (IndexOfLoggingRuns < 199) //limited to 200 logging runs
                                    {
                                        IndexOfLoggingRuns++;
                                        ArrayOfLoggingRuns[IndexOfLoggingRuns].LocationInLoggedDataBufferInBytes = IndexOfByteBufferAtStartOfRun;
                                        ArrayOfLoggingRuns[IndexOfLoggingRuns].TotalSizeOfRunInBytes = 4;
                                    }
                                    else
                                    {
                                        ArrayOfLoggingRuns[IndexOfLoggingRuns].LoggingRunSessionInfo.Visible = true;
                                        break;
                                    }



                                }
                                else if (DataBuffer[WordIndex] == 0xffffffff)
                                {
                                    //End of file 
                                    ArrayOfLoggingRuns[IndexOfLoggingRuns].TransferAndProcessByteBuffer(ByteBuffer, IndexOfLoggingRuns, LastGaugeId);
                                    sessionInfoPanel.Controls.Add(ArrayOfLoggingRuns[IndexOfLoggingRuns].LoggingRunSessionInfo);
                                    ArrayOfLoggingRuns[IndexOfLoggingRuns].LoggingRunSessionInfo.Visible = true;
                                    break;
                                }
                                else
                                {
                                    ArrayOfLoggingRuns[IndexOfLoggingRuns].TotalSizeOfRunInBytes += 4;
                                }

                                // IndexOfByteBufferAtStartOfRun always equals WordIndex * 4, the
                                // byte offset of the word examined next.
                                WordIndex++; IndexOfByteBufferAtStartOfRun += 4;
                                // Memory that fills the whole buffer without an end word still has
                                // its last run closed and shown here.
                                if (WordIndex >= DataBuffer.Length)
                                {
                                    ArrayOfLoggingRuns[IndexOfLoggingRuns].TransferAndProcessByteBuffer(ByteBuffer, IndexOfLoggingRuns, LastGaugeId);
                                    sessionInfoPanel.Controls.Add(ArrayOfLoggingRuns[IndexOfLoggingRuns].LoggingRunSessionInfo);
                                    ArrayOfLoggingRuns[IndexOfLoggingRuns].LoggingRunSessionInfo.Visible = true;
                                    break;
                                }
                            }
                            // IndexOfLoggingRuns is the index of the last run closed, so the count
                            // is one more.
                            NumberOfLoggingRuns = IndexOfLoggingRuns + 1;
                        }
                    }
                }
                catch (Exception uploadErr)
                {
                    // Each failure calls changeDevice, which closes the port, rescans and may
                    // reconnect, leaving serialPort1 set to whichever gauge answered; the loop
                    // then starts the whole exchange again from the settings queries.
                    retryCount++;
                    Serial_readerror = true;
                    uploadProgressBar.Visible = false;
                    saveDataToFilePanel.Visible = false;
                    changeDevice();
                    if (retryCount > 3)
                    {
                        MessageBox.Show(uploadErr.ToString());
                        break;
                    }

                }
            }
            // Buttons are re-enabled and the port closed after every outcome, whether the memory
            // was empty, the upload succeeded or the retries ran out; a failing Close is ignored.
            Cursor.Current = Cursors.Default;
            uploadDataButton.Enabled = true;
            loggingStateButton.Enabled = true;
            deleteDeviceDataButton.Enabled = true;
            changeDeviceButton.Enabled = true;
            Application.DoEvents();
            try
            {
                serialPort1.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hides the panels of runs 0 to 199, pumping messages after each one so the window stays
        /// responsive; entry 200 is not touched.
        /// </summary>
        private void HideLoggingSessionPanels()
        {
            int count; ;
            for (count = 0; count < 200; count++)
            {
                ArrayOfLoggingRuns[count].LoggingRunSessionInfo.Visible = false;
                Application.DoEvents();
            }

        }


        /// <summary>
        /// Probes every port whose WMI caption matches a known gauge interface or the F1 string,
        /// asking *IDN? and the logging state. It returns how many answered fully, fills
        /// portDictionary, and leaves serialPort1.PortName at the last port that answered fully.
        /// </summary>
        private int getRelevantDevicePorts()
        {
            int PortCount = 0;
            string[] ports;
            List<ManagementBaseObject> ManagementObjectList;
            string FriendlyNameString, TryToOpenPortResponse;
            string AnsweringPort = null;

            // WMI's Win32_SerialPort list supplies each port's caption, matched to the port name
            // through DeviceID.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM WIN32_SERIALPORT"))
            {
                ports = SerialPort.GetPortNames();
                ManagementObjectList = searcher.Get().Cast<ManagementBaseObject>().ToList();

                // Extra caption text entered through the F1 dialog; it replaces the default text
                // only once the dialog has been opened and has returned a non-empty string.
                FriendlyNameString = "Hopefully a com port will never contain this string";
                if (AddFreindlyNameFormObject != null)
                {
                    if (AddFreindlyNameFormObject.comPortString != null)
                    {
                        if (AddFreindlyNameFormObject.comPortString != "")
                        {
                            FriendlyNameString = AddFreindlyNameFormObject.comPortString;
                        }
                    }
                }
                //The devicePortList just inside the getRelevant Ports function clears the list
                //of valid device ports when getRelevantDevicePorts is called.
                this.portDictionary.Clear();
                foreach (string portName in ports)
                {
                    // A port that WMI does not list falls back to its own name as the description,
                    // so it is probed only if that name contains one of the strings below.
                    var descriptionOfComPort = (ManagementObjectList.Where(p => p["DeviceID"].ToString() == portName.ToString()).Select(q => (q["Caption"].ToString())).FirstOrDefault()) ?? portName.ToString();

                    if (descriptionOfComPort.Contains("(CDC)") || descriptionOfComPort.Contains("USB Serial Device") || descriptionOfComPort.Contains("MSP Application UART1") || descriptionOfComPort.Contains("virtual UART0") || descriptionOfComPort.Contains("Périphérique série USB") || descriptionOfComPort.Contains("TI MSP430 USB") || descriptionOfComPort.Contains(FriendlyNameString))
                    {
                        try
                        {
                            // SerialPort rejects a PortName change while open, so the port is
                            // closed first, and ReadBufferSize must also be set before Open.
                            // 400000 bytes is larger than the 262144-byte upload limit.
                            serialPort1.Close();
                            serialPort1.PortName = portName;
                            serialPort1.BaudRate = 38400;
                            serialPort1.ReadBufferSize = 400000;
                            serialPort1.Open();
                            serialPort1.WriteTimeout = 500;
                            serialPort1.ReadTimeout = 1000;
                            serialPort1.DiscardInBuffer();
                            this.flushGaugeBuffer();
                            // A reply to *IDN? within 1 s confirms a gauge, and the identity it
                            // carries replaces the port's WMI caption in portDictionary.
                            serialPort1.WriteLine("*IDN?");
                            TryToOpenPortResponse = serialPort1.ReadTo("\r");

                            // LastGaugeId is static and shared, so after the scan it holds the
                            // last identity loaded, until ConnectToDevice loads it again.
                            LastGaugeId.LoadFromString(TryToOpenPortResponse);
                            descriptionOfComPort = LastGaugeId.Make + " " + LastGaugeId.Model + " S/N " + LastGaugeId.SerialNumber;
                            this.portDictionary.Add(portName.ToString(), descriptionOfComPort);
                            // The logging state and loggingStateButton caption follow each gauge
                            // that answers, so with several gauges they show the last one probed.
                            UnitIsLogging = GetDataLoggingStatus();
                            if (UnitIsLogging)
                            {
                                this.loggingStateButton.Text = @"Stop Session";
                            }
                            else
                            {
                                this.loggingStateButton.Text = @"Start New Session";
                            }

                            serialPort1.Close();
                            PortCount++;
                            AnsweringPort = portName;
                        }
                        catch
                        {
                            // Any failure on a port, such as a timeout or a port in use, only
                            // skips that port; it is closed if it got opened.
                            if (serialPort1.IsOpen) serialPort1.Close();
                        }
                    }
                }
            }
            if (AnsweringPort != null) serialPort1.PortName = AnsweringPort;
            return PortCount;
        }

        /// <summary>
        /// WriteLine appends the port's NewLine, so the gauge receives a carriage return and a line
        /// ending with no command; the 50 ms pause comes before *IDN? is sent.
        /// </summary>
        public void flushGaugeBuffer()
        {
            serialPort1.WriteLine("\r");
            Thread.Sleep(50);
        }


        public List<XmlDocument> xmlDocumentsToImport = new List<XmlDocument>();

        /// <summary>
        /// Starts the polling timer, whose first tick comes 500 ms later and does the first scan
        /// for gauges. The tooltip delays are in milliseconds.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            String[] CommandLineArguments = System.Environment.GetCommandLineArgs();
        
                this.KeyPreview = true; // sets form to intercept all key strokes
                checkforDisconnectTimer.Enabled = true;
                ToolTip toolTip = new ToolTip();
                toolTip.AutoPopDelay = 10000;
                toolTip.InitialDelay = 1000;
                toolTip.ReshowDelay = 500;
                toolTip.ShowAlways = true;
                toolTip.SetToolTip(this.uploadDataButton, "Uploads data from gauge. Also stops an active logging session.");
                toolTip.SetToolTip(this.loggingStateButton, "Stop an active logging session and/or starts a new logging session using the parameters to the right");
                toolTip.SetToolTip(this.changeDeviceButton, "Changes device if there is more that one device recognized");
                toolTip.SetToolTip(this.deleteDeviceDataButton, "Clears all sessions from the device");
                toolTip.SetToolTip(this.makeModelSerialNumberLabel, "Identifies the device that is currenttly connected");
                toolTip.SetToolTip(this.trackBar1, "Use this track bar to set logging intervals of 1-90 Sec, 2-90 mins or 2-24 hours");
                toolTip.SetToolTip(this.parametersPanel, "The interval and start on alarm options overide the settings on the device when you click the start new session button. These controls are also available in the device.");
                loadVersionText();
        }
        /// <summary>
        /// F1 opens the dialog for an extra port caption only while no gauge is connected; later
        /// scans also probe ports whose caption contains the text entered there.
        /// </summary>
        private void Form1_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "F1")
            {
                if (makeModelSerialNumberLabel.Text == "Device Not Connected")
                {
                    AddFreindlyNameFormObject = new AddFreindlyNameForm();
                    AddFreindlyNameFormObject.ShowDialog();
                }
            }
        }
        
        /// <summary>
        /// Takes the fourth space-separated token of the assembly's full name, trims commas from
        /// it, and shows the text after its first '=' in the title bar; a full name with fewer than
        /// four tokens makes the indexing throw.
        /// </summary>
        private void loadVersionText()
        {

            var assembly = Assembly.GetExecutingAssembly();
            string[] FullNameParts = assembly.FullName.Split(new char[] { ' ' });
            string VersionNumbers = FullNameParts[3];
            VersionNumbers = VersionNumbers.Trim(new char[] { ',' });
            string[] VersionParts = VersionNumbers.Split(new char[] { '=' });
            VersionNumbers = VersionParts[1];

            this.Text = "Pressure Test Data Management Revision: " + VersionNumbers;

        }

        /// <summary>
        /// Returns the number of gauges that answered and sets up the window for three cases: one
        /// gauge is connected at once, several fill the chooser, and none hides the chooser.
        /// </summary>
        private int CheckForDevices()
        {
            int PortCount; // holds number of logging devices attached
            PortCount = getRelevantDevicePorts();
            if (PortCount == 1)
            {
                // This uses the PortName left by getRelevantDevicePorts, the port that answered.
                ConnectToDevice(serialPort1.PortName);
                this.Connected_Comport = serialPort1.PortName;
                this.portComboBox.Visible = false;
                this.labelDevicesAvailable.Visible = false;
                this.btnConnect.Visible = false;
                this.changeDeviceButton.Visible = true;
                this.WeAreAlreadyConnected = true;
            }
            else if (PortCount > 1)
            {

                // The combo box shows the descriptions, and its SelectedValue is the port name
                // that ConnectButton_Click passes to ConnectToDevice. WeAreAlreadyConnected is set
                // although no port is open yet, so the timer does not rescan while the user
                // chooses, unless its disconnect check clears the flag.
                this.portComboBox.DataSource = new BindingSource(this.portDictionary, null);
                this.portComboBox.DisplayMember = "Value";
                this.portComboBox.ValueMember = "Key";
                this.portComboBox.SelectedIndex = 0;
                this.portComboBox.Visible = true;
                this.labelDevicesAvailable.Visible = true;
                this.btnConnect.Visible = true;
                this.WeAreAlreadyConnected = true;
            }
            else
            {
                this.portComboBox.Visible = false;
                this.labelDevicesAvailable.Visible = false;
                this.btnConnect.Visible = false;
                this.WeAreAlreadyConnected = false;
            }

            return PortCount;
        }


        /// <summary>
        /// Opens PortName, reads the identity, shows it, sets deviceType and checks the firmware
        /// folder, making up to four tries. The port is closed at the end of every pass, successful
        /// ones included, because the other handlers call Open themselves and SerialPort.Open
        /// throws on a port that is already open.
        /// </summary>
        private void ConnectToDevice(string PortName)
        {
            string GetIDResponse;
            int tryCount = 0;
            bool GetIDError = true;

            while (GetIDError)
            {
                try
                {
                    GetIDError = false;
                    serialPort1.PortName = PortName;
                    serialPort1.BaudRate = 38400;
                    serialPort1.ReadBufferSize = 400000;
                    serialPort1.Open();
                    serialPort1.ReadTimeout = 1000;
                    serialPort1.WriteTimeout = 1000;
                    Connected_Comport = serialPort1.PortName;
                    serialPort1.DiscardInBuffer();
                    serialPort1.DtrEnable = true;
                    serialPort1.RtsEnable = true;


                    //is the ID, process it
                    serialPort1.WriteLine("*IDN?");
                    GetIDResponse = (serialPort1.ReadTo("\r"));
                    LastGaugeId.LoadFromString(GetIDResponse);
  
                    makeModelSerialNumberLabel.BackColor = System.Drawing.Color.FromArgb(0, 96, 156);
                    makeModelSerialNumberLabel.ForeColor = System.Drawing.Color.White;
                    makeModelSerialNumberLabel.Text = LastGaugeId.Make + "    Model " + LastGaugeId.Model + "    S/N " + LastGaugeId.SerialNumber;

                    uploadDataButton.Enabled = true;
                    deleteDeviceDataButton.Enabled = true;
                    loggingStateButton.Enabled = true;

                    changeDeviceButton.Enabled = true;
                                       
                    // determineDeviceType has to run first, because getFirmwareFileNameOrStatus
                    // chooses the firmware file by deviceType.
                    determineDeviceType();
                    firmwareFileNameOrStatus = getFirmwareFileNameOrStatus(LastGaugeId);
                    // An empty result means nothing to report; text without .txt is a message for
                    // the user; text with .txt is a firmware file path, passed with the still-open
                    // port to the warning dialog.
                    if (firmwareFileNameOrStatus != "")
                    {
                        if (!firmwareFileNameOrStatus.Contains(".txt")) MessageBox.Show(firmwareFileNameOrStatus);
                        else
                        {
                            FirmwareWarningForm firmwareWarningForm = new Hydro_Test_Software.FirmwareWarningForm(LastGaugeId, firmwareFileNameOrStatus, serialPort1);
                            firmwareWarningForm.ShowDialog();

                            // After reprogramming, changeDevice closes the port and rescans, which
                            // may connect again through this method before PortName is changed
                            // here.
                            if (firmwareWarningForm.justReprogrammed)
                            {
                                firmwareWarningForm.justReprogrammed = false;
                                changeDevice();
                                serialPort1.PortName = "invalid";
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one raised by the dialogs or the firmware check,
                    // counts as a failed try. On the fourth, the port is closed, the message is
                    // shown and the method returns.
                    GetIDError = true;
                    tryCount++;
                    if (tryCount > 3)
                    {
                        serialPort1.Close();
                        MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
                serialPort1.Close();
            }
        }

        /// <summary>
        /// Sets the static deviceType. A reply containing TEMP means Hydro_Temp_Probe. Any other
        /// reply, or a failed query, falls back to the variable count.
        /// </summary>
        private void determineDeviceType()
        {
            string DeviceTypeResponse;
            try
            {
                serialPort1.WriteLine("STAT:DEV:TYPE?");
                DeviceTypeResponse = serialPort1.ReadTo("\r");
                if (DeviceTypeResponse.Contains("TEMP"))
                {
                    deviceType = deviceTypes.Hydro_Temp_Probe;
                }
                else
                {
                    // A reply without TEMP is thrown as a FormatException so that it reaches the
                    // same fallback as a timeout.
                    throw new FormatException(DeviceTypeResponse);
                }
            }
            catch
            {
                try
                {
                    serialPort1.WriteLine("LOG:VAR?");
                    DeviceTypeResponse = serialPort1.ReadTo("\r");
                    DeviceNumberOfVarariables = Int32.Parse(DeviceTypeResponse);
                    // This also stores the count in DeviceNumberOfVarariables. 3 variables mean
                    // Hydro, 2 mean ETG_WithTemp and 1 means ETG; any other count leaves
                    // deviceType at its previous value, while a failed query or parse sets ETG.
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
                catch
                {
                    deviceType = deviceTypes.ETG;
                }
            }
        }

        /// <summary>
        /// Returns a firmware file path when the folder holds a newer revision for this device
        /// type. It returns a message when the folder's revision is lower, and "" when they are
        /// equal, either version fails to parse, or the folder (or a file for this type) is missing.
        /// </summary>
        private string getFirmwareFileNameOrStatus(GaugeId GaugeIdObject)
        {
            string FileNameOrStatus;
            string FirmwarePath = "C:\\ProgramData\\HydroApp\\Firmware";

            // With no firmware folder there is nothing to compare.
            try
            {
                // SetCurrentDirectory serves as the existence check and also changes the process's
                // current directory. Only DirectoryNotFoundException is caught here; other errors
                // reach the catch in ConnectToDevice.
                System.IO.Directory.SetCurrentDirectory(FirmwarePath);
            }
            catch (DirectoryNotFoundException)
            {
                return "";
            }
            string[] filePaths = Directory.GetFiles(FirmwarePath);
            string FirmwareFilePath = "";
            string[] SpaceParsedArray;
            string FirmwareFileVersionString = "";
            double FirmwareFileVersion;
            double FirmwareVersionInUnit;

            // If several files match the device type, the last one in GetFiles order is used. The
            // tags do not overlap: ETG Rev does not occur inside ETG_WithTemp Rev, because the
            // underscore stands where the space would be.
            foreach (string filePath in filePaths)
            {
                if (deviceType == deviceTypes.ETG)
                {
                    if (filePath.Contains("ETG Rev"))
                    {
                        FirmwareFilePath = (filePath);
                    }

                }
                else if (deviceType == deviceTypes.ETG_WithTemp)
                {
                    if (filePath.Contains("ETG_WithTemp Rev"))
                    {
                        FirmwareFilePath = (filePath);
                    }

                }
                else if (deviceType == deviceTypes.Hydro)
                {
                    if (filePath.Contains("Hydro Rev"))
                    {
                        FirmwareFilePath = (filePath);
                    }


                }
                else if (deviceType == deviceTypes.Hydro_Temp_Probe)
                {

                    if (filePath.Contains("HTP Rev"))
                    {
                        FirmwareFilePath = (filePath);
                    }

                }
            }

            // With no file for this type there is nothing to compare.
            if (FirmwareFilePath == "") return "";
            // The last space-separated token of the path, minus its last four characters, is the
            // version. For example, "...\HTP Rev 2.15.txt" gives "2.15".
            SpaceParsedArray = (FirmwareFilePath.Split(new char[] { ' ' }));
            FirmwareFileVersionString = (SpaceParsedArray.Last());
            FirmwareFileVersionString = FirmwareFileVersionString.Remove(FirmwareFileVersionString.Count() - 4);
            FirmwareVersionInUnit = 0.0;
            FirmwareFileVersion = 0.0;
            // Both versions are written with a dot, whatever the PC's regional settings. If either
            // fails to parse, the versions cannot be compared and nothing is reported.
            try
            {
                FirmwareVersionInUnit = double.Parse(GaugeIdObject.FirmwareRevision.Trim(), CultureInfo.InvariantCulture);
                FirmwareFileVersion = double.Parse(FirmwareFileVersionString.Trim(), CultureInfo.InvariantCulture);
            }
            catch 
            {
                return "";
            }
            FileNameOrStatus = ("");
            // Versions compare as decimal numbers: a file at 2.15 against a unit at 2.10 returns
            // the path, and against 2.20 returns the message. In the same way 2.9 counts as newer
            // than 2.10.
            if (FirmwareFileVersion > FirmwareVersionInUnit)
            {
                FileNameOrStatus = (FirmwareFilePath);
            }

            if (FirmwareFileVersion < FirmwareVersionInUnit)
            {
                FileNameOrStatus = ("Your may not be running the latest software.  Please got to www.welberen.com to update the software");
            }
            return (FileNameOrStatus);

        }
        /// <summary>
        /// Connects to the port chosen in portComboBox. The buttons are enabled after
        /// ConnectToDevice returns, whether or not it connected, and the panel of an earlier
        /// upload's runs is hidden.
        /// </summary>
        private void ConnectButton_Click(object sender, EventArgs e)
        {

            btnConnect.Visible = false;
            changeDeviceButton.Visible = true;
            ConnectToDevice((string)this.portComboBox.SelectedValue);

            portComboBox.Visible = false;
            labelDevicesAvailable.Visible = false;
            btnConnect.Visible = false;
            uploadDataButton.Enabled = true;
            deleteDeviceDataButton.Enabled = true;
            loggingStateButton.Enabled = true;
            saveDataToFilePanel.Visible = false;
           
            Application.DoEvents();
        }

        /// <summary>
        /// The timer is stopped so a tick cannot start its own scan while changeDevice rescans.
        /// </summary>
        private void changeDeviceButton_Click(object sender, EventArgs e)
        {
            checkforDisconnectTimer.Stop();
            changeDevice();
            checkforDisconnectTimer.Start();

        }
        /// <summary>
        /// Resets the window to the not-connected state, closes the port, waits 500 ms and rescans.
        /// With exactly one gauge, CheckForDevices reconnects; with any other count the chooser
        /// controls are shown again. The handlers also call this as their recovery step after
        /// repeated serial failures.
        /// </summary>
        private void changeDevice()
        {
            unsavedDataFilesLabel.Visible = false;
            saveDataToFilePanel.Visible = false;
            changeDeviceButton.Visible = false;
            uploadDataButton.Enabled = false;
            deleteDeviceDataButton.Enabled = false;
            loggingStateButton.Enabled = false;
            deviceOptionsButton.Visible = false;
            // Clearing WeAreAlreadyConnected lets the timer rescan on a later tick if this scan
            // finds nothing.
            WeAreAlreadyConnected = false;
            btnConnect.Visible = true;

            try
            {
                deviceOptionsButton.Visible = false;
                serialPort1.Close();
                makeModelSerialNumberLabel.ForeColor = System.Drawing.Color.Black;
                makeModelSerialNumberLabel.BackColor = System.Drawing.Color.Yellow;
                makeModelSerialNumberLabel.Text = "Device Not Connected";
            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            Thread.Sleep(500);
            if (CheckForDevices() != 1)
            {
                portComboBox.Visible = true;
                labelDevicesAvailable.Visible = true;
                btnConnect.Visible = true;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Closes the port when the window closes, including the Close at the end of
        /// saveSelectedButton_Click.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (serialPort1.IsOpen) serialPort1.Close();
        }

        /// <summary>
        /// Fills any units combo box from PressureIndexToStringDictionary: the unit names are
        /// shown, SelectedValue is the int index, and DropDownList stops free typing, so only
        /// listed units can be chosen.
        /// </summary>
        public static void BindDataToUnitsComboBox(ComboBox unitsComboBox)
        {
            unitsComboBox.DataSource = new BindingSource(PressureIndexToStringDictionary, null);
            unitsComboBox.DisplayMember = "Value";
            unitsComboBox.ValueMember = "Key";
            unitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Serializes each checked run of the last upload into xmlDocumentsToImport, reports how
        /// many there were, and closes the window. The new list replaces the earlier one and stays
        /// on the form after Close.
        /// </summary>
        private void saveSelectedButton_Click(object sender, EventArgs e)
        {
            uint CheckedSessionIndex = 0;
            int RunIndex,ImportedCount;
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();

            RunIndex = 0;
            ImportedCount = 0;

                xmlDocumentsToImport = new List<XmlDocument>();
                while (RunIndex < NumberOfLoggingRuns)
                    {
                        if (ArrayOfLoggingRuns[RunIndex].LoggingRunSessionInfo.checkbox.Checked)
                        {
                            // The run's own SessionIndex, not RunIndex, picks the array entry that
                            // is updated and serialized.
                            CheckedSessionIndex = ArrayOfLoggingRuns[RunIndex].SessionIndex;
                            // Before it is serialized, the run takes its starting units as its
                            // final units, along with the static device settings read during the
                            // upload.
                            ArrayOfLoggingRuns[CheckedSessionIndex].FinalPressureUnits = ArrayOfLoggingRuns[CheckedSessionIndex].Header.InitialPressureUnits;
                            ArrayOfLoggingRuns[CheckedSessionIndex].ResolutionInChosenUnit = DeviceResolution;
                            ArrayOfLoggingRuns[CheckedSessionIndex].DeviceNumberOfVarariables = DeviceNumberOfVarariables;
                            ArrayOfLoggingRuns[CheckedSessionIndex].FirstMeasuredQuantityIsTemperature = FirstMeasuredQuantityIsTemperature;

                            if (CreateBinaryFile(CheckedSessionIndex)) ImportedCount++;
                        }
                        RunIndex++;
                        CheckedSessionIndex++;
                    }

                    // With no checked run a hint is shown, but the window still closes.
                    if (ImportedCount > 1)
                    {
                        MessageBox.Show("Imported " + ImportedCount.ToString() + " sessions");
                    }
                    else if (ImportedCount == 1)
                    {
                        MessageBox.Show("Imported " + ImportedCount.ToString() + " session");
                    }
                    else
                    {
                        MessageBox.Show("Check off the box next to the session(s) you want to import");
                    }

 
                Cursor.Current = Cursors.Default;
                Close();
        }  

        /// <summary>
        /// Serializes the run and appends the document to xmlDocumentsToImport. It returns true in
        /// every case, so ImportedCount counts each checked run, even one whose serialization gave
        /// an empty document.
        /// </summary>
        private bool CreateBinaryFile(uint SessionIndex)
        {           
            uint count= SessionIndex + 1;

            string filename = ArrayOfLoggingRuns[SessionIndex].LoggingRunSessionInfo.filenameTextbox.Text + ".dat"; 
            bool FileIsCreated = true;          

            XmlDocument xmlDocument = SerializeObject(ArrayOfLoggingRuns[SessionIndex]);
            xmlDocumentsToImport.Add(xmlDocument);

            return (FileIsCreated);
        }


        /// <summary>
        /// Serializes with XmlSerializer into memory and loads the result into an XmlDocument. Null
        /// input or any serialization error gives an empty document rather than an exception, and
        /// its null DocumentElement is the only sign of failure.
        /// </summary>
        public XmlDocument SerializeObject<T>(T serializableObject)
        {
            XmlDocument xmlDocument = new XmlDocument();
            if (serializableObject == null)
            {
                return xmlDocument;             //on error return empty object
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(serializableObject.GetType());
                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.Serialize(stream, serializableObject);
                    stream.Position = 0;
                    xmlDocument.Load(stream);
                }

            }
            catch (Exception)   //error occured
            {
                return xmlDocument;
            }
            return xmlDocument;
        }




        /// <summary>
        /// Loads a Logging_Run from an XML file. An empty name, a missing or malformed file, or XML
        /// that does not fit the type all give null, since every exception is swallowed. The file
        /// is parsed with no resolver, then parsed again from its text with DTDs prohibited, so a
        /// document carrying a DTD also yields null.
        /// </summary>
        public static Logging_Run DeSerializeLoggingRunObject(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) { return null; }

            Logging_Run objectOut = null;

            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(fileName);
                String XmlizedString = document.OuterXml;

                using (StringReader read = new StringReader(XmlizedString))
                {
                    Type outType = typeof(Logging_Run);

                    XmlSerializer serializer = new XmlSerializer(outType);
                    using (XmlReader reader = new XmlTextReader(read) { DtdProcessing = DtdProcessing.Prohibit })
                    {
                        objectOut = (Logging_Run)serializer.Deserialize(reader);
                        reader.Close();
                    }
                    read.Close();
                }
            }
            catch (Exception)
            {
            }

            return objectOut;
        
        }
        /// <summary>
        /// Works like the file overload but starts from a loaded document; a null document throws
        /// inside the try and also yields null.
        /// </summary>
        public static Logging_Run DeSerializeLoggingRunObject(XmlDocument xmlDocument)
        {
            Logging_Run objectOut = null;

            try
            {
                String XmlizedString = xmlDocument.OuterXml;

                using (StringReader read = new StringReader(XmlizedString))
                {
                    Type outType = typeof(Logging_Run);

                    XmlSerializer serializer = new XmlSerializer(outType);
                    using (XmlReader reader = new XmlTextReader(read) { DtdProcessing = DtdProcessing.Prohibit })
                    {
                        objectOut = (Logging_Run)serializer.Deserialize(reader);
                        reader.Close();
                    }
                    read.Close();
                }
            }
            catch (Exception)
            {
            }

            return objectOut;

        }




        /// <summary>
        /// A LOG:QUERY reply starting with 1 means the gauge is logging. A timeout, or an empty
        /// reply that makes ResponseString[0] throw, reaches the caller, and getRelevantDevicePorts
        /// then skips the port.
        /// </summary>
        private bool GetDataLoggingStatus()
        {
            bool LoggingState = false;
            serialPort1.WriteLine("LOG:QUERY");
            string ResponseString = (serialPort1.ReadTo("\r"));
            if (ResponseString[0] == '1') LoggingState = true;
            return LoggingState;
        }

        private void portComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends LOG:DELETE and reports whether the gauge answered ACK. It opens the closed port
        /// itself, makes up to four tries before falling back to changeDevice, and closes the port
        /// at the end of every pass.
        /// </summary>
        private void deleteDeviceDataButton_Click(object sender, EventArgs e)
        {
            string CommunicationResponse;
            bool CommunicationError = true;
            int tryCount = 0;

            while (CommunicationError)
            {
                try
                {
                    CommunicationError = false;
                    serialPort1.Open();
                    if (serialPort1.IsOpen)
                    {
                        uploadDataButton.Enabled = false;
                        deviceOptionsButton.Visible = false;
                        loggingStateButton.Enabled = false;
                        deleteDeviceDataButton.Enabled = false;
                        saveDataToFilePanel.Visible = false;
                        serialPort1.DiscardInBuffer();
                        serialPort1.DtrEnable = true;
                        serialPort1.RtsEnable = true;

                        serialPort1.WriteLine("LOG:DELETE");
                        CommunicationResponse = serialPort1.ReadTo("\r");
                        if (CommunicationResponse == "ACK")
                        {
                            loggingStateButton.Text = "Stop Session";
                            UnitIsLogging = true;
                        }

                        Thread.Sleep(200);
                        MessageBox.Show(CommunicationResponse == "ACK" ? "MEMORY IS EMPTY" : "MEMORY WAS NOT DELETED");

                        // Whatever the reply, the unit ends up marked as not logging, with the
                        // Start New Session caption.
                        UnitIsLogging = false;
                        loggingStateButton.Text = "Start New Session";
                        uploadDataButton.Enabled = true;
                        loggingStateButton.Enabled = true;
                        deleteDeviceDataButton.Enabled = true;
                    }
                }
                catch
                {
                    CommunicationError = true;
                    tryCount++;
                    if (tryCount > 3)
                    {
                        changeDevice();
                        return;
                    }
                }
                serialPort1.Close();
            }
        }

        /// <summary>
        /// Toggles logging: when UnitIsLogging is false it sends LOG:START with the interval in
        /// seconds, otherwise LOG:STOP. Failures get the same four tries before changeDevice as the
        /// other handlers.
        /// </summary>
        private void loggingStateButton_Click(object sender, EventArgs e)
        {

            UInt32 period;
            bool Serial_readerror = true;
            string CommunicationResponse;
            int tryCount =0;
            while (Serial_readerror)
            {
                try
                {
                    Serial_readerror = false;
                    serialPort1.Open();
                    if (serialPort1.IsOpen)
                    {
                        saveDataToFilePanel.Visible = false;
                        uploadDataButton.Enabled = false;
                        deviceOptionsButton.Visible = false;
                        loggingStateButton.Enabled = false;
                        deleteDeviceDataButton.Enabled = false;

                        serialPort1.DiscardInBuffer();
                        serialPort1.DtrEnable = true;
                        serialPort1.RtsEnable = true;
                   
                        if (!this.UnitIsLogging)
                        {

                            // intervalTextBox is read-only and written by trackBar1_Scroll, so it
                            // holds a whole number; it is turned into seconds here, for example 5
                            // Mins into 300 and 3 Hours into 10800.
                            period = System.Convert.ToUInt32(intervalTextBox.Text);
                            if (loggingIntervalUnits.Text == "Mins") period *= 60;
                            else if (loggingIntervalUnits.Text == "Hours") period *= 3600;
                            serialPort1.WriteLine("LOG:START " + period.ToString());
                            CommunicationResponse = (serialPort1.ReadTo("\r"));
  
                            // ACK starts logging, while FULL and LIMIT are reported to the user;
                            // any other reply leaves the state and caption as they were.
                            if (CommunicationResponse == "ACK")
                            {
                                loggingStateButton.Text = "Stop Session";
                                UnitIsLogging = true;
                            }
                            else if (CommunicationResponse == "FULL")
                            {
                                UnitIsLogging = false;
                                loggingStateButton.Text = "Start New Session";
                                MessageBox.Show("Memory is full");
                            }
                            else if (CommunicationResponse == "LIMIT")
                            {
                                UnitIsLogging = false;
                                loggingStateButton.Text = "Start New Session";
                                MessageBox.Show("Session limit exceeded");
                            }
                        }
                        else
                        {
                            // The reply to LOG:STOP is read but not checked, and the unit is
                            // marked as stopped.
                            serialPort1.WriteLine("LOG:STOP");
                            CommunicationResponse = (serialPort1.ReadTo("\r"));
                            loggingStateButton.Text = "Start New Session";
                            UnitIsLogging = false;
                        }

                        Thread.Sleep(200);

                        uploadDataButton.Enabled = true;
                        loggingStateButton.Enabled = true;
                        deleteDeviceDataButton.Enabled = true;
                    }
                }
                catch
                {
                    // After a failure the buttons stay disabled; the next pass reopens the port,
                    // and after the fourth failure changeDevice resets the window.
                    Serial_readerror = true;
                    tryCount++;
                    if (tryCount > 3)
                    {
                        changeDevice();
                        return;
                    }
                }

                try
                {
                    serialPort1.Close();
                }
                catch
                {
                }

            }
        }


        /// <summary>
        /// Maps the slider's 1 to 267 onto an interval: 1–90 give 1–90 Secs; 91–179 give 2–90 Mins
        /// (91 gives 2, 179 gives 90); 180–267 give 2–24 Hours through integer division by four, so
        /// 180 gives 2, 183 gives 3 and 267 gives 24.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            if (trackBar1.Value > 179)
            {
                intervalTextBox.Text = (((trackBar1.Value - 179) / 4) + 2).ToString();
                loggingIntervalUnits.Text = "Hours";
            }
            else if (trackBar1.Value > 90)
            {
                intervalTextBox.Text = ((trackBar1.Value - 90) + 1).ToString();
                loggingIntervalUnits.Text = "Mins";
            }
            else
            {
                intervalTextBox.Text = trackBar1.Value.ToString();
                loggingIntervalUnits.Text = "Secs";
            }

        }

        private void uploadProgressBar_Click(object sender, EventArgs e)
        {

        }






        /// <summary>
        /// Reads the custom unit name and factor, opens deviceOptionsForm with them, and, if the
        /// dialog asks for it, writes new values back and switches the gauge to custom units.
        /// Timeouts are raised to 5 s for both phases.
        /// </summary>
        private void deviceOptionsButton_Click(object sender, EventArgs e)
        {
            string CustomUnitsResponse = "";
            bool sendError = true;


            serialPort1.ReadTimeout = 5000;
            serialPort1.WriteTimeout = 5000;


            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            deviceOptionsButton.Enabled = false;       
            // The read loop runs once: a failure shows the exception, calls changeDevice and
            // leaves the loop, and the dialog then still opens with whatever the static fields
            // held.
            while (sendError)
            {
                sendError = false;

                try
                {
                    serialPort1.Open();
                    if (serialPort1.IsOpen)
                    {
                            serialPort1.DiscardInBuffer();
                            serialPort1.DtrEnable = true;
                            serialPort1.RtsEnable = true;

                            serialPort1.WriteLine("STAT:CUST:NAME?");
                            CustomUnitsResponse = (serialPort1.ReadTo("\r"));
                            DeviceCustomUnitsName = CustomUnitsResponse;
                            serialPort1.WriteLine("STAT:CUST:FACT?");
                            CustomUnitsResponse = (serialPort1.ReadTo("\r"));
                            DeviceCustomUnitsFactor = System.Single.Parse(CustomUnitsResponse, CultureInfo.InvariantCulture);
                    }
 
                }
                catch (Exception ex1)
                {
                    MessageBox.Show(ex1.ToString());
                    sendError = true;
                    uploadProgressBar.Visible = false;
                    saveDataToFilePanel.Visible = false;
                    changeDevice();
                    break;
                }

            }
            Cursor.Current = Cursors.Default;
            Application.DoEvents();

            try
            {
                serialPort1.Close();
            }
            catch
            {
               
            }


            deviceOptionsForm devOptionsForm
                 = new deviceOptionsForm(DeviceCustomUnitsName, DeviceCustomUnitsFactor);
            devOptionsForm.ShowDialog();

            serialPort1.ReadTimeout = 5000;
            serialPort1.WriteTimeout = 5000;



            // The dialog's sendDataToDevice decides whether the write loop runs at all.
            sendError = devOptionsForm.sendDataToDevice;
            int sendCount = 0;

            while (sendError)
            {
                try
                {
                    sendError = false;
                    serialPort1.Open();
                    if (serialPort1.IsOpen)
                    {
  
                        // Each write is followed by a 500 ms pause and no replies are read, so
                        // only an exception from Open or a write triggers a retry, up to four
                        // tries before changeDevice.
                        serialPort1.WriteLine("FACT:CASE OFF"); // SEND CASE OFF TO ALLOW DECIMAL
                        Thread.Sleep(500);
                        serialPort1.WriteLine("STAT:CUST:NAME " + devOptionsForm.customUnitsName.Trim());
                        Thread.Sleep(500);
                        serialPort1.WriteLine("STAT:CUST:FACT " + devOptionsForm.customUnitsFactor.ToString());
                        Thread.Sleep(500);
                        serialPort1.WriteLine("FACT:CASE ON");
                        Thread.Sleep(500);
                        serialPort1.WriteLine("STAT STORE");
                        Thread.Sleep(500);
                        serialPort1.WriteLine("STAT:UNIT CUST");
                    }

                }
                catch (Exception)
                {
                    sendError = true;
                    sendCount++;
                    if (sendCount > 3)
                    {
                        changeDevice();
                        return;
                    }

                }

                try
                {
                    serialPort1.Close();
                }
                catch
                {
                }

            }
        }

        private void DataLoggingHomePage_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
    }
}
