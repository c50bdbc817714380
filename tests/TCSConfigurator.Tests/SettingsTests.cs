/*
 * Checks that Settings turns a device byte image into typed properties and back into the same
 * bytes, and that settings saved to an XML file load again from the path or from the file's text.
 * DeviceImage builds the shared input, and each test compares GetCurrentSettings output against
 * the source bytes.
 */
using System;
using System.IO;
using TCSConfigurator.Logic;
using Xunit;

namespace TCSConfigurator.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// A device image: slip 1.15 / 1.30, every flag of byte 10 but invert output, both flags of
        /// byte 47, and distinct values elsewhere.
        /// </summary>
        internal static byte[] DeviceImage()
        {
            // Sized by Settings.ByteCount so the final round trip compares arrays of equal length;
            // offsets not set here stay zero.
            byte[] data = new byte[Settings.ByteCount];
            Common.GetBytes(1.15f).CopyTo(data, 0);
            Common.GetBytes(1.30f).CopyTo(data, 4);
            data[8] = 6;
            data[9] = 30;
            // 127 sets the seven low bits, which the test reads as seven flags true and
            // InvertTCSOutput false.
            data[10] = 127;
            data[11] = 2;
            // Each pass fills one entry of several four-entry blocks; for i = 1, offset 18 gets
            // 191, which the test expects as WheelRolloutFR.
            for (int i = 0; i < 4; i++)
            {
                data[12 + i] = (byte)(40 + i);
                Common.GetBytes((ushort)(190 + i)).CopyTo(data, 16 + 2 * i);
                data[30 + i] = (byte)(16 + i);
                data[34 + i] = (byte)(45 + i);
                data[42 + i] = (byte)(41 + i);
            }
            Common.GetBytes((ushort)2100).CopyTo(data, 24);
            Common.GetBytes((ushort)4200).CopyTo(data, 26);
            Common.GetBytes((ushort)6300).CopyTo(data, 28);
            Common.GetBytes((ushort)3100).CopyTo(data, 38);
            // The test expects ClutchReleaseDelayTcs to read 250 from this 25.
            data[40] = 25;
            data[41] = 60;
            data[46] = 12;
            data[47] = 3;
            data[48] = 90;
            return data;
        }

        [Fact]
        public void ByteImageGivesPropertiesAndComesBack()
        {
            byte[] data = DeviceImage();
            Settings sett = new Settings(data);

            // The float 1.15 at offset 0 is expected to read as 15, and 1.30 as 30.
            Assert.Equal(15f, sett.MinSlipThreshold);
            Assert.Equal(30f, sett.MaxSlipThreshold);
            Assert.Equal(6, sett.InjectorCount);
            Assert.True(sett.UseInjectorsForRPM && sett.ClutchPullDown && sett.EnableFS && sett.EnableLC);
            Assert.True(sett.InvertClutchLogic && sett.IsFronWheelDrive && sett.AntiTheftEnabled);
            Assert.False(sett.InvertTCSOutput);
            Assert.Equal(191, sett.WheelRolloutFR);
            Assert.Equal(2100, sett.BasicRPMThreshold);
            Assert.Equal(6300, sett.FlatShiftRPM);
            Assert.Equal(19, sett.RimSizeRR);
            Assert.Equal(3100, sett.AfterStartRPM);
            Assert.Equal(250, sett.ClutchReleaseDelayTcs);
            Assert.Equal(215, sett.TireWidthRL);
            Assert.True(sett.OutputEmuSignal && sett.LCFSAlwaysOn);
            Assert.Equal(90, sett.MaxRPMFuelCut);

            // Every byte must come back unchanged, so any value that is read but not written back
            // fails here.
            Assert.Equal(data, sett.GetCurrentSettings());

            // Values stored in steps lose their remainder.
            sett.ClutchReleaseDelayTcs = 255;
            sett.TireWidthFL = 207;
            Settings readBack = new Settings(sett.GetCurrentSettings());
            // 255 reads back as 250 and 207 as 205, showing steps of ten and five with the
            // remainder dropped.
            Assert.Equal(250, readBack.ClutchReleaseDelayTcs);
            Assert.Equal(205, readBack.TireWidthFL);
        }

        [Fact]
        public void XmlFileAndStringGiveTheSavedSettings()
        {
            Settings sett = new Settings(DeviceImage()) { Version = 7 };
            // GetTempFileName creates an empty file; finally deletes it even when an assertion
            // fails.
            string path = Path.GetTempFileName();
            try
            {
                Settings.SaveSettings(sett, path);

                Settings loaded = Settings.LoadSettings(path);
                Settings fromString = Settings.InitializeSettings(File.ReadAllText(path));

                Assert.Equal(sett.GetCurrentSettings(), loaded.GetCurrentSettings());
                // Version is checked apart from the byte image, so the file must carry it as well.
                Assert.Equal(7, loaded.Version);
                Assert.Equal(sett.GetCurrentSettings(), fromString.GetCurrentSettings());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MalformedXmlThrows()
        {
            string path = Path.GetTempFileName();
            try
            {
                // The BasicRPMThreshold element is never closed, so the text is not well-formed
                // XML.
                File.WriteAllText(path, "<Settings><BasicRPMThreshold>2000</Settings>");

                Assert.Throws<InvalidOperationException>(() => Settings.LoadSettings(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
