/*
 * Decodes a raw time-stamp record: the caller fills ByteBuffer, then calls ProcessByteBuffer,
 * which copies six bytes into the date fields and builds TimeStamp from them.
 */
using System;
using System.Linq;

namespace Hydro_Test_Software
{
    public class Time_Stamp_Packet
    {
        public float FourByteSignature;
        public byte Seconds;
        public byte Minutes;
        public byte Hours;
        public byte DayOfTheMonth;
        public byte Month;
        public byte YearsSince2000;
        public int Year;

        public DateTime BaseTimeStamp = new DateTime(1999, 12, 31, 00, 00, 00);
        public DateTime TimeStamp = new DateTime(1999, 12, 31, 00, 00, 00);
        /// <summary>
        /// Sized by Logging_Header.SizeInBytes and prefilled with 0xFF until the caller writes a
        /// record into it.
        /// </summary>
        public byte[] ByteBuffer = Enumerable.Repeat((byte)0xFF, (int)Logging_Header.SizeInBytes).ToArray();

        public Time_Stamp_Packet()
        {
        }

        public void ProcessByteBuffer()
        {
            // Bytes 4 to 9 hold seconds through years-since-2000, one byte each.
            Seconds = ByteBuffer[4];
            Minutes = ByteBuffer[5];
            Hours = ByteBuffer[6];
            DayOfTheMonth = ByteBuffer[7];
            Month = ByteBuffer[8];
            YearsSince2000 = ByteBuffer[9];
            Year = 2000 + YearsSince2000;

            // Restarting from the base keeps repeated calls from accumulating; e.g. day 15, month
            // 3, years 24 gives 2000-01-15, then 2000-04-15, then 2024-04-15.
            TimeStamp = BaseTimeStamp;
            TimeStamp = TimeStamp.AddDays(DayOfTheMonth);
            TimeStamp = TimeStamp.AddMonths(Month);
            TimeStamp = TimeStamp.AddHours(Hours);
            TimeStamp = TimeStamp.AddYears(YearsSince2000);
            TimeStamp = TimeStamp.AddMinutes(Minutes);
            TimeStamp = TimeStamp.AddSeconds(Seconds);
        }
    }
}
