// Stands in for WMI's System.Management (ManagementObjectSearcher, ManagementObjectCollection,
// ManagementBaseObject), which Mono leaves hollow. It answers only what the program asks:
// "SELECT * FROM Win32_SerialPort", built from the machine's serial ports as Mono lists them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>
        /// One Win32_SerialPort object per port SerialPort.GetPortNames() lists: DeviceID is that
        /// port name, Caption describes the port by its kind, as Windows names such ports.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            if (!Regex.IsMatch(queryString, @"^\s*SELECT\s+\*\s+FROM\s+WIN32_SERIALPORT\s*$", RegexOptions.IgnoreCase))
                throw new NotSupportedException("Only SELECT * FROM Win32_SerialPort is answered here: " + queryString);

            var objects = new List<ManagementBaseObject>();
            foreach (string port in SerialPort.GetPortNames())
            {
                string device = port.Substring(port.LastIndexOf('/') + 1);
                string caption;
                if (device.StartsWith("ttyACM")) caption = "USB Serial Device (" + port + ")";
                else if (device.StartsWith("ttyUSB")) caption = "USB Serial Converter (" + port + ")";
                else caption = "Communications Port (" + port + ")";
                var properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { { "DeviceID", port }, { "Caption", caption } };
                objects.Add(new ManagementBaseObject(properties));
            }
            return new ManagementObjectCollection(objects);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementBaseObject> objects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        /// <summary>A property by name, as WMI gives it (names are not case-sensitive).</summary>
        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }
}
