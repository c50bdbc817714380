/*
 * Holds a device configuration as typed properties and converts it to and from a packed 49-byte
 * block. The byte-array constructor decodes each field at a fixed offset, and GetCurrentSettings
 * appends the same fields in the same order to rebuild the block. Some fields are scaled on the
 * wire, such as slip thresholds stored as ratios, the clutch delay in tens and tire widths in
 * fives, so values that are not multiples lose precision on a round trip. The same object is saved
 * to and loaded from XML with XmlSerializer, which relies on the public parameterless constructor
 * and public setters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace TCSConfigurator.Logic
{
    public class Settings
    {
        /// <summary>
        /// Needed by XmlSerializer to create an instance before it fills the properties from XML.
        /// </summary>
        public Settings() { }

        /// <summary>
        /// The constructor reads indexes up to 48, so a shorter array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static readonly int ByteCount = 49;

        public static Settings Instance { get; set; }

        public Settings(byte[] data)
        {
            // The wire value is a ratio, 1 plus the percentage divided by 100; for example, 1.05
            // becomes 5. Rounding to 3 places strips float noise such as 4.9999995.
            MinSlipThreshold = (float)Math.Round((Common.ToFloat(data, 0) - 1.0f) * 100.0f, 3);
            MaxSlipThreshold = (float)Math.Round((Common.ToFloat(data, 4) - 1.0f) * 100.0f, 3);

            InjectorCount = data[8];
            MinimumActivationSpeed = data[9];
            // Flag bits in byte 10: 1 injectors for RPM, 2 clutch pull-down, 4 FS, 8 LC, 16 invert
            // clutch, 32 front-wheel drive, 64 anti-theft, 128 invert output; for example, 13 sets
            // UseInjectorsForRPM, EnableFS and EnableLC.
            UseInjectorsForRPM = ((data[10] & 1) == 1);
            ClutchPullDown = ((data[10] & 2) == 2);
            EnableFS = ((data[10] & 4) == 4);
            EnableLC = ((data[10] & 8) == 8);
            InvertClutchLogic = ((data[10] & 16) == 16);
            InvertTCSOutput = ((data[10] & 128) == 128);
            AntiTheftEnabled = ((data[10] & 64) == 64);
            IsFronWheelDrive = ((data[10] & 32) == 32);
            RpmInputDivider = data[11];

            ImpPerRevFL = data[12];
            ImpPerRevFR = data[13];
            ImpPerRevRL = data[14];
            ImpPerRevRR = data[15];

            // Two-byte fields fill offsets 16–29: four rollouts, then three RPM values.
            WheelRolloutFL = Common.ToUInt16(data, 16);
            WheelRolloutFR = Common.ToUInt16(data, 18);
            WheelRolloutRL = Common.ToUInt16(data, 20);
            WheelRolloutRR = Common.ToUInt16(data, 22);

            BasicRPMThreshold = Common.ToUInt16(data, 24);
            LaunchControlRPM = Common.ToUInt16(data, 26);
            FlatShiftRPM = Common.ToUInt16(data, 28);

            RimSizeFL = data[30];
            RimSizeFR = data[31];
            RimSizeRL = data[32];
            RimSizeRR = data[33];

            TireProfileFL = data[34];
            TireProfileFR = data[35];
            TireProfileRL = data[36];
            TireProfileRR = data[37];
            AfterStartRPM = Common.ToUInt16(data, 38);
            // Stored in units of 10, so byte 25 reads as 250 and the largest value is 2550.
            ClutchReleaseDelayTcs = data[40] * 10;
            MaxTCSFuelCut = data[41];

            // Stored in units of 5, so byte 41 reads as 205.
            TireWidthFL = data[42] * 5;
            TireWidthFR = data[43] * 5;
            TireWidthRL = data[44] * 5;
            TireWidthRR = data[45] * 5;
            MinimumInjectionTimeForRPM = data[46];

            // Only bits 1 and 2 of byte 47 are used; any other bits are ignored.
            OutputEmuSignal = ((data[47] & 1) == 1);

            LCFSAlwaysOn = ((data[47] & 2) == 2);

            MaxRPMFuelCut = data[48];
        }

        public float MinSlipThreshold { get; set; }

        public float MaxSlipThreshold { get; set; }

        public int InjectorCount { get; set; }

        public int MinimumActivationSpeed { get; set; }

        public bool UseInjectorsForRPM { get; set; }

        public bool ClutchPullDown { get; set; }

        public int RpmInputDivider { get; set; }

        public int ImpPerRevFL { get; set; }

        public int ImpPerRevFR { get; set; }

        public int ImpPerRevRL { get; set; }

        public int ImpPerRevRR { get; set; }

        public int WheelRolloutFL { get; set; }

        public int WheelRolloutFR { get; set; }

        public int WheelRolloutRL { get; set; }


        public int WheelRolloutRR { get; set; }

        public int BasicRPMThreshold { get; set; }

        public int LaunchControlRPM { get; set; }

        public int FlatShiftRPM { get; set; }

        public int RimSizeFL { get; set; }

        public int RimSizeFR { get; set; }

        public int RimSizeRL { get; set; }

        public int RimSizeRR { get; set; }

        public int TireProfileFL { get; set; }

        public int TireProfileFR { get; set; }

        public int TireProfileRL { get; set; }

        public int TireProfileRR { get; set; }

        public int TireWidthFL { get; set; }

        public int TireWidthFR { get; set; }

        public int TireWidthRL { get; set; }

        public int TireWidthRR { get; set; }

        public bool EnableFS { get; set; }

        public bool EnableLC { get; set; }

        public int AfterStartRPM { get; set; }

        /// <summary>
        /// Version is neither read from nor written to the byte block; it travels only through XML.
        /// </summary>
        public int Version { get; set; }

        public bool InvertClutchLogic { get; set; }

        public bool InvertTCSOutput { get; set; }

        public bool AntiTheftEnabled { get; set; }

        public int ClutchReleaseDelayTcs { get; set; }

        public int MaxTCSFuelCut { get; set; }

        public bool IsFronWheelDrive { get; set; }

        public int MinimumInjectionTimeForRPM { get; set; }

        public bool OutputEmuSignal { get; set; }

        public bool LCFSAlwaysOn { get; set; }

        public int MaxRPMFuelCut { get; set; }

        public byte[] GetCurrentSettings()
        {
            // Fields are appended in the constructor's offset order; each (byte) cast keeps only
            // the low 8 bits, so InjectorCount 300 goes out as 44.
            List<byte> settings = new List<byte>();
            //MinSlipThreshold
            settings.AddRange(Common.GetBytes(MinSlipThreshold / 100.0f + 1.0f));
            //MaxSlipThreshold
            settings.AddRange(Common.GetBytes(MaxSlipThreshold / 100.0f + 1.0f));
            //InjectorCount
            settings.Add((byte)(InjectorCount));
            //MinimumActivationSpeed
            settings.Add((byte)(MinimumActivationSpeed));

            // The bit values never overlap, so adding them acts as a bitwise OR and matches the
            // layout decoded from byte 10.
            Byte flags = (byte)((UseInjectorsForRPM ? 1 : 0) + (ClutchPullDown ? 2 : 0)
                + (EnableFS ? 4 : 0) + (EnableLC ? 8 : 0) + (InvertClutchLogic ? 16 : 0)
                + (InvertTCSOutput ? 128 : 0) + (IsFronWheelDrive ? 32 : 0) + (AntiTheftEnabled ? 64 : 0));

            settings.Add(flags);
            settings.Add((byte)RpmInputDivider);

            settings.Add((byte)ImpPerRevFL);
            settings.Add((byte)ImpPerRevFR);
            settings.Add((byte)ImpPerRevRL);
            settings.Add((byte)ImpPerRevRR);

            settings.AddRange(Common.GetBytes((UInt16)WheelRolloutFL));
            settings.AddRange(Common.GetBytes((UInt16)WheelRolloutFR));
            settings.AddRange(Common.GetBytes((UInt16)WheelRolloutRL));
            settings.AddRange(Common.GetBytes((UInt16)WheelRolloutRR));

            settings.AddRange(Common.GetBytes((UInt16)BasicRPMThreshold));
            settings.AddRange(Common.GetBytes((UInt16)LaunchControlRPM));
            settings.AddRange(Common.GetBytes((UInt16)FlatShiftRPM));

            settings.Add((byte)RimSizeFL);
            settings.Add((byte)RimSizeFR);
            settings.Add((byte)RimSizeRL);
            settings.Add((byte)RimSizeRR);

            settings.Add((byte)TireProfileFL);
            settings.Add((byte)TireProfileFR);
            settings.Add((byte)TireProfileRL);
            settings.Add((byte)TireProfileRR);

            settings.AddRange(Common.GetBytes((UInt16)AfterStartRPM));

            // Integer division truncates: 255 goes out as 25 and reads back as 250; likewise a
            // tire width of 207 goes out as 41 and returns as 205.
            settings.Add((byte)(ClutchReleaseDelayTcs / 10));
            settings.Add((byte)MaxTCSFuelCut);

            settings.Add((byte)(TireWidthFL / 5));
            settings.Add((byte)(TireWidthFR / 5));
            settings.Add((byte)(TireWidthRL / 5));
            settings.Add((byte)(TireWidthRR / 5));

            settings.Add((byte)MinimumInjectionTimeForRPM);

            // Bit 1 is OutputEmuSignal and bit 2 is LCFSAlwaysOn, the same two bits the
            // constructor reads from byte 47.
            byte b = (byte)((OutputEmuSignal ? 1 : 0));
            if (LCFSAlwaysOn)
            {
                b |= 2;
            }
            settings.Add(b);

            settings.Add((byte)MaxRPMFuelCut);

            return settings.ToArray();
        }

        #region File operations
        /// <summary>
        /// File.Create overwrites an existing file at the path.
        /// </summary>
        public static void SaveSettings(Settings sett, string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
            using (FileStream fs = File.Create(path))
            {
                serializer.Serialize(fs, sett);
            }
        }

        public static Settings LoadSettings(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
            // FileMode.Open throws when the file does not exist; XmlSerializer throws on XML that
            // does not match this class.
            using (FileStream fs = File.Open(path, FileMode.Open))
            {
                return serializer.Deserialize(fs) as Settings;
            }
        }

        /// <summary>
        /// Takes the XML text itself, in the form SaveSettings writes, rather than a file path.
        /// </summary>
        public static Settings InitializeSettings(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
            using (StringReader sr = new StringReader(xml))
            {
                return serializer.Deserialize(sr) as Settings;
            }
        }
        #endregion
    }
}
