/*
 * Starts the Python unit stub as a child process on a fresh /dev/ttyUSB path with a temporary
 * program file, waits for the path to appear, and on Dispose terminates the process and waits for
 * it to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TCSConfigurator.Tests
{
    /// <summary>
    /// Runs stubs/tcs_unit.py on a new /dev/ttyUSB link until disposed.
    /// </summary>
    public sealed class UnitStandIn : IDisposable
    {
        public const int Version = 1234;
        /// <summary>
        /// Starts between 40 and 139, e.g. process id 4567 gives 107; the static counter moves
        /// later instances in the same process to new numbers.
        /// </summary>
        static int nextPort = 40 + Process.GetCurrentProcess().Id % 100;
        readonly Process process;

        public string Link { get; private set; }
        public string ProgramFile { get; private set; }

        public UnitStandIn()
            : this("")
        {
        }

        internal UnitStandIn(string options)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs/tcs_unit.py")))
            {
                // BaseDirectory ends with a slash, so trimming it makes GetDirectoryName step up
                // one level per pass.
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            do
            {
                Link = "/dev/ttyUSB" + nextPort++;
            }
            while (File.Exists(Link));
            ProgramFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(Link) + ".program");
            File.Delete(ProgramFile);

            process = Process.Start(new ProcessStartInfo("python3",
                string.Format("{0}/stubs/tcs_unit.py {1} --version {2} --program {3} {4}", root, Link, Version, ProgramFile, options))
            {
                UseShellExecute = false
            });
            // Waits at most 100 × 50 ms, about five seconds, then returns whether or not the link
            // exists.
            for (int i = 0; i < 100 && !File.Exists(Link); i++)
            {
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            // SIGTERM lets the unit remove its link.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit();
        }
    }
}
