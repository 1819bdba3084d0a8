/*
 * Decodes and reshapes data-logging runs read from a gauge. Logging_Header turns a 24-byte run
 * header into a sample period, alarm limits, unit and flag bits and a start date, and can write a
 * rounded start date back into those bytes. Logging_Run copies one run's header and readings out
 * of a larger buffer. It keeps the readings both as raw bytes and as the same bytes viewed as
 * 32-bit floats, finds the run's end time by scanning for time-stamp packets, and trims the run to
 * a chosen time window. XML keeps the raw buffers, the sizes and the device settings; the parsed
 * header fields, the float view and the end time are left out and are rebuilt by
 * ProcessByteBufferFromFile.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using Data_Management_Software;
using Serial_Port_Example;


namespace Hydro_Test_Software
{
    [Serializable]
    public class Logging_Header
    {
        /// <summary>
        /// Raw header bytes, filled with 0xFF until a run is copied in; this is the form stored in
        /// XML, and every parsed field below comes from it through ProcessByteBuffer.
        /// </summary>
        public byte[] ByteBuffer = Enumerable.Repeat((byte)0xFF, (int)SizeInBytes).ToArray();





        [XmlIgnore]
        public float FourByteSignature;
        [XmlIgnore]
        public long SamplePeriodInSeconds;
        [XmlIgnore]
        public float LoAlarmValue, HiAlarmValue;
        /// <summary>
        /// Masks for bit 7 (0x80) and bit 6 (0x40) of the units word; ProcessByteBuffer clears both
        /// bits to leave the pressure unit code.
        /// </summary>
        [XmlIgnore]
        public short PressureTempUnitsWord, FarenheitBit = 1 << 7, ExternalAmbientBit = 1 << 6;
        [XmlIgnore]
        public int InitialPressureUnits;
        [XmlIgnore]
        public bool TempMeasuredInFarenheit = false;
        [XmlIgnore]
        public bool ExternalAmbient = false;
        [XmlIgnore]
        public byte Seconds, Minutes, Hours, DayOfTheMonth, Month, YearsSince2000;
        [XmlIgnore]
        public int Year;


        /// <summary>
        /// One day before 2000-01-01, so adding a day-of-month N lands on January N, 2000, before
        /// the month and year offsets are added.
        /// </summary>
        [XmlIgnore]
        public DateTime BaseTimeStamp = new DateTime(1999, 12, 31, 0, 0, 0);
        [XmlIgnore]
        public DateTime RunStartTimeStamp = new DateTime(1999, 12, 31, 0, 0, 0);



        [XmlIgnore]
        public static uint SizeInBytes = 24;


        /// <summary>
        /// Layout read here: bytes 4-7 Int32 sample period, 8-11 and 12-15 float alarm limits,
        /// 16-17 Int16 units word, then one byte each for second, minute, hour, day, zero-based
        /// month and years since 2000. Example: day 15, month 2, year byte 24 gives 1999-12-31 plus
        /// 15 days (2000-01-15), plus 2 months (2000-03-15), plus 24 years (2024-03-15).
        /// </summary>
        public void ProcessByteBuffer()
        {
            SamplePeriodInSeconds = BitConverter.ToInt32(ByteBuffer, 4);
            LoAlarmValue = BitConverter.ToSingle(ByteBuffer, 8);
            HiAlarmValue = BitConverter.ToSingle(ByteBuffer, 12);
            PressureTempUnitsWord = BitConverter.ToInt16(ByteBuffer, 16);
            if ((PressureTempUnitsWord & FarenheitBit) != 0)
            {
                TempMeasuredInFarenheit = true;
            }
            InitialPressureUnits = (int)PressureTempUnitsWord;
            InitialPressureUnits &= ~FarenheitBit;
            if ((PressureTempUnitsWord & ExternalAmbientBit) != 0)
            {
                ExternalAmbient = true;
            }
            InitialPressureUnits &= ~ExternalAmbientBit;

            Seconds = ByteBuffer[18];
            Minutes = ByteBuffer[19];
            Hours = ByteBuffer[20];
            DayOfTheMonth = ByteBuffer[21];
            Month = ByteBuffer[22];
            YearsSince2000 = ByteBuffer[23];
            Year = 2000 + YearsSince2000;

            RunStartTimeStamp = BaseTimeStamp;
            RunStartTimeStamp = RunStartTimeStamp.AddDays(DayOfTheMonth);
            RunStartTimeStamp = RunStartTimeStamp.AddMonths(Month);
            RunStartTimeStamp = RunStartTimeStamp.AddHours(Hours);
            RunStartTimeStamp = RunStartTimeStamp.AddYears(YearsSince2000);
            RunStartTimeStamp = RunStartTimeStamp.AddMinutes(Minutes);
            RunStartTimeStamp = RunStartTimeStamp.AddSeconds(Seconds);
        }

        /// <summary>
        /// Rounds inputStartTime to the nearest sample at or after the current start, writes that
        /// time into bytes 18-23 and reparses the header; returns how many sample periods were
        /// skipped. Example with a 60 s period from 10:00:00: input 10:02:40 steps to 10:03:00 and
        /// returns 3, while input 10:02:20 stops at 10:02:00 and returns 2. An input before the
        /// start leaves it unchanged and returns 0.
        /// </summary>
        public int ModifyStartTime(DateTime inputStartTime)
        {
            int numberOfSamplePeriods = 0;
            DateTime adjustedStartTime = RunStartTimeStamp;
            TimeSpan diff = inputStartTime - adjustedStartTime;
            // The loop test uses the diff from before the latest step, so the diff is worked out
            // again inside the loop before deciding whether to step once more.
            while (Math.Abs(diff.TotalSeconds) >= SamplePeriodInSeconds / 2.0)
            {
                diff = inputStartTime - adjustedStartTime;
                if (diff.TotalSeconds < SamplePeriodInSeconds / 2.0)
                {
                    break;
                }
                else
                {
                    adjustedStartTime = adjustedStartTime.AddSeconds(SamplePeriodInSeconds);
                    numberOfSamplePeriods++;
                }
            }
            ByteBuffer[18] = (byte)adjustedStartTime.Second;
            ByteBuffer[19] = (byte)adjustedStartTime.Minute;
            ByteBuffer[20] = (byte)adjustedStartTime.Hour;
            ByteBuffer[21] = (byte)adjustedStartTime.Day;
            // Month is stored zero-based, matching how ProcessByteBuffer adds it as a month
            // offset.
            ByteBuffer[22] = (byte)(adjustedStartTime.Month - 1);
            ByteBuffer[23] = (byte)(adjustedStartTime.Year - 2000);
            ProcessByteBuffer();

            return numberOfSamplePeriods;
        }
    }



    [Serializable]
    public class Logging_Run
    {
        /// <summary>
        /// Includes the 24-byte header; the caller must set it, together with
        /// LocationInLoggedDataBufferInBytes, before TransferAndProcessByteBuffer.
        /// </summary>
        public uint TotalSizeOfRunInBytes;
        [XmlIgnore]
        public int LocationInLoggedDataBufferInBytes;
        public uint SizeOfRunInBytesWithHeaderRemoved;
        public uint SizeOfRunInDoubleWordWithHeaderRemoved;
        [XmlIgnore]
        public uint SessionIndex;
        public int FinalPressureUnits;
        public int ResolutionInChosenUnit;
        [XmlIgnore]
        public DateTime RunEndTimeStamp = new DateTime(1999, 12, 31, 0, 0, 0);
        [XmlIgnore]
        public SessionInfoRowPanel LoggingRunSessionInfo = new SessionInfoRowPanel();
        /// <summary>
        /// A float word exactly equal to this value marks the start of a time-stamp packet in the
        /// reading data.
        /// </summary>
        [XmlIgnore]
        public float TimeStampSignature = -100.2f;
        public double DeviceFullScale;
        public int DeviceResolution;
        public GaugeId GaugeIdObject;
        public int DeviceNumberOfVarariables;
        public bool FirstMeasuredQuantityIsTemperature;
        public string DeviceCustomUnitsName;
        public float DeviceCustomUnitsFactor;

        public Logging_Header Header = new Logging_Header();

        /// <summary>
        /// Readings without the header, stored in XML; Float32Buffer is the same bytes seen as
        /// floats, and each method that changes this buffer copies it into Float32Buffer again.
        /// </summary>
        public byte[] DataByteBuffer = Enumerable.Repeat((byte)0xFF, (int)DataLoggingHomePage.MaximumSizeOfByteArray).ToArray();
        [XmlIgnore]
        public float[] Float32Buffer = new float[DataLoggingHomePage.MaximumSizeOf32BitArray];

        StringBuilder BuiltString = new StringBuilder();

        public bool ShowFirstVariable = true, ShowSecondVariable = true, ShowThirdVariable = true;


        /// <summary>
        /// Copies the device settings from DataLoggingHomePage, then the header and the readings
        /// from SourceArray at LocationInLoggedDataBufferInBytes, and parses the header. It then
        /// builds the session's row label from the start and end times. Example: index 2 becomes
        /// "Session 3", its row is placed at Y = 21 + 38 * 2 = 97, and the file name is
        /// "Session3_SN" plus the serial number.
        /// </summary>
        public void TransferAndProcessByteBuffer(byte[] SourceArray, uint ThisSessionIndex, GaugeId gaugeId)
        {
            Point RowLocation = new Point(50, 100);
            uint SessionNumber = ThisSessionIndex + 1;

            GaugeIdObject = gaugeId;
            DeviceFullScale = DataLoggingHomePage.DeviceFullScale;
            DeviceResolution = DataLoggingHomePage.DeviceResolution;
            DeviceCustomUnitsName = DataLoggingHomePage.DeviceCustomUnitsName;
            DeviceCustomUnitsFactor = DataLoggingHomePage.DeviceCustomUnitsFactor;
            DeviceNumberOfVarariables = DataLoggingHomePage.DeviceNumberOfVarariables;
            SizeOfRunInBytesWithHeaderRemoved = TotalSizeOfRunInBytes - Logging_Header.SizeInBytes;
            SizeOfRunInDoubleWordWithHeaderRemoved = SizeOfRunInBytesWithHeaderRemoved / 4;
            Buffer.BlockCopy(SourceArray, LocationInLoggedDataBufferInBytes, Header.ByteBuffer, 0, (int)Logging_Header.SizeInBytes);
            Buffer.BlockCopy(SourceArray, (int)(LocationInLoggedDataBufferInBytes + Logging_Header.SizeInBytes), DataByteBuffer, 0, (int)SizeOfRunInBytesWithHeaderRemoved);
            // Buffer.BlockCopy counts bytes for both arrays, so the floats hold the exact bit
            // patterns of the bytes copied into DataByteBuffer.
            Buffer.BlockCopy(SourceArray, (int)(LocationInLoggedDataBufferInBytes + Logging_Header.SizeInBytes), Float32Buffer, 0, (int)SizeOfRunInBytesWithHeaderRemoved);
            Header.ProcessByteBuffer();

            SessionIndex = ThisSessionIndex;
            BuiltString.Clear();
            BuiltString.AppendFormat("Session {0}: ", SessionNumber);
            BuiltString.Append(Header.RunStartTimeStamp.ToString());
            BuiltString.Append(" to ");
            // Must follow the size calculation and the copies above, since the scan reads
            // SizeOfRunInDoubleWordWithHeaderRemoved, Float32Buffer and DataByteBuffer.
            RunEndTimeStamp = FindRunEndTimeStamp(Header.RunStartTimeStamp);
            BuiltString.Append(RunEndTimeStamp.ToString());

            RowLocation.X = 0;
            RowLocation.Y = 21 + (38 * (int)ThisSessionIndex);

            LoggingRunSessionInfo.AssignLogginRun(this);
            LoggingRunSessionInfo.Location = RowLocation;
            LoggingRunSessionInfo.Visible = true;
            LoggingRunSessionInfo.checkbox.Text = BuiltString.ToString();
            LoggingRunSessionInfo.checkbox.Checked = false;
            LoggingRunSessionInfo.filenameTextbox.Text = "Session" + SessionNumber.ToString() + "_SN" + gaugeId.SerialNumber;
        }

        /// <summary>
        /// Rebuilds the float view and the parsed header after loading from XML; it expects
        /// Header.ByteBuffer, DataByteBuffer and the word count to be filled already, and
        /// SourceArray to hold the readings without the header.
        /// </summary>
        public void ProcessByteBufferFromFile(byte[] SourceArray)
        {
            LocationInLoggedDataBufferInBytes = 0;
            Buffer.BlockCopy(SourceArray, 0, Float32Buffer, 0, SourceArray.Length);
            Header.ProcessByteBuffer();
            RunEndTimeStamp = FindRunEndTimeStamp(Header.RunStartTimeStamp);
        }

        /// <summary>
        /// Cuts the end first, measuring from the unchanged start, and then moves the start with
        /// Header.ModifyStartTime. The second cut drops skippedSamplePeriods * 4 *
        /// DeviceNumberOfVarariables leading bytes; for example, 2 periods with 3 variables drop 24
        /// bytes.
        /// </summary>
        public void TrimLoggingRun(DateTime inputRunStartTimeStamp, DateTime inputRunEndTimeStamp)
        {
            LocationInLoggedDataBufferInBytes = 0;


            Header.ProcessByteBuffer();

            DateTime adjustedEndTime = adjustEndTimeStamp(inputRunEndTimeStamp); 

            

            TimeSpan diff = adjustedEndTime - Header.RunStartTimeStamp;
            // Both ends of the interval count as samples. Example: a start of 10:00, an end
            // rounded to 10:10 and a 60 s period give 600 / 60 + 1 = 11 samples; with 3 variables
            // that is 33 floats, or 132 bytes.
            int NumberOfSamples = (int)(diff.TotalSeconds / Header.SamplePeriodInSeconds) + 1;
            int AmountOfData = NumberOfSamples * DeviceNumberOfVarariables;
            AmountOfData *= 4;
            // A fresh 0xFF-filled buffer, so bytes past the kept data read as 0xFF rather than old
            // readings.
            byte[] TrimmedByteBuffer = Enumerable.Repeat((byte)0xFF, (int)DataLoggingHomePage.MaximumSizeOfByteArray).ToArray();
            Buffer.BlockCopy(DataByteBuffer, 0, TrimmedByteBuffer, 0, AmountOfData);
            DataByteBuffer = TrimmedByteBuffer;
            Buffer.BlockCopy(DataByteBuffer, 0, Float32Buffer, 0, DataByteBuffer.Length);
            SizeOfRunInBytesWithHeaderRemoved = (uint)AmountOfData;
            TotalSizeOfRunInBytes = SizeOfRunInBytesWithHeaderRemoved + Logging_Header.SizeInBytes;
            SizeOfRunInDoubleWordWithHeaderRemoved = SizeOfRunInBytesWithHeaderRemoved / 4;

            // Taken again from the trimmed data, so the second cut uses the end that the remaining
            // readings really reach.
            RunEndTimeStamp = FindRunEndTimeStamp(Header.RunStartTimeStamp);

            int skippedSamplePeriods = Header.ModifyStartTime(inputRunStartTimeStamp);

            int StartPositionInBuffer = skippedSamplePeriods * 4 * DeviceNumberOfVarariables;

            diff = RunEndTimeStamp - Header.RunStartTimeStamp;
            NumberOfSamples = (int)(diff.TotalSeconds / Header.SamplePeriodInSeconds) + 1;
            AmountOfData = NumberOfSamples * DeviceNumberOfVarariables;
            AmountOfData *= 4;
            TrimmedByteBuffer = Enumerable.Repeat((byte)0xFF, (int)DataLoggingHomePage.MaximumSizeOfByteArray).ToArray();
            Buffer.BlockCopy(DataByteBuffer, StartPositionInBuffer, TrimmedByteBuffer, 0, AmountOfData);
            DataByteBuffer = TrimmedByteBuffer;
            Buffer.BlockCopy(DataByteBuffer, 0, Float32Buffer, 0, DataByteBuffer.Length);
            SizeOfRunInBytesWithHeaderRemoved = (uint)AmountOfData;
            TotalSizeOfRunInBytes = SizeOfRunInBytesWithHeaderRemoved + Logging_Header.SizeInBytes;
            SizeOfRunInDoubleWordWithHeaderRemoved = SizeOfRunInBytesWithHeaderRemoved / 4;
        }

        /// <summary>
        /// Applies the same nearest-sample rounding as Logging_Header.ModifyStartTime, starting
        /// from the header's start time, but only returns the rounded time.
        /// </summary>
        private DateTime adjustEndTimeStamp(DateTime inputRunEndTimeStamp)
        {
            DateTime adjustedEndTime = Header.RunStartTimeStamp;
            int samplePeriodOffset = 0;
            TimeSpan diff = inputRunEndTimeStamp - adjustedEndTime;
            while (Math.Abs(diff.TotalSeconds) >= Header.SamplePeriodInSeconds / 2.0)
            {
                diff = inputRunEndTimeStamp - adjustedEndTime;
                if (diff.TotalSeconds < Header.SamplePeriodInSeconds / 2.0)
                {
                    break;
                }
                else
                {
                    adjustedEndTime = adjustedEndTime.AddSeconds(Header.SamplePeriodInSeconds);
                    samplePeriodOffset++;
                }
            }
            return adjustedEndTime;
        }

        /// <summary>
        /// Keeps (seconds from start / period * variables) floats, truncated, with no extra sample
        /// added and no rounding. Example: 600 s at 60 s with 3 variables keeps 30 floats (120
        /// bytes). RunEndTimeStamp is set straight from the input instead of being found by a scan.
        /// </summary>
        public void TrimLoggingRunEndOnly(DateTime inputRunStartTimeStamp, DateTime inputRunEndTimeStamp)
        {
            LocationInLoggedDataBufferInBytes = 0;
            Header.ProcessByteBuffer();
            TimeSpan diff = inputRunEndTimeStamp - Header.RunStartTimeStamp;
            int AmountOfData = (int)(diff.TotalSeconds / Header.SamplePeriodInSeconds * DeviceNumberOfVarariables);
            AmountOfData *= 4;
            byte[] TrimmedByteBuffer = Enumerable.Repeat((byte)0xFF, (int)DataLoggingHomePage.MaximumSizeOfByteArray).ToArray();
            Buffer.BlockCopy(DataByteBuffer, 0, TrimmedByteBuffer, 0, AmountOfData);
            DataByteBuffer = TrimmedByteBuffer;
            Buffer.BlockCopy(DataByteBuffer, 0, Float32Buffer, 0, DataByteBuffer.Length);
            SizeOfRunInBytesWithHeaderRemoved = (uint)AmountOfData;
            TotalSizeOfRunInBytes = SizeOfRunInBytesWithHeaderRemoved + Logging_Header.SizeInBytes;
            SizeOfRunInDoubleWordWithHeaderRemoved = SizeOfRunInBytesWithHeaderRemoved / 4;
            RunEndTimeStamp = inputRunEndTimeStamp;
        }

        /// <summary>
        /// Walks the float words; each signature word starts a packet that is parsed from
        /// DataByteBuffer, and the scan jumps past it and the next two words. All other words are
        /// counted as readings since the last stamp. The end is the last stamp, or the header's
        /// start if there is none, plus ((count - 1) / variables) whole periods. Example: 30 words
        /// and 3 variables give 29 / 3 = 9 periods; a count of 0 gives -1 / 3 = 0, which is the
        /// stamp itself.
        /// </summary>
        private DateTime FindRunEndTimeStamp(DateTime RunStartTimeStamp)
        {
            DateTime EndTimeStamp;
            int i = 0;
            int SamplesSinceLastTimestamp = 0;
            int NumberOfTimeStamps = 0;
            Time_Stamp_Packet TimeStampPacket = new Time_Stamp_Packet();
            while (i < SizeOfRunInDoubleWordWithHeaderRemoved)
            {
                if (Float32Buffer[i] == TimeStampSignature)
                {
                    Buffer.BlockCopy(DataByteBuffer, i * 4, TimeStampPacket.ByteBuffer, 0, (int)DataLoggingHomePage.SizeOfTimeStampInBytes);
                    TimeStampPacket.ProcessByteBuffer();
                    SamplesSinceLastTimestamp = 0;
                    i += 3;
                    NumberOfTimeStamps++;
                }
                else
                {
                    SamplesSinceLastTimestamp++;
                    i++;
                }
            }
            // A zero count would divide by zero below; the default of 3 is stored in the field and
            // stays for later trims.
            if (DeviceNumberOfVarariables == 0)
            {
                DeviceNumberOfVarariables = 3;
            }
            if (NumberOfTimeStamps == 0)
            {
                EndTimeStamp = Header.RunStartTimeStamp.AddSeconds(((SamplesSinceLastTimestamp - 1) / DeviceNumberOfVarariables) * Header.SamplePeriodInSeconds);
            }
            else
            {
                EndTimeStamp = TimeStampPacket.TimeStamp.AddSeconds(((SamplesSinceLastTimestamp - 1) / DeviceNumberOfVarariables) * Header.SamplePeriodInSeconds);
            }
            return EndTimeStamp;
        }

    }

    /// <summary>
    /// Holds one note: its number, an x and y position, its text and whether the include-time-stamp
    /// box was checked.
    /// </summary>
    public class NoteInformationClass
    {
        public int noteNumber;
        public double y;
        public double x;
        public string noteText;
        public bool IncludeTimeStampCheckBoxChecked;
        public NoteInformationClass()
        {

        }
    }
}
