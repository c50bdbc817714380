/*
 * Holds one packet's raw bytes with its command, taken from byte 1, and the time it was built.
 * Only packets built with setId get a TransmissionId, drawn from a static counter shared by all
 * instances. Equality compares the bytes only, and the Setting accessors read a value at index 2
 * of CommandReadMemory packets and return a MinValue marker for any other command.
 */
using System;

namespace TCSConfigurator.Logic.Communication
{
    public class Transmission : IEquatable<Transmission>
    {
        /// <summary>
        /// Next id to hand out; starts at 0 and rises by one per setId construction.
        /// </summary>
        private static int transmissionId = 0;
        public int TransmissionId { get; private set; }
        public byte[] ReceivedBytes { get; set; }
        public bool Received = false;
        public CommandType Command = CommandType.CommandNone;
        public DateTime Time;

        public Transmission(byte[] rxBuffer, bool setId=false)
        {
            this.Time = DateTime.Now;
            this.ReceivedBytes = rxBuffer;
            Received = true;
            // A buffer shorter than two bytes has no command byte and is marked CommandError.
            if(rxBuffer.Length >= 2)
                Command = (CommandType)rxBuffer[1];
            else
                Command = CommandType.CommandError;
            if (setId)
            {
                TransmissionId = transmissionId;
                transmissionId++;
            }
        }

        /// <summary>
        /// Marks an empty, unreceived transmission; ReceivedBytes stays null.
        /// </summary>
        public Transmission()
        {
            Received = false;
        }

        /// <summary>
        /// Equal when both byte arrays have the same length and contents; Time, Command and
        /// TransmissionId are ignored.
        /// </summary>
        public bool Equals(Transmission other)
        {
            if (other == null)
                return false;

            if (ReceivedBytes.Length != other.ReceivedBytes.Length)
                return false;

            for (int i = 0; i < ReceivedBytes.Length; i++)
                if (ReceivedBytes[i] != other.ReceivedBytes[i])
                    return false;
            return true;
        }

        public void Print()
        {
        }

        public Int32 SettingInt32
        {
            get
            {
                if (Command != CommandType.CommandReadMemory)
                {
                    return Int32.MinValue;
                }
                return (int)Common.ToUInt32(this.ReceivedBytes, 2);
            }
        }

        public float SettingFloat
        {
            get
            {
                if (Command != CommandType.CommandReadMemory)
                {
                    return float.MinValue;
                }
                return Common.ToFloat(this.ReceivedBytes, 2);
            }
        }

        public Int32 SettingInt8
        {
            get
            {
                if (Command != CommandType.CommandReadMemory)
                {
                    return Int32.MinValue;
                }
                return this.ReceivedBytes[2];
            }
        }
    }
}
