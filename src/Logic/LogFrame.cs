/*
 * Wraps the raw bytes of one device feedback frame and decodes its fields from fixed byte offsets,
 * with two-byte fields read big-endian through Common.ToUInt16. Version 100 frames are 20 bytes
 * and version 101 frames 22, the last two holding injector values. Log sets RelativeTimeFrame when
 * the frame is added; every other value comes from ReceivedData.
 */
using System;
using System.Linq;
using TCSConfigurator.Logic.Data;
using System.Globalization;

namespace TCSConfigurator.Logic
{
    public class LogFrame
    {
        /// <summary>
        /// Written by Logger as the header of each new log file.
        /// </summary>
        public static readonly int LogVersion = 101;
        public static int FrameLength = 22;
        /// <summary>
        /// Returns 0 for any other version, which makes Log stop reading.
        /// </summary>
        public static int GetFrameSize(int logVersion)
        {
            if (logVersion == 100)
            {
                return 20;
            }
            else if (logVersion == 101)
            {
                return 22;
            }
            else
            {
                return 0;
            }
        }

        public byte[] ReceivedData
        {
            get;
            set;
        }
        public long TimeStamp
        {
            get
            {
                //Byte 0: Hours
                //Byte 1: Minutes
                return Common.ToUInt16(this.ReceivedData, 2) + this.ReceivedData[1] * 1000 * 60 + this.ReceivedData[0] * 1000 * 3600;
            }
        }
        public int CurrentRPM
        {
            get
            {
                return Common.ToUInt16(this.ReceivedData, 4);
            }
        }
        public int InjectionTime
        {
            get
            {
                // Byte 16 is scaled by 96, so 10 gives 960.
                return this.ReceivedData[16] * 96;
            }
        }
        public int TotalFuelCut
        {
            get
            {
                return this.ReceivedData[6];
            }
        }
        public float WheelSpeedFL
        {
            get
            {
                // Bytes 7-8 in quarter steps: 400 gives 100.0, and the top value is 65535 / 4 =
                // 16383.75.
                return Common.ToUInt16(this.ReceivedData, 7) / 4f;
            }
        }
        public float WheelSpeedFR
        {
            get
            {
                return Common.ToUInt16(this.ReceivedData, 9) / 4f;
            }
        }
        public float WheelSpeedRL
        {
            get
            {
                return Common.ToUInt16(this.ReceivedData, 11) / 4f;
            }
        }
        public float WheelSpeedRR
        {
            get
            {
                return Common.ToUInt16(this.ReceivedData, 13) / 4f;
            }
        }

        public int CommonFlags
        {
            get
            {
                return ReceivedData[15];
            }
        }
        public int AntiSlipActive
        {
            get
            {
                // 1 when every bit of the flag is set in byte 15, otherwise 0.
                return (this.CommonFlags & (int)CommonFeedbackFlags.AntiSlipActive) == (int)CommonFeedbackFlags.AntiSlipActive ? 1 : 0;
            }
        }
        public int ClutchPressed
        {
            get
            {
                return (this.CommonFlags & (int)CommonFeedbackFlags.ClutchPressed) == (int)CommonFeedbackFlags.ClutchPressed ? 1 : 0;
            }
        }
        public float CurrentSlip
        {
            get
            {
                // Byte 17 maps onto 1.0 to 2.02: 0 gives 1.0 and 25 gives 1.1; MinSlip and MaxSlip
                // use bytes 18 and 19 the same way.
                return ReceivedData[17] / 250f + 1;
            }
        }
        public float MinSlip
        {
            get
            {
                return ReceivedData[18] / 250f + 1;
            }
        }
        public float MaxSlip
        {
            get
            {
                return ReceivedData[19] / 250f + 1;
            }
        }
        public int InjectorsInput
        {
            get
            {
                // Frames older than version 101 have no injector bytes.
                if (logVersion >= 101)
                {
                    return ReceivedData[20];
                }
                else
                {
                    return 0;
                }
            }
        }
        public int InjectorsOutput
        {
            get
            {
                if (logVersion >= 101)
                {
                    return ReceivedData[21];
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 0 until Log.AddFrame sets it for a frame added after the first.
        /// </summary>
        public long RelativeTimeFrame
        {
            get;
            set;
        }

        /// <summary>
        /// The version the frame was read with.
        /// </summary>
        private int logVersion = LogVersion;

        public LogFrame()
        {
        }

        /// <summary>
        /// Commas become dots before parsing with the invariant culture, so both "1,5" and "1.5"
        /// give 1.5; the second argument is ignored.
        /// </summary>
        private float ParseFloat(string value, object dummy)
        {
            return float.Parse(value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
        }

        public LogFrame(byte[] data, int logVersion = 101)
        {
            this.logVersion = logVersion;
            // Take keeps at most the first FrameLength (22) bytes in a new array, so a longer
            // buffer is cut and a shorter one kept whole.
            ReceivedData = data.Take(FrameLength).ToArray();
        }

        /// <summary>
        /// Returns null when the length differs from the version's frame size, for example 21 bytes
        /// under version 101.
        /// </summary>
        public static LogFrame Create(byte[] data, int logVersion = 101)
        {
            // The frame is built with the version its length is checked against.
            if (data.Length == GetFrameSize(logVersion))
            {
                LogFrame logFrame = new LogFrame(data, logVersion);
                Common.DebugMsg("Created log frame " + logFrame.TimeStamp);
                return logFrame;
            }
            Common.DebugMsg("Create log frame error");
            return null;
        }

        public override string ToString()
        {
            return "Relative time frame: " + this.RelativeTimeFrame.ToString() + " Timestamp " + this.TimeStamp.ToString();
        }

        public bool Compare(LogFrame other)
        {
            //We should compare our feedback frames on a byte-level, therefore our bool values are equivalent
            for (int i = 4; i < this.ReceivedData.Length; i++)
            {
                if (this.ReceivedData[i] != other.ReceivedData[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
