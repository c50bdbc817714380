/*
 * Drives the device through one shared SerialCommunication, created on first use. Settings are
 * read and written as memory chunks of up to 10 bytes with framed synchronous requests, and each
 * chunk is retried when its reply is missing or the wrong size; a full write is followed by
 * CommandInitializeSettings. Log frames are requested on a timer and taken from the receive queue.
 * Firmware updates switch the open port to 115200 baud, then use unframed exchanges through
 * WriteToPortDirect that each need a one-byte acknowledgement: a start byte, e_w_routine_32k_1_3_
 * uploaded at 0xA0, the firmware at 0x8000 in 128-byte pages, and the Go command.
 */
using System;
using System.IO;
using System.Linq;
using System.IO.Ports;
using System.Collections.Generic;

namespace TCSConfigurator.Logic.Communication
{
    public class SerialManager
    {
        /// <summary>
        /// Shared by all the static methods; null until Initialize or UpdateFirmware creates it.
        /// </summary>
        private static SerialCommunication serial;
        /// <summary>
        /// Earliest tick at which GetLogFrame may send another request.
        /// </summary>
        private static long nextFrameCommand = Common.TickCount;
        private const int nextFrameRequestDelay = 305;
        private static int lastTransId = 0;

        /// <summary>
        /// Uploaded as it stands by UpdateFirmware before the firmware image.
        /// </summary>
        private static byte[] e_w_routine_32k_1_3_ = new byte[] { 95, 63, 144, 63, 150, 114, 9, 0, 142, 22, 205, 96, 101, 182, 144, 231, 0, 92, 76, 183, 144, 161, 33, 38, 241, 166, 32, 183, 136, 95, 63, 144, 230, 0, 161, 32, 38, 7, 63, 138, 174, 64, 0, 32, 12, 63, 138, 174, 0, 128, 66, 88, 88, 88, 28, 128, 0, 144, 95, 205, 96, 101, 158, 183, 139, 159, 183, 140, 166, 32, 199, 80, 91, 67, 199, 80, 92, 79, 146, 189, 0, 138, 92, 159, 183, 140, 79, 146, 189, 0, 138, 92, 159, 183, 140, 79, 146, 189, 0, 138, 92, 159, 183, 140, 79, 146, 189, 0, 138, 114, 0, 80, 95, 7, 114, 5, 80, 95, 251, 32, 4, 114, 16, 0, 150, 144, 163, 0, 7, 39, 10, 144, 92, 29, 0, 3, 28, 0, 128, 32, 174, 182, 144, 177, 136, 39, 28, 95, 60, 144, 182, 144, 151, 204, 0, 192, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 129, 205, 96, 101, 95, 63, 151, 114, 13, 0, 142, 24, 114, 0, 0, 148, 11, 166, 1, 199, 80, 91, 67, 199, 80, 92, 32, 8, 53, 129, 80, 91, 53, 126, 80, 92, 63, 148, 246, 146, 167, 0, 138, 114, 12, 0, 142, 19, 114, 0, 80, 95, 7, 114, 5, 80, 95, 251, 32, 4, 114, 16, 0, 151, 205, 96, 101, 159, 177, 136, 39, 3, 92, 32, 219, 114, 13, 0, 142, 16, 114, 0, 80, 95, 7, 114, 5, 80, 95, 251, 32, 36, 114, 16, 0, 151, 32, 30, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 157, 129 };

        /// <summary>
        /// Reads the version first, then requests memory in chunks of up to 10 bytes from offset 0.
        /// It returns a Settings built from them, or null if any chunk fails four times in a row,
        /// since the loop then stops with fewer than Settings.ByteCount bytes.
        /// </summary>
        public static Settings ReadSettings()
        {
            Initialize();

            List<byte> availableBytes = new List<byte>();
            int tryCount = 0;

            int versionNumber = GetVersion();
            for (int offset = 0; offset < Settings.ByteCount;)
            {
                int bytesToRead = Math.Min(Settings.ByteCount - offset, 10);
                // Math.Max in WriteToPort keeps each wait at sendTimeout's 300 here.
                serial.ForcedDelay = 200;
                // The offset goes out as a single byte; e.g. offset 20 with count 10 sends [0xC0,
                // 2, 2, 20, 10].
                var receivedTransmission = serial.WriteToPortSynchronous(new byte[] { (byte)CommandType.CommandReadMemory, (byte)offset, (byte)bytesToRead });
                // A good reply is 3 header bytes, one more byte, the data and the CRC, hence count
                // + 5; the data starts at index 4.
                if (receivedTransmission != null && receivedTransmission.ReceivedBytes.Length == bytesToRead + 5)
                {
                    availableBytes.AddRange(receivedTransmission.ReceivedBytes.Skip(4).Take(bytesToRead));
                    tryCount = 0;
                }
                else
                {
                    // tryCount reaches 3 only after three failed retries, so a chunk gets four
                    // attempts before the loop gives up.
                    if (tryCount == 3)
                    {
                        tryCount = 0;
                        offset += bytesToRead;
                        break;
                    }
                    tryCount++;
                    // Cancels the increment below, so the same chunk is requested again.
                    offset -= bytesToRead;
                }
                offset += bytesToRead;
            }
            if (availableBytes.Count == Settings.ByteCount)
            {
                return new Settings(availableBytes.ToArray()) { Version = versionNumber };
            }
            return null;
        }

        /// <summary>
        /// Asks for the version up to three times; only an 8-byte reply counts, read as a 32-bit
        /// value starting at index 3. Returns 0 if every try fails.
        /// </summary>
        public static int GetVersion()
        {
            Initialize();
            int attempts = 3;
            while (attempts-- > 0)
            {
                var receivedTransmission = serial.WriteToPortSynchronous(new byte[] { (byte)CommandType.CommandGetVersion });
                if (receivedTransmission != null && receivedTransmission.ReceivedBytes.Length == 8)
                {
                    return (int)Common.ToUInt32(receivedTransmission.ReceivedBytes, 3);
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes the settings in chunks of up to 10 bytes, each sent as [CommandWriteMemory,
        /// offset, data...]; the reply's content is ignored. A chunk that fails four times is
        /// skipped, which leaves bytesWritten short and the result false. Only a full write is
        /// followed by InitializeSettings. forceDelay sets the wait per chunk and is reset to 0 at
        /// the end.
        /// </summary>
        public static bool WriteSettings(Settings sett, int forceDelay)
        {
            Initialize();
            serial.ForcedDelay = forceDelay;
            int bytesWritten = 0;
            int tryCount = 0;

            byte[] settings = sett.GetCurrentSettings();

            for (int offset = 0; offset < settings.Length;)
            {
                int bytesToWrite = Math.Min(Settings.ByteCount - offset, 10);
                List<byte> buf = new List<byte>();
                buf.Add((byte)CommandType.CommandWriteMemory);
                buf.Add((byte)offset);
                buf.AddRange(settings.Skip(offset).Take(bytesToWrite));
                // Example: offset 10 with ten bytes goes out as [0xC0, 3, 11, 10, b10 ... b19].
                var receivedTransmission = serial.WriteToPortSynchronous(buf.ToArray());
                if (receivedTransmission != null)
                {
                    bytesWritten += bytesToWrite;
                }
                else
                {
                    if (tryCount == 3)
                    {
                        tryCount = 0;
                        offset += bytesToWrite;
                        continue;
                    }
                    tryCount++;
                    offset -= bytesToWrite;
                }
                offset += bytesToWrite;
            }

            bool success = bytesWritten == Settings.ByteCount;
            if (success)
            {
                InitializeSettings();
            }
            serial.ForcedDelay = 0;
            return success;
        }

        /// <summary>
        /// Sends CommandInitializeSettings and waits up to 1500 ticks for a reply, then restores
        /// the previous ForcedDelay; true means any reply came.
        /// </summary>
        private static bool InitializeSettings()
        {
            Initialize();
            int originalForcedDelay = serial.ForcedDelay;
            serial.ForcedDelay = 1500;
            var receivedTransmission = serial.WriteToPortSynchronous(new byte[] { (byte)CommandType.CommandInitializeSettings });
            bool success = receivedTransmission != null;
            serial.ForcedDelay = originalForcedDelay;
            return success;
        }

        /// <summary>
        /// Creates the shared instance on first use; its constructor starts the receive thread, but
        /// no port opens until the first write.
        /// </summary>
        private static void Initialize()
        {
            if (serial == null)
            {
                serial = new SerialCommunication();
            }
        }

        /// <summary>
        /// Sends CommandGetLogFrame at most once per 305 ticks, without throwing if no port opens,
        /// then drains the receive queue. Other packets are discarded, and the first log frame
        /// packet is returned as a LogFrame built from the bytes after its 3-byte header. Returns
        /// null when none is queued, so callers poll it repeatedly.
        /// </summary>
        public static LogFrame GetLogFrame()
        {
            Initialize();
            if (Common.TickCount > nextFrameCommand)
            {
                serial.WriteToPort(false, (byte)CommandType.CommandGetLogFrame);
                nextFrameCommand = Common.TickCount + nextFrameRequestDelay;
                Common.DebugMsg("requesting frame");
            }
            while (serial.ReceivedTransmissions.Count > 0)
            {
                Transmission lastTransmission;
                lock (serial.ReceivedTransmissions)
                {
                    lastTransmission = serial.ReceivedTransmissions.Dequeue();
                }
                if (lastTransmission != null && lastTransmission.Command == CommandType.CommandGetLogFrame)
                {
                    Common.DebugMsg("Creating log frame with " + lastTransmission.TransmissionId + " Queue length " + serial.ReceivedTransmissions.Count);
                    lastTransId = lastTransmission.TransmissionId;
                    // Any later packets stay queued for the next call.
                    return LogFrame.Create(lastTransmission.ReceivedBytes.Skip(3).Take(LogFrame.FrameLength).ToArray(), LogFrame.LogVersion);
                }
                else
                {
                    Common.DebugMsg("Log frame command unknown");
                }
            }
            Common.DebugMsg("No log frames");
            return null;
        }

        public static LogFrame GetFakeLogFrame()
        {
            return new LogFrame();
        }

        /// <summary>
        /// Writes sett with a 100-tick wait, then reads the settings back 100 times and breaks into
        /// the debugger whenever a read differs.
        /// </summary>
        public static void TestReadWriteSettings(Settings sett)
        {
            Settings boundaries = new Settings(sett.GetCurrentSettings());
            WriteSettings(boundaries, 100);
            int tryCount = 100;

            while (tryCount-- > 0)
            {
                Settings newSetting = ReadSettings();
                if (newSetting != null && !newSetting.GetCurrentSettings().SequenceEqual(boundaries.GetCurrentSettings()))
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
        }

        /// <summary>
        /// True if the device answered the reset command with any packet.
        /// </summary>
        public static bool ResetDevice()
        {
            Initialize();
            var receivedTransmission = serial.WriteToPortSynchronous(new byte[] { (byte)CommandType.CommandReset });
            return receivedTransmission != null;
        }

        /// <summary>
        /// Returns true only if every bootloader step is acknowledged with 0x79; the port is closed
        /// at the end, so the next normal call probes again at the standard baud rates.
        /// </summary>
        public static bool UpdateFirmware(byte[] firmwareBytes, Action<int, string> progressAction, bool flashEmptyDevice = false)
        {
            byte SOD = 0x79;
            bool success = false;
            bool useNonStandardSettings = false;

            // An existing port is closed first, so the steps below reopen it as they need.
            if (serial != null)
            {
                serial.Deinitialize();
            }
            else
            {
                serial = new SerialCommunication();
            }
            // An empty device is reached on the last used port without the hello probe; otherwise
            // the normal protocol sends CommandInitializeSettings, and a reply is needed before
            // switching to 115200 baud.
            if (flashEmptyDevice)
            {
                serial.InitializeLastPort();
                // With no ports present SerialPort stays null, and the update fails.
                if (serial.SerialPort != null)
                {
                    serial.SerialPort.BaudRate = 115200;
                    useNonStandardSettings = true;
                }
            }
            else if (InitializeSettings())
            {
                serial.SerialPort.BaudRate = 115200;
                useNonStandardSettings = true;
            }

            if (useNonStandardSettings)
            {
                progressAction(0, "Initializing bootloader...");
                // 0x7F is sent up to 20 times, each waiting up to 100 ms, until 0x79 comes back.
                if (serial.WriteToPortDirect(SOD, 100, 20, flashEmptyDevice, new byte[] { 0x7F })) // bootloader initialization
                {
                    progressAction(0, "Bootloader initialized");
                    // The length is the resource's size rounded up to whole 128-byte pages; e.g.
                    // 300 bytes gives 3 pages, or 384 bytes, with bytes past the data sent as
                    // zero.
                    success = WriteToMemory(e_w_routine_32k_1_3_, 0xA0, (int)(Math.Ceiling((double)Properties.Resources.E_W_ROUTINEs_32K_ver_1_3.Length / 128)) * 128, progressAction, flashEmptyDevice);
                    if (success)
                    {
                        progressAction(0, "Uploading firmware");
                        // 32768 bytes from 0x8000 make 256 pages of 128 bytes.
                        success = WriteToMemory(firmwareBytes, 0x8000, 32768, progressAction, flashEmptyDevice);
                        if (success)
                        {
                            success = serial.WriteToPortDirect(SOD, 100, 3, flashEmptyDevice, new byte[] { 0x21, 0xDE });
                            if (success)
                            {
                                // The address bytes follow WriteToMemory's framing: 0x00008000
                                // followed by their XOR, 0x80.
                                success = serial.WriteToPortDirect(SOD, 100, 3, flashEmptyDevice, new byte[] { 0x00, 0x00, 0x80, 0x00, 0x80 }); // Go command
                            }
                        }
                    }
                }
            }
            serial.Deinitialize();
            return success;
        }

        private static bool SendGoCommand()
        {
            return false;
        }

        /// <summary>
        /// Writes length bytes of dataBuffer from startAddress in 128-byte pages, padding past the
        /// data with zeros. Each page takes three acknowledged exchanges: [0x31, 0xCE]; the 4-byte
        /// big-endian address plus an XOR checksum; then 127, the 128 data bytes and a checksum.
        /// Returns false as soon as one exchange fails after three tries, and reports progress as a
        /// percentage of length after each page.
        /// </summary>
        private static bool WriteToMemory(byte[] dataBuffer, int startAddress, int length, Action<int, string> progressAction, bool flashEmptyDevice)
        {
            byte SOD = 0x79;
            int dataPointer = 0;

            for (int offset = startAddress; offset < length + startAddress; )
            {
                byte[] buffer;

                // program memory
                buffer = new byte[] { 0x31, 0xCE };
                if (!serial.WriteToPortDirect(SOD, 100, 3, flashEmptyDevice, buffer))
                    return false;

                // send address
                buffer = new byte[] { (byte)(offset >> 24), (byte)(offset >> 16), (byte)(offset >> 8), (byte)offset, 0 };
                // E.g. offset 0xA0 gives [0, 0, 0, 0xA0, 0xA0].
                buffer[4] = (byte)(buffer[0] ^ buffer[1] ^ buffer[2] ^ buffer[3]);
                if (!serial.WriteToPortDirect(SOD, 100, 3, flashEmptyDevice, buffer))
                    return false;


                // construct on page of 128 bytes to write
                int bytesToWrite = 128;
                buffer = new byte[bytesToWrite + 2];
                // The count byte is the page size minus one; the last byte starts equal to it and
                // has each data byte XORed in.
                buffer[0] = (byte)(bytesToWrite - 1);
                buffer[buffer.Length - 1] = buffer[0];
                for (int i = 1; i <= bytesToWrite; i++)
                {
                    if (dataBuffer.Length > dataPointer)
                        buffer[i] = dataBuffer[dataPointer];
                    else
                        buffer[i] = 0;

                    buffer[buffer.Length - 1] = (byte)(buffer[buffer.Length - 1] ^ buffer[i]);
                    dataPointer++;
                }
                // A page gets 500 ms for its acknowledgement, longer than the other steps.
                if (!serial.WriteToPortDirect(SOD, 500, 3, flashEmptyDevice, buffer))
                    return false;
                offset += bytesToWrite;
                // Integer percentage: at 0x8000 with length 32768, the first page reports 0 and
                // the 128th reports 50.
                progressAction(Math.Min(((offset - startAddress) * 100 / length), 100), string.Empty);
            }

            return true;
        }


        /// <summary>
        /// Creates the shared instance and issues one log frame request.
        /// </summary>
        internal static void TestPerformance()
        {
            Initialize();
            GetLogFrame();
        }

        /// <summary>
        /// Runs 1000 round trips of a fixed 4-byte hello packet on a fixed port at 57600 baud,
        /// waiting up to 50 ticks for 4 reply bytes each time.
        /// </summary>
        internal static void TestRawPerformance()
        {
            var port = new System.IO.Ports.SerialPort("COM47");
            port.BaudRate = 57600;
            port.Open();
            byte[] toSend = new byte[] { 0xC0, 0x04, 0x00, 0xC4 };
            for (int tries = 0; tries < 1000; tries++)
            {
                long ts = Common.TickCount;
                port.Write(toSend, 0, 4);
                do
                {
                }
                while (port.BytesToRead != 4 && (Common.TickCount - ts) < 50);
                ts = Common.TickCount - ts;
                // Discarding the input makes each round start from an empty buffer.
                port.DiscardInBuffer();
            }
            port.Close();
        }

        /// <summary>
        /// Does nothing if no connection was ever created.
        /// </summary>
        internal static void ClearCommandQueue()
        {
            if (serial != null)
            {
                serial.ClearBuffers();
            }
        }
    }
}
