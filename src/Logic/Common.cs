/*
 * Low-level helpers used across the program: big-endian conversion between numbers and byte
 * arrays, a millisecond tick counter, and paths relative to the application's folder. Multi-byte
 * values are read and written most-significant byte first, the same layout LogFrame decodes from
 * device frames. BuildDate rebuilds a time from the assembly version numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;

namespace TCSConfigurator.Logic
{
    public class Common
    {
        /// <summary>
        /// Environment.TickCount is cast to uint before widening, so the value is never negative
        /// and runs from 0 up to uint.MaxValue milliseconds before wrapping to 0.
        /// </summary>
        public static long TickCount
        {
            get { return (uint)Environment.TickCount; }
        }

        public static byte[] GetBytes(float value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            // Reverses the bytes BitConverter gives, so on a little-endian machine the float comes
            // out most-significant byte first; ToFloat undoes the same swap.
            return new byte[] { bytes[3], bytes[2], bytes[1], bytes[0] };
        }

        public static float ToFloat(byte[] arr, int index)
        {
            return BitConverter.ToSingle(new byte[] { arr[index + 3], arr[index + 2], arr[index + 1], arr[index] }, 0);
        }

        public static uint ToUInt32(byte[] arr, int index)
        {
            uint value = 0;

            // Each step shifts the total left one byte and adds the next, so bytes 0x01 0x02 0x03
            // 0x04 give 0x01020304.
            for (int i = index; i < index + 4; i++)
            {
                value <<= 8;
                value += arr[i];
            }

            return value;
        }

        public static uint ToUInt24(byte[] arr, int index)
        {
            uint value = 0;

            for (int i = index; i < index + 3; i++)
            {
                value <<= 8;
                value += arr[i];
            }

            return value;
        }

        public static byte[] GetBytes(uint value)
        {
            List<byte> result = new List<byte>();

            result.Add((byte)(value >> 24));
            result.Add((byte)(value >> 16));
            result.Add((byte)(value >> 8));
            result.Add((byte)(value));

            return result.ToArray();
        }

        public static byte[] GetBytesFromUint24(uint value)
        {
            return new List<byte> {
            (byte)(value >> 16),
            (byte)(value >> 8),
            (byte)(value)}.ToArray();
        }

        public static byte[] GetBytes(ushort value)
        {
            List<byte> result = new List<byte>();

            result.Add((byte)(value >> 8));
            result.Add((byte)(value));

            return result.ToArray();
        }

        internal static ushort ToUInt16(byte[] value, int index)
        {
            return (ushort)((value[index] << 8) + value[index + 1]);
        }

        /// <summary>
        /// stopIndex is inclusive: GetRange(a, 2, 4) returns the three bytes a[2], a[3] and a[4].
        /// </summary>
        public static byte[] GetRange(byte[] source, int startIndex, int stopIndex)
        {
            List<byte> result = new List<byte>();

            for (int i = startIndex; i <= stopIndex; i++)
            {
                result.Add(source[i]);
            }

            return result.ToArray();
        }

        public static void DebugMsg(string msg)
        {
        }

        public static string ApplicationRunPath
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        public static string GetFullPath(string fileName)
        {
            return Path.Combine(ApplicationRunPath, fileName);
        }

        public static DateTime BuildDate()
        {
            // Build counts days after a fixed base date and Revision counts two-second steps, so
            // Build 10 and Revision 1800 give ten days and one hour past the base; one more hour
            // is added when the current time is in daylight saving time.
            DateTime result = DateTime.Parse("1/1/2000");
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            result = result.AddDays(version.Build);
            result = result.AddSeconds(version.Revision * 2);
            if (TimeZone.IsDaylightSavingTime(DateTime.Now, TimeZone.CurrentTimeZone.GetDaylightChanges(DateTime.Now.Year)))
            {
                result = result.AddHours(1);
            }
            return result;
        }
    }
}
