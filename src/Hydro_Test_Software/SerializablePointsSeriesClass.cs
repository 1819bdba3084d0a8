/*
 * Turns chart series into plain X/Y pairs that can be serialized, and rebuilds series from them.
 * Points come either from a live Series or from decoding a Logging_Run buffer. The decoder walks
 * the run's 32-bit words and treats a word equal to the time-stamp signature as a 12-byte stamp
 * that resets the sample clock. Any other word starts one sample record of numberOfVariables
 * words. The measurement description string picks which word of each record becomes a point, and
 * whether temperature range filtering and °F conversion apply. X is stored as an OLE Automation
 * date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace Hydro_Test_Software
{
    /// <summary>
    /// One stored point. X holds the OLE Automation date and Y holds the first Y value.
    /// </summary>
    [Serializable()]
    public class SDP: IComparable
    {
        //stands for serializable data point
        public double X;
        public double Y;

        public SDP()
        {

        }
        /// <summary>
        /// Only YValues[0] is kept, so any further Y values of the chart point are dropped.
        /// </summary>
        public SDP(DataPoint inputDataPoint)
        {
            this.X = inputDataPoint.XValue;
            this.Y = inputDataPoint.YValues[0];
        }

        /// <summary>
        /// Points order by Y alone, so sorting a list of them orders by measured value, not by
        /// time. Any SDP sorts after null, and any other type throws ArgumentException.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null) return 1;

            SDP otherSDP = obj as SDP;
            if (otherSDP != null) { return this.Y.CompareTo(otherSDP.Y); }
                
            else
                throw new ArgumentException("Object is not a Serialized datapoint");
        }
    }

    /// <summary>
    /// The stored form of a single chart series: its axis, colour and point list.
    /// </summary>
    [Serializable()]
    public class SerializablePointsSeriesClass
    {
        public AxisType YAxisType;
        public Color color;

        public List<SDP> Points = new List<SDP>();

        //note you are applying an invalid range here to every temperature reading
        //so you may be hiding some valid readings that should be passed
        public double ValidTempHi = 250;
        public double ValidTempLo = -40; 

        /// <summary>
        /// Twelve bytes are three 32-bit words, which matches the i += 3 skip after a stamp.
        /// </summary>
        private UInt32 SizeOfTimeStampInBytes = 12;

        //serializable constructor
        public SerializablePointsSeriesClass()
        {

        }

        //serializable copy constructor
        public SerializablePointsSeriesClass(Series PointsSeries)
        {
            // Each point is converted through SDP, so only its X and first Y value survive.
            YAxisType   = PointsSeries.YAxisType;
            color  = PointsSeries.Color;

            foreach (var dataPoint in PointsSeries.Points)
            {
                SDP serializableDataPoint = new SDP(dataPoint);
                Points.Add(serializableDataPoint);
            }
        }

        //for import from logging run
        public SerializablePointsSeriesClass(Logging_Run inputLoggingRun, String inputMeasurementDesciptionString, PressureTestPage InputPressureTestPageObject)
        {
            // The sample clock starts at the run start, so samples before the first stamp are
            // timed from the run start.
            DateTime LastTimeStamp = inputLoggingRun.Header.RunStartTimeStamp;

            int i = 0;
            int samplesSinceTimeStamp = 0;

            Int64 numberOfSecondsFromRunStart = 0;

            Time_Stamp_Packet timeStampPacket = new Time_Stamp_Packet();

            double pressureValue;
            double temperatureValue;

            Boolean badTemperatureReadingFlag = false;
            Boolean badAmbientTemperatureReadingFlag = false;

            // This is the stride between sample records. Every sample advances i by this many
            // words, whatever the description.
            int numberOfVariables = inputLoggingRun.DeviceNumberOfVarariables;

            if (numberOfVariables == 0) { numberOfVariables = 3; }  //if older gauge doesn't report number of variables use the maximum as with v3.0 and assume first: pressure, second rtd A temp, and third rtd b temp.



            // Each pass handles at most one stamp followed by at most one sample record.
            while (i < inputLoggingRun.SizeOfRunInDoubleWordWithHeaderRemoved)
            {
                // A time stamp packet starts at word i, so it is copied from byte offset i * 4.
                // Resetting samplesSinceTimeStamp makes the following sample times count from
                // this stamp.
                if (inputLoggingRun.Float32Buffer[i] == inputLoggingRun.TimeStampSignature)
                {
                    Buffer.BlockCopy(inputLoggingRun.DataByteBuffer, i * 4, timeStampPacket.ByteBuffer, 0, (int)SizeOfTimeStampInBytes);

                    timeStampPacket.ProcessByteBuffer();
                    LastTimeStamp = timeStampPacket.TimeStamp;

                    // This skips the three stamp words. Right after this, i may be at the end of
                    // the buffer or on another stamp.
                    i += 3;
                    samplesSinceTimeStamp = 0;
                }



                // This guard repeats the bounds and signature checks. A stamp at the end of the
                // buffer, or two stamps in a row, then reads no sample, and the outer loop takes
                // the next stamp.
                if (i < inputLoggingRun.SizeOfRunInDoubleWordWithHeaderRemoved && inputLoggingRun.Float32Buffer[i] != inputLoggingRun.TimeStampSignature)
                {
                    // When the first quantity is temperature, word i becomes the point whatever
                    // the description says. These values are not range-filtered or converted to
                    // °F.
                    if (inputLoggingRun.FirstMeasuredQuantityIsTemperature)
                    {
                        // With a stamp 600 s after run start, a 10 s period and
                        // samplesSinceTimeStamp = 3, the point lands at 630 s. The cast drops
                        // fractional seconds.
                        numberOfSecondsFromRunStart = (Int64)(LastTimeStamp - inputLoggingRun.Header.RunStartTimeStamp).TotalSeconds;
                        numberOfSecondsFromRunStart += samplesSinceTimeStamp * inputLoggingRun.Header.SamplePeriodInSeconds;

                        temperatureValue = inputLoggingRun.Float32Buffer[i];

                        DateTime tempDateTime = inputLoggingRun.Header.RunStartTimeStamp;
                        tempDateTime = tempDateTime.AddSeconds(numberOfSecondsFromRunStart);
                        DataPoint tempDP = new DataPoint(tempDateTime.ToOADate(), temperatureValue);

                        SDP serializableTempDataPoint = new SDP(tempDP);
                        this.Points.Add(serializableTempDataPoint);

                        samplesSinceTimeStamp++;
                        i += numberOfVariables;
                    }
                    else
                    {


                        // The timing is the same as in the temperature-first branch: the last
                        // stamp offset plus one sample period per sample since that stamp.
                        numberOfSecondsFromRunStart = (Int64)(LastTimeStamp - inputLoggingRun.Header.RunStartTimeStamp).TotalSeconds;
                        numberOfSecondsFromRunStart += samplesSinceTimeStamp * inputLoggingRun.Header.SamplePeriodInSeconds;
                        DateTime pDateTime = inputLoggingRun.Header.RunStartTimeStamp;
                        pDateTime = pDateTime.AddSeconds(numberOfSecondsFromRunStart);

                        // The description string picks the word in the record: "Pressure" takes
                        // word i, "RTD A" or "Internal" takes i + 1, and "RTD B" takes i + 2.
                        if (inputMeasurementDesciptionString.Contains("Pressure"))
                        {
                            pressureValue = (double)inputLoggingRun.Float32Buffer[i];
                            DataPoint pressureDataPoint = new DataPoint(pDateTime.ToOADate(), pressureValue);
                            SDP serializablePressureDataPoint = new SDP(pressureDataPoint);
                            this.Points.Add(serializablePressureDataPoint);
                        }
                        else if (inputMeasurementDesciptionString.Contains("RTD A") || inputMeasurementDesciptionString.Contains("Internal"))
                        {
                            // With a single variable there is no word i + 1 in the record, so no
                            // point is added and only i advances.
                            if (numberOfVariables > 1)
                            {
                                temperatureValue = inputLoggingRun.Float32Buffer[i + 1];
                                // The flag is set for each reading, so only an out-of-range
                                // reading is left out of this series.
                                badTemperatureReadingFlag = !(temperatureValue > this.ValidTempLo) || !(temperatureValue < this.ValidTempHi);

                                if (!badTemperatureReadingFlag)
                                {
                                    // The range check runs before conversion, so the limits apply
                                    // to the raw reading. For example, a raw 100 becomes 100 * 9 /
                                    // 5 + 32 = 212 °F.
                                    if(InputPressureTestPageObject.temperatureUnitsComboBox.Text.Contains("°F") )
                                    {
                                        temperatureValue = temperatureValue * 9 / 5 + 32;
                                    }
                                    DataPoint temperatureDataPoint = new DataPoint(pDateTime.ToOADate(), temperatureValue);
                                    SDP serializableTemperatureDataPoint = new SDP(temperatureDataPoint);
                                    this.Points.Add(serializableTemperatureDataPoint);
                                }
                                
                            }
                        }
                        else if (inputMeasurementDesciptionString.Contains("RTD B"))
                        {
                            // The ambient reading uses the same exclusive range check, and the
                            // same °F conversion, as the RTD A branch.
                            temperatureValue = inputLoggingRun.Float32Buffer[i + 2];
                            badAmbientTemperatureReadingFlag = !(temperatureValue > this.ValidTempLo) || !(temperatureValue < this.ValidTempHi);
                            if (!badAmbientTemperatureReadingFlag)
                            {
                                if (InputPressureTestPageObject.temperatureUnitsComboBox.Text.Contains("°F"))
                                {
                                    temperatureValue = temperatureValue * 9 / 5 + 32;
                                }
                                DataPoint temperatureDataPoint = new DataPoint(pDateTime.ToOADate(), temperatureValue);
                                SDP serializableTemperatureDataPoint = new SDP(temperatureDataPoint);
                                if (inputMeasurementDesciptionString.Contains("RTD B") ||
                                    inputMeasurementDesciptionString.Contains("Ambient"))
                                {
                                    this.Points.Add(serializableTemperatureDataPoint);
                                }
                            }
                        }

                        samplesSinceTimeStamp++;
                        i += numberOfVariables;
                    }
                }

            }

            
            // Pressure plots on the primary axis. Every other description, temperatures included,
            // plots on the secondary axis.
            if (inputMeasurementDesciptionString.Contains("Pressure"))
            {
                this.YAxisType = AxisType.Primary;
            }
            else
            {
                this.YAxisType = AxisType.Secondary;
            }

        }

        /// <summary>
        /// The returned series carries only the points. YAxisType and color are not set on it.
        /// </summary>
        public Series LoadPoints()
        {
            Series loadedSeries = new Series();

            foreach (var serializedPoint in Points)
            {
                DataPoint point = new DataPoint();
                point.XValue = serializedPoint.X;
                point.YValues[0] = serializedPoint.Y;
                loadedSeries.Points.Add(point);
            }
            return loadedSeries;
        }

    }
}
