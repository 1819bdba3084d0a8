using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using System.IO.Ports;
using Microsoft.Win32;
using System.Management;



namespace Hydro_Test_Software
{
    /// <summary>
    /// Gauges are keyed by COM port name. A port becomes a key only after it answers *IDN? without
    /// error, and it stays a key until RemoveComPortFromDictionary drops it.
    /// </summary>
    public class WelberenGaugeFinderClass
    {
        #region creation code

        ManagementObjectSearcher searcher;
        /// <summary>
        /// This one port is used only for identity queries and is repointed at each port before
        /// use.
        /// </summary>
        SerialPort idQuerySerialPort = new SerialPort();
        Dictionary<string, WelberenGaugeClass> portName_GaugeIdDictionary = new Dictionary<string, WelberenGaugeClass>();
        Dictionary<WelberenGaugeClass, GaugeStatusPanelClass> GaugeID_StatusPanelDictionary = new Dictionary<WelberenGaugeClass, GaugeStatusPanelClass>();

        public bool allGaugesAreConnectted;
        public bool timeToUpdateStatusPanels = false;

        private PressureTestPage PressureTestPageObject;

        System.Media.SoundPlayer player = new System.Media.SoundPlayer();

        public WelberenGaugeFinderClass(PressureTestPage InputPressureTestPageObject)
        {
            PressureTestPageObject = InputPressureTestPageObject;
        }

        /// <summary>
        /// Updates the dictionary entries looking for devices that are new, or were previously disconnected
        /// </summary>
        /// <param name="PressureTestPageObject"></param>
        public void manageDeviceDictionaryEntries(PressureTestPage PressureTestPageObject)
        {
            WelberenGaugeClass welberenGaugeObject = new WelberenGaugeClass(PressureTestPageObject);

            List<string> comportsWithMSP430FriendlyNameList = new List<string>();
            comportsWithMSP430FriendlyNameList = getListOfComportsWithMSP430FriendlyName();

            //We try to add any device that isn't already in the dictionary
            foreach (string comportName in comportsWithMSP430FriendlyNameList)
            {
                if (portName_GaugeIdDictionary.ContainsKey(comportName) == false)
                {
                    welberenGaugeObject = findDeviceIDFromComPortName(comportName);

                    // A failed lookup writes the exception text into IDstring, so the port never
                    // becomes a key and is queried again on the next call.
                    if (welberenGaugeObject.IDstring.Contains("Exception") == false)
                    {
                        portName_GaugeIdDictionary.Add(comportName, welberenGaugeObject);
                        // From here on the gauge uses its own serial port. The shared query port
                        // was closed in findDeviceIDFromComPortName.
                        welberenGaugeObject.serialPort.PortName = comportName;

                        //If the ID label is yellow, the status panel is still waiting for its device
                        if (welberenGaugeObject.statusPanel.IdLabel.BackColor == System.Drawing.Color.Yellow)
                        {
                            welberenGaugeObject.statusPanel.IdLabel.Text = welberenGaugeObject.Model + " " + welberenGaugeObject.SerialNumber;
                            welberenGaugeObject.statusPanel.IdLabel.BackColor = WelberenGaugeClass.goGreen;

                            //If the status panel is already on the device panel, we don't need to draw another
                            if (PressureTestPageObject.devicePanel.Controls.Contains(welberenGaugeObject.statusPanel) == false)
                            {
                                // New panels use the X of the no-devices panel and the page's next
                                // Y slot. This method does not advance
                                // yLocationOfNextGaugeStatusPanel.
                                welberenGaugeObject.statusPanel.Location = new System.Drawing.Point(PressureTestPageObject.noDevicesConnectedPanel.Location.X, PressureTestPageObject.yLocationOfNextGaugeStatusPanel);
                                PressureTestPageObject.devicePanel.Controls.Add(welberenGaugeObject.statusPanel);
                                welberenGaugeObject.statusPanel.BringToFront();
                            }
                        }

                        //Measurement panels are loaded even if the device was detected in the wrong port
                        welberenGaugeObject.AddMeasurementPanels(PressureTestPageObject.temperatureUnitsComboBox.Text);

                        //We don't want gauges that were just newly programmed being added to the database counter
                        if (welberenGaugeObject.justReprogrammed)
                        {
                            // A reprogrammed gauge gets its panels but is kept out of
                            // WelberenGaugeList. The flag is cleared, so this applies to one pass
                            // only.
                            welberenGaugeObject.justReprogrammed = false;
                        }
                        else
                        {
                            PressureTestPageObject.WelberenGaugeList.Add(welberenGaugeObject);  //Since this is a device we ALREADY know the serial number for, this boots up the temperature/pressure graphs
                        }

                        //Only one new device is identified per call
                        break;
                    }
                }
            }  // close foreach devicePortName

            //Assume all is well until the end
            allGaugesAreConnectted = true;
            //Finally, we update the connected labels
            //Iterate though the devices in the dictionary
            foreach (var item in portName_GaugeIdDictionary.ToList())
            {
                //Is there a device in the dictionary that doesn't appear in any of the comports with the same name?  
                //If yes, change the label color back to a standard yellow.  So far this only happends if you close an app and attempt to reconnect to the same gauge 
                if (comportsWithMSP430FriendlyNameList.Contains(item.Key) == false)
                {
                    portName_GaugeIdDictionary.TryGetValue(item.Key, out welberenGaugeObject);  //In other words, I ONLY wanted welberenGaugeObject to be set: the rest of the outputs can be ignored
                    welberenGaugeObject.statusPanel.IdLabel.BackColor = System.Drawing.Color.Yellow;
                }
                // Flag missing devices
                if (item.Value.statusPanel.IdLabel.BackColor == System.Drawing.Color.Yellow)
                {
                    allGaugesAreConnectted = false;
                }
            }
        }

        /// <summary>
        /// This method gives the form fast feedback about whether a device is connected in a particular port 
        /// </summary>
        /// <param name="comportName"></param>
        /// <returns></returns>
        public bool checkToSeeIfDeviceAppearsToBeConnected(string comportName)
        {
            // http://stackoverflow.com/questions/3779478/c-sharp-collection-contains-method-does-it-go-through-all-members/3779693#3779693
            bool deviceIsInDictionary = false;
            // Only ports that were identified without error are keys, so a port that answered with
            // an error reads as not connected.
            if (portName_GaugeIdDictionary.Keys.Contains(comportName))
            {
                deviceIsInDictionary = true;
            }

            return (deviceIsInDictionary);
        }

        /// <summary>
        /// This method just exist to throw out stray \r characters clogging up the input buffer, which can cause some stray command errors
        /// </summary>
        /// <param name="SerialPort"></param>
        private void flushGaugeBuffer(SerialPort SerialPort)
        {
            if (!SerialPort.IsOpen)
            {
                SerialPort.Open();
                // Opening adds a 50 ms pause, and the bare line adds another 50 ms before the next
                // command.
                System.Threading.Thread.Sleep(50);
            }
            // WriteLine appends NewLine, "\n" unless it is changed, so the device receives "\r\n".
            SerialPort.WriteLine("\r");
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// This method returns comports that have the word "MSP430" in it's friendly name
        /// </summary>
        /// <returns></returns>
        private List<string> getListOfComportsWithMSP430FriendlyName()
        {
            List<string> portsWithMSP430FriendlyName = new List<string>();
            searcher = new ManagementObjectSearcher("SELECT * FROM WIN32_SERIALPORT");
            string[] portNames = SerialPort.GetPortNames();
            var ports = searcher.Get().Cast<ManagementBaseObject>().ToList();
            searcher.Dispose();
            
            foreach (string portName in portNames)
            {
                var caption = (from n in ports
                             where n["DeviceID"].ToString() == portName.ToString()
                             select n["Caption"].ToString()).FirstOrDefault();

                // A port with no WMI entry falls back to its own name, such as "COM5", which
                // contains none of the keywords and is skipped.
                string desc = caption ?? portName.ToString();

                // These are case-sensitive substring checks, so any port whose caption contains
                // "CDC" or "USB Serial Device" is queried too.
                if (desc.Contains("MSP430") || desc.Contains("CDC") || desc.Contains("USB Serial Device") || desc.Contains("MSP Application UART"))
                {
                    portsWithMSP430FriendlyName.Add(portName);
                }
            }

            return (portsWithMSP430FriendlyName);
        }

        /// <summary>
        /// CLears MSP430s from the portName / ID dictionary when we have disconnnected them
        /// </summary>
        public void RemoveComPortFromDictionary(string portName)
        {
            portName_GaugeIdDictionary.Remove(portName);
        }

        /// <summary>
        /// this method just shows how to go get VID and PID from the registry. 
        /// </summary>
        /// <returns></returns>
        private List<string> getListOfMSP430DeviceComPorts()
        {

            List<string> comportsWithMSP430FriendlyNameList = new List<string>();  //This equates roughly to a list of device ports
            comportsWithMSP430FriendlyNameList = getListOfComportsWithMSP430FriendlyName();

            // http://stackoverflow.com/questions/25285158/c-sharp-get-arduino-port-by-vid-and-pid


            string vendorID = "2047";
            string productID = "0A66";

            string locationInformation;
            string comPort;

            // The dot matches any one character, for example the '&' in a key name like
            // VID_2047&PID_0A66.
            string pattern = string.Format("^VID_{0}.PID_{1}", vendorID, productID);  //This is a regular expression pattern
            Regex _rx = new Regex(pattern, RegexOptions.IgnoreCase);

            List<string> comports = new List<string>();
            RegistryKey rk1 = Registry.LocalMachine;
            // The walk goes Enum, then bus, then the VID/PID key, then the instance, and reads
            // PortName under "Device Parameters".
            RegistryKey rk2 = rk1.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");  //Getting more specific: found it as a node here: SYSTEM/CurrentControlSet/Enum/Usb/VID_2047&PID_0A66/…

            foreach (String s3 in rk2.GetSubKeyNames())
            {
                RegistryKey rk3 = rk2.OpenSubKey(s3);
                foreach (String s in rk3.GetSubKeyNames())
                {
                    if (_rx.Match(s).Success)
                    {
                        RegistryKey rk4 = rk3.OpenSubKey(s);
                        foreach (String s2 in rk4.GetSubKeyNames())
                        {
                            RegistryKey rk5 = rk4.OpenSubKey(s2);
                            locationInformation = (string)rk5.GetValue("LocationInformation");   //Turns out this particular registry value is only useful for USB hubs so this doesn't truly answer my question.  Oh well! http://stackoverflow.com/questions/3317884/how-does-windows-find-a-free-com-port-when-it-enters-a-device-driver-setup

                            RegistryKey rk6 = rk5.OpenSubKey("Device Parameters");  //http://stackoverflow.com/questions/25285158/c-sharp-get-arduino-port-by-vid-and-pid
                            comPort = (string)rk6.GetValue("PortName");

                            //this comcportname list is a pretty good check
                            if (comportsWithMSP430FriendlyNameList.Contains(comPort))
                            {
                                comports.Add(comPort);
                            }
                        }
                    }
                }
            }

            return comports;
        }

        #endregion //End Code

        /// <summary>
        /// This important method creates the object required to impact the database
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        private WelberenGaugeClass findDeviceIDFromComPortName(string portName)
        {
            // A new object is returned on every path. On failure it carries the error text and
            // serial number "0".
            WelberenGaugeClass DeviceObject = new WelberenGaugeClass(PressureTestPageObject);
            try
            {
                // These timeouts limit a silent port to about one second for the write and one for
                // the reply before the catch below takes over.
                idQuerySerialPort.ReadTimeout = 1000;
                idQuerySerialPort.WriteTimeout = 1000;
                idQuerySerialPort.PortName = portName;
                
                if (!idQuerySerialPort.IsOpen)
                {
                    idQuerySerialPort.Open();
                }

                // Bytes already waiting are dropped, so the ReadTo below sees only the reply.
                idQuerySerialPort.DiscardInBuffer();   //Unlike DiscardOutBuffer, this actually does what it's supposed to do
                flushGaugeBuffer(idQuerySerialPort);

                idQuerySerialPort.WriteLine("*IDN?");
                // This reads up to the first carriage return. The \r is consumed and is not part
                // of readString.
                string readString = idQuerySerialPort.ReadTo("\r");
                DeviceObject.LoadFromString(readString);
            }
            catch (Exception x)
            {
                // x.ToString() starts with the exception type name, such as
                // System.TimeoutException, which is what the "Exception" check in
                // manageDeviceDictionaryEntries looks for.
                DeviceObject.IDstring = "@" + portName + " " + x.ToString();
                DeviceObject.SerialNumber = "0";
            }
            finally
            {
                // The query port is closed on every path, so the gauge's own SerialPort can open
                // the same port afterwards.
                if (idQuerySerialPort.IsOpen)
                {
                    idQuerySerialPort.Close();
                }
            }

            return (DeviceObject);
        }
    }
}
