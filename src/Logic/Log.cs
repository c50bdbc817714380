/*
 * Holds log frames in time order, either loaded from a gzip file that starts with a version number
 * followed by fixed-size frames, or added one by one. AddFrame gives each frame a
 * RelativeTimeFrame that continues from the previous frame, so the running time keeps rising even
 * when the device timestamp restarts.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using TCSConfigurator.Logic.Data;

namespace TCSConfigurator.Logic
{
    public class Log : List<LogFrame>
    {
        /// <summary>
        /// Time from first to last frame in the units of RelativeTimeFrame; 0 when there are fewer
        /// than two frames.
        /// </summary>
        public long LogLength
        {
            get
            {
                if (Count <= 1)
                {
                    return 0;
                }
                else
                {
                    return this[Count - 1].RelativeTimeFrame - this[0].RelativeTimeFrame;
                }
            }
        }
        private long LastFrameRelativeTime
        {
            get;
            set;
        }

        public Log()
            : base()
        {
        }

        public Log(string path)
            : base()
        {
            using (FileStream sourceStream = File.OpenRead(path))
                using (GZipStream zippedStream = new GZipStream(sourceStream, CompressionMode.Decompress))
                    using (BinaryReader reader = new BinaryReader(zippedStream))
                    {
                        int logVersion = reader.ReadInt32();
                        int frameSize = LogFrame.GetFrameSize(logVersion);
                        byte[] readData;
                        // ReadBytes comes back short only at the end of the data, so a truncated
                        // last frame is dropped. An unknown version gives a frame size of 0, and
                        // then no frames are read.
                        while (frameSize > 0 && (readData = reader.ReadBytes(frameSize)).Length == frameSize)
                        {
                            AddFrame(new LogFrame(readData, logVersion));
                        }
                    }
        }

        public void AddFrame(LogFrame logFrame)
        {
            // Beyond 20,000,000 frames further frames are dropped without notice.
            if (Count > 20000000)
            {
                //We've reached absolute max of log file
                return;
            }

            if (logFrame == null)
            {
                return;
            }
            if (Count > 0)
            {
                logFrame.RelativeTimeFrame = GetRelativeTimeFrame(logFrame);
            }

            // A frame is only appended when its relative time is strictly later than the last one
            // added; the first frame is appended with whatever RelativeTimeFrame it already has.
            if (Count == 0 || logFrame.RelativeTimeFrame > LastFrameRelativeTime)
            {
                Add(logFrame);
                LastFrameRelativeTime = logFrame.RelativeTimeFrame;
            }
            else
            {
                // When the new frame's timestamp falls between those of the last two frames, the
                // last frame is removed and the new one is not added; LastFrameRelativeTime keeps
                // the removed frame's value.
                if (Count > 1 && this[Count - 1].TimeStamp > logFrame.TimeStamp && logFrame.TimeStamp > this[Count - 2].TimeStamp)
                {
                    this.RemoveAt(Count - 1);
                }
            }
        }

        public long GetRelativeTimeFrame(LogFrame frame)
        {
            if (Count > 0)
            {
                if (frame.TimeStamp < this[Count - 1].TimeStamp)
                {
                    //Overflow of the log-counter, return the last available timestamp +1
                    return LastFrameRelativeTime + 1;
                }

                // Example: a last frame at timestamp 5000 with relative time 1200 and a new frame
                // at 5040 give 1240.
                return frame.TimeStamp - this[Count - 1].TimeStamp + this[Count - 1].RelativeTimeFrame;
            }
            else
            {
                return 0;
            }            
        }
    }
}
