/*
 * Frames outgoing commands for a device on a serial port and parses its replies on a background
 * thread. The constructor starts a thread that, once SerialPort is set, moves incoming bytes into
 * rxBuffer. There VerifyTransmission drops bytes until a packet with a start byte, a length and a
 * matching CRC is at the head. InterpretTransmission then removes that packet and hands it out
 * through ReceivedTransmissions, LastReceivedTransmission and the TransmissionReceived event.
 * Writes open the port on demand by probing each port name and baud rate with a hello packet.
 * WriteToPortSynchronous waits on nextAllowedSend, which a write pushes forward and a received
 * packet pulls back to now, while WriteToPortDirect pauses the thread to trade single bytes with
 * the port itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using TCSConfigurator.Properties;
using System.Windows;

namespace TCSConfigurator.Logic.Communication
{
    public delegate void DataReceivedEvent(List<byte> bytes);

    public delegate void TransmissionEvent(Transmission transmission);

    public class SerialCommunication : IDisposable
    {
        /// <summary>
        /// The receive thread reads only while this is non-null; null means no open port, and the
        /// next WriteToPort runs the probe in InitializePort again.
        /// </summary>
        public SafeSerialPort SerialPort { get; set; }
        private readonly bool dumpDebug = true;
        /// <summary>
        /// Minimum wait after each write before AllowSend turns true, in Common.TickCount units;
        /// WriteToPort uses the larger of this and sendTimeout, so 0 leaves the 300 default in
        /// force while 1500 lengthens the wait.
        /// </summary>
        public int ForcedDelay = 0;
        // Different baudrates to try
        private readonly int[] baudRates = new int[]{ 19200, 38400, 300000 };
        /// <summary>
        /// Set when bytes arrive and when a write completes; the class reads only
        /// lastSentTransmissionTimeStamp, for debug output.
        /// </summary>
        private long lastReceivedTransmissionTimeStamp, lastSentTransmissionTimeStamp;
        /// <summary>
        /// Bytes read from the port but not yet consumed as a packet; also the lock object for
        /// every step that reads or changes it, including the receiveDirect switch.
        /// </summary>
        private LinkedList<Byte> rxBuffer;
        /// <summary>
        /// Per-byte lookup for GetCRC and GetCRCEven, filled once by CreateCRCTable in the
        /// constructor.
        /// </summary>
        private byte[] CrcTable = new byte[256];
        /// <summary>
        /// Tick at which AllowSend turns true; WriteToPort moves it ahead, and a parsed packet
        /// moves it back to now.
        /// </summary>
        private long nextAllowedSend;
        /// <summary>
        /// Write-to-reply times of synchronous calls that got a reply, kept only to print the
        /// maximum.
        /// </summary>
        private List<int> writeToReadDelay = new List<int>();
        /// <summary>
        /// First byte of every outgoing packet and the byte a received packet must start with.
        /// </summary>
        private readonly byte initByte = 0xC0;
        private readonly int sendTimeout = 300;
        /// <summary>
        /// Copy of the latest parsed packet; WriteToPortSynchronous clears it before writing and
        /// returns whatever is here once the wait ends, so null means no reply came in time.
        /// </summary>
        private Transmission LastReceivedTransmission;
        /// <summary>
        /// Every parsed packet in arrival order; readers must lock it, as InterpretTransmission and
        /// ClearBuffers do.
        /// </summary>
        public Queue<Transmission> ReceivedTransmissions;

        /// <summary>
        /// Builds the CRC table before starting the thread, because the thread's first verified
        /// packet already needs it; as a background thread it doesn't keep the process alive, and
        /// it idles until SerialPort is set.
        /// </summary>
        public SerialCommunication()
        {
            ReceivedTransmissions = new Queue<Transmission>(4096);
            CreateCRCTable();
            rxBuffer = new LinkedList<byte>();
            serialThread = new Thread(DataReceiveThread);
            serialThread.Name = "RS232 receive thread";
            serialThread.IsBackground = true;
            serialThread.Start();
        }

        /// <summary>
        /// Setting closing ends the receive loop on its next pass; the port is then closed.
        /// </summary>
        ~SerialCommunication()
        {
            closing = true;
            Deinitialize();
        }

        /// <summary>
        /// Test the CRC algorithm with a correct packet
        /// </summary>
        public void TestCRC()
        {
            byte[] buffer = new byte[32];
            buffer[0] = 0xC0;
            buffer[1] = 0x08;
            buffer[2] = 22;
            buffer[3] = 0x48;
            buffer[6] = 0x45;
            buffer[18] = 0xC0; buffer[19] = 0x08; buffer[20] = 0x01; buffer[21] = 0x48;
            buffer[23] = GetCRCEven(buffer.Take(buffer[2] + 1).ToArray(), buffer[2] + 1);
            buffer[24] = GetCRC(buffer.Take(buffer[2] + 1).ToArray(), buffer[2] + 1);
        }

        /// <summary>
        /// Staging area for port reads; only its first 10 bytes are used per Read call.
        /// </summary>
        private readonly byte[] readBuffer = new byte[128];

        /// <summary>
        /// While true, the receive thread leaves the port alone so WriteToPortDirect can read reply
        /// bytes itself.
        /// </summary>
        bool receiveDirect = false;

        /// <summary>
        /// Reads the available bytes of the port into the receive buffer and interprets every verified packet in it
        /// </summary>
        void DataReceiveThread()
        {
            // Runs until Dispose or the finalizer sets closing; each pass sleeps at least 1 ms, so
            // the loop polls the port instead of waiting on port events.
            while (!closing)
            {
                if (SerialPort != null && !receiveDirect)
                {
                    // Any exception from the port or from parsing is swallowed, so a disconnect
                    // doesn't end the thread; it keeps polling until SerialPort is replaced or
                    // closing is set.
                    try
                    {
                        Thread.Sleep(1);
                        // Also goes on when the port is empty but rxBuffer still holds bytes, so
                        // leftover bytes get checked again.
                        if (SerialPort.BytesToRead == 0 && rxBuffer.Count == 0)
                        {
                            // no data available, sleep a bit
                            Thread.Sleep(1);
                        }
                        else
                        {
                            lastReceivedTransmissionTimeStamp = Common.TickCount;
                            // Holding the lock while filling rxBuffer keeps VerifyTransmission,
                            // InterpretTransmission and ClearBuffers from seeing a half-added
                            // chunk.
                            lock (rxBuffer)
                            {
                                while (!receiveDirect && SerialPort.BytesToRead > 0)
                                {
                                    // Reads at most 10 bytes per call; the loop repeats until the
                                    // port reports nothing left or a direct exchange begins.
                                    int count = SerialPort.Read(readBuffer, 0, 10);
                                    for (int i = 0; i < count; i++)
                                    {
                                        rxBuffer.AddLast(readBuffer[i]);
                                    }
                                }
                            }

                            // Parses every complete packet now at the head, one per pass; a
                            // partial packet stays in rxBuffer until more bytes arrive.
                            while (VerifyTransmission())
                                InterpretTransmission();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    Thread.Sleep(1);
                }
            }
        }

        /// <summary>
        /// True once Common.TickCount reaches nextAllowedSend. The setter ignores its value and
        /// sets the deadline to now, so assigning any value makes it true at once.
        /// </summary>
        public bool AllowSend
        {
            get
            {
                return Common.TickCount >= nextAllowedSend;
            }
            private set
            {
                nextAllowedSend = Common.TickCount;
            }
        }

        /// <summary>
        /// Opens the first port name, which is the last used one if it is still present, at the
        /// first baud rate, without the hello probe.
        /// </summary>
        public void InitializeLastPort()
        {
            InitializePort(true);
        }

        /// <summary>
        /// Closes and releases the port and nulls it, so the next write probes again; exceptions
        /// from closing are swallowed.
        /// </summary>
        public void Deinitialize()
        {
            if (SerialPort != null)
            {
                try
                {
                    SerialPort.Close();
                    SerialPort.Dispose();
                    SerialPort = null;
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Returns true at once if a port is already open. Otherwise it tries each port name, last
        /// used first, at 19200, 38400 and 300000 baud. With skipDetection the first combination
        /// that opens is taken; detection sends [0xC0, CommandHello, 0] and accepts a port whose
        /// reply starts 0xC0, 4. SerialPort is assigned only on success, so the receive thread
        /// can't take the probe's reply.
        /// </summary>
        private bool InitializePort(bool skipDetection = false)
        {
            if (SerialPort != null)
                return true;

            List<string> portNames = System.IO.Ports.SerialPort.GetPortNames().ToList();
            // Swaps the last used port into slot 0; e.g. [COM1, COM3, COM5] with COM5 last used
            // becomes [COM5, COM3, COM1].
            if (portNames.Contains(LastUsedSerialPort))
            {
                // try the last used port first
                string firstPort = portNames[0];
                int lastUsedIndex = portNames.IndexOf(LastUsedSerialPort);
                portNames[0] = LastUsedSerialPort;
                portNames[lastUsedIndex] = firstPort;
            }

            foreach (string portName in portNames)
            {
                foreach (int baudRate in baudRates)
                {
                    SafeSerialPort port = new SafeSerialPort(portName, baudRate, Parity.None, 8, StopBits.One);
                    // The 200 ms timeouts make a silent port throw from Read, which the catch
                    // below turns into closing it and moving to the next rate.
                    port.ReadBufferSize = 1048576;
                    port.ReadTimeout = 200;
                    port.WriteTimeout = 200;
                    try
                    {
                        if (skipDetection)
                        {
                            port.Open();
                            SerialPort = port;
                            return true;
                        }

                        Common.DebugMsg(string.Format("Trying port {0} speed {1}", portName, baudRate));
                        port.Open();
                        port.Write(new byte[] { initByte, (byte)CommandType.CommandHello, 0x00 }, 0, 3);
                        byte[] reply = new byte[3];
                        // Waits for the hello packet to leave the output buffer before reading.
                        while (port.BytesToWrite > 0)
                        {
                            Thread.Sleep(1);
                        }

                        // Collects up to 3 reply bytes; each Read blocks until data arrives or
                        // ReadTimeout passes, so a silent device ends here with a
                        // TimeoutException.
                        int received = 0;
                        do
                        {
                            if (received >= 3)
                                break;
                            received += port.Read(reply, received, 3 - received);
                        }
                        while (received != 0);

                        if (reply[0] == initByte && reply[1] == (byte)CommandType.CommandHello)
                        {
                            SerialPort = port;
                            // Persisted so the next start tries this port first.
                            LastUsedSerialPort = portName;
                            return true;
                        }

                        try
                        {
                            port.Close();
                        }
                        catch
                        {
                        }
                    }
                    catch (Exception)
                    {
                        try
                        {
                            port.Close();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Stored in the application settings; the setter saves at once and reloads.
        /// </summary>
        private string LastUsedSerialPort
        {
            get
            {
                return TCSConfigurator.Properties.Settings.Default.ComPort;
            }
            set
            {
                TCSConfigurator.Properties.Settings.Default["ComPort"] = value;
                TCSConfigurator.Properties.Settings.Default.Save();
                TCSConfigurator.Properties.Settings.Default.Reload();
            }
        }

        /// <summary>
        /// Drops one byte from the head so VerifyTransmission can search for the next start byte,
        /// resynchronising one byte at a time.
        /// </summary>
        void RollBackBuffer()
        {
            Common.DebugMsg("Rolling back bufffer");
            rxBuffer.RemoveFirst();
        }

        /// <summary>
        /// Fills CrcTable so that entry i is i run through eight steps of: XOR with 0x91 if the low
        /// bit is set, then shift right by one bit.
        /// </summary>
        private void CreateCRCTable()
        {
            for (int i = 0; i < 256; i++)
            {
                byte k;
                byte crc = (byte)i;

                for (k = 0; k < 8; k++)
                {
                    if ((crc & 0x01) == 0x01)
                        crc = (byte)(crc ^ 0x91);
                    // Logic right
                    crc = (byte)(crc >> 1);
                }

                // store in table
                CrcTable[i] = crc;
            }
        }

        /// <summary>
        /// Calculate CRC for all bytes, normal algorithm
        /// </summary>
        private byte GetCRC(byte[] arr, int length)
        {
            int i;
            // Starts at 0 and, for each of the first length bytes, looks up the table at crc XOR
            // that byte; arr must hold at least length bytes.
            byte crc = 0;
            for (i = 0; i < length; i++)
            {
                crc ^= arr[i];
                crc = CrcTable[crc];
            }
            return crc;
        }

        /// <summary>
        /// Only calc CRC for even bytes, only used for laptimer packets
        /// </summary>
        private byte GetCRCEven(byte[] arr, int length)
        {
            int i;
            // Same as GetCRC but steps by two, so length 5 covers indices 0, 2 and 4.
            byte crc = 0;
            for (i = 0; i < length; i += 2)
            {
                crc ^= arr[i];
                crc = CrcTable[crc];
            }
            return crc;
        }
        /// <summary>
        /// Returns true when rxBuffer starts with a complete packet that passes its checks, leaving
        /// it in place for InterpretTransmission. Returns false when the buffer is empty or holds
        /// only part of a packet. A packet is 0xC0, a command byte, a length byte L, then L more
        /// bytes, the last of which is the CRC of the first L+2 bytes. Any head that fails a check
        /// is dropped one byte at a time and the checks rerun.
        /// </summary>
        private bool VerifyTransmission()
        {
            lock (rxBuffer)
            {
                bool invalidTransmission = false;
                bool rollback;

                // incoming array might not start with a startbyte, roll back if this is the case
                do
                {
                    rollback = false;
                    // Example: [0x55, 0xC0, ...] fails here, loses its first byte and is checked
                    // again from 0xC0.
                    if (rxBuffer.Count > 0 && rxBuffer.First.Value != initByte)
                        invalidTransmission = true;

                    // check if packets are large enough to check CRC and there isn't already invalid data at the beginning
                    if (invalidTransmission == false && rxBuffer.Count >= 3) 
                    {
                        // ElementAt walks the linked list; L = 4 means the packet is 7 bytes long
                        // and its CRC sits at index 6.
                        int length = rxBuffer.ElementAt(2);

                        // A zero length can't hold the CRC byte, so it counts as a bad start.
                        if (length == 0)
                        {
                            invalidTransmission = true;
                        }
                        else if (rxBuffer.Count >= length + 3) // enough length
                        {
                            // calculate crc over the packet and compare it with the crc byte
                            byte crc = GetCRC(rxBuffer.Take(length + 2).ToArray(), length + 2);
                            if (crc != rxBuffer.ElementAt(length + 2))
                            {
                                invalidTransmission = true;
                                Common.DebugMsg("Rollback crc");
                            }
                            else
                            {
                                // laptimer uses even CRC
                                if (rxBuffer.ElementAt(1) == (byte)CommandType.CommandGetLogFrame)
                                {
                                    // Log frames also carry an even-position CRC at index L+1,
                                    // computed over indices 0, 2, 4 ... of the first L+1 bytes;
                                    // both CRCs must match.
                                    crc = GetCRCEven(rxBuffer.Take(length + 1).ToArray(), length + 1);
                                    if (crc != rxBuffer.ElementAt(length + 1))
                                    {
                                        Common.DebugMsg("Rollback crc2");
                                        invalidTransmission = true;
                                    }
                                    else
                                    {
                                        return true; // approved, now parse data
                                    }
                                }
                                else
                                    return true; // approved, now parse data
                            }
                        }
                    }

                    // Only a failed check gets here; a packet still short of L+3 bytes leaves the
                    // loop with false and waits for more data.
                    if (invalidTransmission)
                    {
                        RollBackBuffer();
                        invalidTransmission = false;
                        rollback = true;
                    }
                }
                while (rollback);
            }
            return false;
        }

        /// <summary>
        /// Check packet and interpret data on serial port
        /// </summary>
        private void InterpretTransmission()
        {
            lock (rxBuffer)
            {
                // Relies on VerifyTransmission having just returned true, so the head is a full
                // packet of L+3 bytes.
                int length = rxBuffer.ElementAt(2);
                byte[] received = rxBuffer.Take(length + 3).ToArray();
                Debug.Assert(received.Length == length + 3);

                // remove bytes from buffer
                length += 3;
                // Removes exactly this packet, so the next one, if any, is at the head.
                while (length-- > 0)
                {
                    rxBuffer.RemoveFirst();
                }

                // Only the queued copy gets a TransmissionId; each consumer gets its own clone, so
                // changes to one array don't reach the others.
                var newTransmission = new Transmission((byte[])received.Clone(), true);
                lock (ReceivedTransmissions)
                {
                    ReceivedTransmissions.Enqueue(newTransmission);
                }
                Common.DebugMsg("Enqueued transmission " + newTransmission.TransmissionId + " Queue length " + ReceivedTransmissions.Count + " queue hash " + ReceivedTransmissions.GetHashCode());
                LastReceivedTransmission = new Transmission((byte[])received.Clone());
                // The event runs on the receive thread while rxBuffer is locked.
                if (TransmissionReceived != null)
                {
                    TransmissionReceived(new Transmission((byte[])received.Clone()));
                }
                // Resets nextAllowedSend to now, which ends a WriteToPortSynchronous wait as soon
                // as a reply is parsed.
                AllowSend = true;
            }
        }

        private byte Invert(byte b)
        {
            byte d = 0;
            for (int i = 0; i < 8; i++)
                if ((b & (1 << i)) == 0)
                    d |= (byte)(128 >> i);
            return d;
        }

        private void PrintBuffer(byte[] buffer, string msg = null)
        {
            if (dumpDebug)
            {
            }
        }

        /// <summary>
        /// Throws when no port can be opened.
        /// </summary>
        public void WriteToPort(params byte[] buffer)
        {
            WriteToPort(true, buffer);
        }

        /// <summary>
        /// Frames buffer as 0xC0, buffer[0], a length byte, then the rest; e.g. {2, 16, 10} goes
        /// out as [0xC0, 2, 2, 16, 10] and a single command {6} as [0xC0, 6, 0]. No CRC is
        /// appended. It opens the port on demand; a failed open throws unless throwExceptionOnFail
        /// is false, and a failed write closes the port so the next call probes again.
        /// </summary>
        public void WriteToPort(bool throwExceptionOnFail=true, params byte[] buffer)
        {
            if (InitializePort())
            {
                try
                {
                    List<byte> toSend = new List<byte>();
                    toSend.Add(initByte);
                    foreach (var byt in buffer)
                        toSend.Add(byt);
                    if (buffer.Length > 1)
                        toSend.Insert(2, (byte)(buffer.Length - 1)); // length byte
                    if (toSend.Count < 3)
                    {
                        // command and message
                        toSend.Add(0);
                    }

                    // Set before writing, so a reply parsed during or right after the write can
                    // pull it back to now without being overwritten.
                    nextAllowedSend = Common.TickCount + Math.Max(ForcedDelay, sendTimeout);
                    SerialPort.Write(toSend.ToArray(), 0, toSend.Count);
                    lastSentTransmissionTimeStamp = Common.TickCount;

                    Common.DebugMsg("Last sent: " + lastSentTransmissionTimeStamp);                    
                    Common.DebugMsg("Send blocked");
                }
                catch
                {
                    Deinitialize();
                }
            }
            else
            {
                if (throwExceptionOnFail)
                {
                    throw new Exception("Unable to connect. Check if device is connected to a working COM port");
                }
            }
        }

        /// <summary>
        /// Sends, then pumps Windows messages until a reply arrives or the wait set by ForcedDelay
        /// and sendTimeout runs out. Returns the latest parsed packet, whatever its command, or
        /// null after a timeout.
        /// </summary>
        public Transmission WriteToPortSynchronous(params byte[] buffer)
        {
            long writeToRead = Common.TickCount;
            // Cleared first so a packet from an earlier exchange can't be taken as this reply.
            LastReceivedTransmission = null;
            WriteToPort(buffer);
            while (!AllowSend)
            {
                // DoEvents keeps the UI responsive while the caller's thread waits.
                Application.DoEvents();
                Thread.Sleep(1);
            }
            writeToRead = Common.TickCount - writeToRead;
            if (LastReceivedTransmission != null)
            {
                writeToReadDelay.Add((int)writeToRead);
                Common.DebugMsg("Write to read took " + writeToRead);
                Common.DebugMsg("Max delay " + writeToReadDelay.Max());
            }
            Common.DebugMsg("Returning transmission");
            return LastReceivedTransmission;
        }

        public bool UploadFlash()
        {
            if (SerialPort == null)
                throw new Exception("Port should be initialized before uploading bootloader");
            return false;
        }

        #region Events

        public event TransmissionEvent TransmissionReceived;
        #endregion //Events

        private Thread serialThread;
        private bool closing = false;

        /// <summary>
        /// Trades raw, unframed bytes for a one-byte reply: it writes buffer, reads one byte within
        /// timeout ms, echoes that byte back and succeeds if it equals expectedAnswer, trying up to
        /// tries times. If no port is open, flashEmptyDevice true runs the hello probe and false
        /// opens the first port without it.
        /// </summary>
        public bool WriteToPortDirect(byte expectedAnswer, int timeout, int tries, bool flashEmptyDevice, params byte[] buffer)
        {
            bool success = false;
            if (InitializePort(!flashEmptyDevice))
            {
                // Stops the receive thread from taking the reply byte out of the port. Set under its
                // lock, so a read that passed the check before has ended.
                lock (rxBuffer)
                {
                    receiveDirect = true;
                }
                while (tries-- > 0)
                {
                    try
                    {
                        // ReadByte throws a TimeoutException after this many milliseconds, and the
                        // catch counts that as a failed try.
                        SerialPort.ReadTimeout = timeout;
                        SerialPort.Write(buffer, 0, buffer.Length);
                        PrintBuffer(buffer, "Writing: ");
                        int returned = SerialPort.ReadByte();
                        if (returned == -1)
                        {
                            success = false;
                        }
                        else
                        {
                            SerialPort.Write(new byte[] { (byte)returned }, 0, 1); // send echo
                            PrintBuffer(new byte[] { (byte)returned }, "Reading: ");
                            success = (byte)returned == expectedAnswer;
                        }
                    }
                    catch
                    {
                        success = false;
                    }

                    if (success)
                        break;
                }
                // Lets the receive thread read the port again.
                receiveDirect = false;
            }
            return success;
        }

        /// <summary>
        /// Sets closing so the receive loop ends, then closes the port; errors from closing are
        /// swallowed.
        /// </summary>
        public void Dispose()
        {
            closing = true;
            try
            {
                Deinitialize();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Locks rxBuffer before ReceivedTransmissions, the same order InterpretTransmission uses,
        /// so the two can't block each other.
        /// </summary>
        internal void ClearBuffers()
        {
            lock (rxBuffer)
            {
                lock (ReceivedTransmissions)
                {
                    rxBuffer.Clear();
                    ReceivedTransmissions.Clear();
                    Common.DebugMsg("Cleared queue");
                }
            }
        }
    }
}
