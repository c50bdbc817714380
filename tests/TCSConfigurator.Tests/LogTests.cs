using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using TCSConfigurator.Logic;
using Xunit;

namespace TCSConfigurator.Tests
{
    public class LogTests
    {
        /// <summary>
        /// A frame of the given size at a time of the unit's clock, with its RPM and injector bits.
        /// </summary>
        static byte[] Frame(int size, int minutes, int milliseconds, int rpm)
        {
            byte[] data = new byte[size];
            data[1] = (byte)minutes;
            Common.GetBytes((ushort)milliseconds).CopyTo(data, 2);
            Common.GetBytes((ushort)rpm).CopyTo(data, 4);
            if (size > 20)
            {
                data[20] = 0x0F;
                data[21] = 0x03;
            }
            return data;
        }

        /// <summary>
        /// Writes a log the way Logger does: an Int32 version header, then the frames, gzipped.
        /// </summary>
        static string WriteLog(int version, IEnumerable<byte[]> frames, int extraBytes = 0)
        {
            string path = Path.GetTempFileName();
            using (BinaryWriter writer = new BinaryWriter(new GZipStream(File.Create(path), CompressionMode.Compress)))
            {
                writer.Write(version);
                foreach (byte[] frame in frames)
                {
                    writer.Write(frame);
                }
                writer.Write(new byte[extraBytes]);
            }
            return path;
        }

        [Fact]
        public void SavedLogIsReadBackWithRelativeTimes()
        {
            string path = WriteLog(101, new[] { Frame(22, 1, 500, 3000), Frame(22, 1, 800, 3100), Frame(22, 2, 100, 3200) }, 10);

            Log log = new Log(path);

            // The truncated frame at the end is dropped.
            Assert.Equal(3, log.Count);
            Assert.Equal(new long[] { 0, 300, 59600 }, new[] { log[0].RelativeTimeFrame, log[1].RelativeTimeFrame, log[2].RelativeTimeFrame });
            Assert.Equal(3200, log[2].CurrentRPM);
            Assert.Equal(0x0F, log[0].InjectorsInput);
            Assert.Equal(0x03, log[0].InjectorsOutput);
            Assert.Equal(59600, log.LogLength);
            File.Delete(path);
        }

        [Fact]
        public void VersionHundredLogOpensWithoutInjectorBytes()
        {
            string path = WriteLog(100, new[] { Frame(20, 0, 1000, 2500), Frame(20, 0, 1250, 2600), Frame(20, 0, 1500, 2600) });

            Log log = new Log(path);

            Assert.Equal(3, log.Count);
            Assert.Equal(2600, log[1].CurrentRPM);
            Assert.Equal(250, log[1].RelativeTimeFrame);
            Assert.Equal(0, log[1].InjectorsInput);
            Assert.Equal(0, log[1].InjectorsOutput);
            // Frames that differ only in time compare equal.
            Assert.True(log[1].Compare(log[2]));
            Assert.False(log[0].Compare(log[1]));
            File.Delete(path);

            // A version this program does not know gives no frames.
            path = WriteLog(99, new[] { Frame(22, 0, 1000, 2500), Frame(22, 0, 1250, 2600) });
            Assert.Empty(new Log(path));
            File.Delete(path);
        }

        [Fact]
        public void AddFrameKeepsTimeIncreasing()
        {
            Log log = new Log();
            log.AddFrame(new LogFrame(Frame(22, 0, 1000, 1)));
            log.AddFrame(new LogFrame(Frame(22, 0, 1400, 2)));
            // The same time again adds nothing.
            log.AddFrame(new LogFrame(Frame(22, 0, 1400, 3)));
            Assert.Equal(2, log.Count);

            // A time below the last one is a wrapped counter: one millisecond later, and the
            // frames after it count on from there.
            log.AddFrame(new LogFrame(Frame(22, 0, 100, 4)));
            log.AddFrame(new LogFrame(Frame(22, 0, 300, 5)));
            Assert.Equal(new long[] { 0, 400, 401, 601 }, log.ConvertAll(frame => frame.RelativeTimeFrame).ToArray());
        }
    }
}
