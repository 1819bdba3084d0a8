using System;

namespace Hydro_Test_Software
{
    /// <summary>
    /// The identity a device gives in answer to *IDN?. Public fields, so it is XML-serialised
    /// inside each Logging_Run.
    /// </summary>
    [Serializable]
    public class GaugeId
    {
        public string Make;
        public string Model;
        public string SerialNumber;
        public string FirmwareRevision;

        /// <summary>
        /// Splits "make,model,serial,firmware" as WelberenGaugeClass.LoadFromString does. Fewer than
        /// four fields throw IndexOutOfRangeException, so a bad reply fails the caller's attempt.
        /// </summary>
        public void LoadFromString(string RawIdString)
        {
            String[] items = RawIdString.Split(',');

            Make = items[0];
            Model = items[1];
            SerialNumber = items[2];
            FirmwareRevision = items[3];
        }
    }
}
