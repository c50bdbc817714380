/*
 * Runs one background thread that, while EnableLogging is on, pulls frames from SerialManager,
 * queues them in frameQueue for live display and writes them to a gzip .tcslog file in the Logs
 * folder beside the application. Each file starts with LogFrame.LogVersion followed by raw frame
 * bytes, the layout Log(string) reads back. Switching logging off closes the file, and the next
 * frame after switching on starts a new one. Instance creates the logger, and with it the thread,
 * on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using TCSConfigurator.Logic.Communication;

namespace TCSConfigurator.Logic
{
    public class Logger
    {
        /// <summary>
        /// This code adds a frame only while the queue holds 9990 or fewer, so it stops at 9991
        /// entries; later frames still go to the file.
        /// </summary>
        private static readonly int frameQueueLength = 10000;
        public Queue<LogFrame> frameQueue = new Queue<LogFrame>(frameQueueLength);
        private static Logger logger;
        private Thread loggerThread;
        private bool closing;

        public event EventHandler EnableLoggingChanged;

        public static Logger Instance
        {
            get
            {
                if (logger == null)
                {
                    logger = new Logger();
                }

                return logger;
            }
        }

        private bool enableLogging;
        public bool EnableLogging
        {
            get
            {
                return enableLogging;
            }
            set
            {
                // The command queue is cleared and the event raised only when the value actually
                // changes.
                if (value != enableLogging)
                {
                    SerialManager.ClearCommandQueue();
                    enableLogging = value;

                    if (EnableLoggingChanged != null)
                    {
                        EnableLoggingChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public Logger()
        {
            // The field is already false, so this neither clears the command queue nor raises the
            // event.
            this.EnableLogging = false;
            loggerThread = new Thread(this.Run);
            loggerThread.Name = "LoggerThread";
            loggerThread.IsBackground = true;
            loggerThread.Start();
            // At exit the thread ends its loop and closes the log file, so the last frames and the
            // compressed footer reach the disk.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                closing = true;
                loggerThread.Join();
            };
        }

        private void Run()
        {
            long lastSaveTime = Common.TickCount;

            string logFolder = Common.GetFullPath("Logs");
            if (!Directory.Exists(logFolder))
            {
                Directory.CreateDirectory(logFolder);
            }

            FileStream stream = null;
            BinaryWriter writer = null;

            while (!closing)
            {
                try
                {
                    if (this.EnableLogging)
                    {
                        LogFrame logEntry = SerialManager.GetLogFrame();

                        if (logEntry != null)
                        {
                            try
                            {
                                //Add to the queue for realtime UI-update
                                lock (frameQueue)
                                {
                                    if (frameQueue.Count <= frameQueueLength - 10) //10 entries buffer
                                    {
                                        frameQueue.Enqueue(logEntry);
                                    }
                                }
                            }
                            catch
                            {
                            }

                            if (stream == null || writer == null)
                            {
                                // The file name carries the current local time to the second.
                                stream = System.IO.File.Create(Common.GetFullPath(string.Format("Logs\\log{0:yyyy-MM-dd HH-mm-ss}.tcslog", DateTime.Now)));
                                writer = new BinaryWriter(new GZipStream(stream, CompressionMode.Compress));

                                writer.Write(LogFrame.LogVersion); //start with a version-header!
                            }

                            // Only the raw bytes are written; relative times are rebuilt by Log
                            // when the file is loaded.
                            writer.Write(logEntry.ReceivedData);

                            //Save to disk periodically
                            if (Common.TickCount - lastSaveTime > 5000)
                            {
                                writer.Flush();
                                lastSaveTime = Common.TickCount;
                            }
                        }
                        else
                        {
                            Common.DebugMsg("Logger sleeping");
                            System.Threading.Thread.Sleep(1);
                        }
                    }
                    else
                    {
                        if (writer != null)
                        {
                            // Closing the writer closes the GZip stream and the file under it,
                            // which completes the file.
                            writer.Close();
                            writer = null;
                            stream = null;
                        }

                        // While logging is off the loop polls every 50 ms.
                        System.Threading.Thread.Sleep(50);
                    }
                }
                catch(Exception)
                {
                }
            }

            // Reached once closing is set at process exit; the open file is closed so its last
            // frames are written.
            if (writer != null)
            {
                writer.Close();
            }
        }
    }
}
