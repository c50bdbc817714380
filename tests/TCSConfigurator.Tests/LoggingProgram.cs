using System.Threading;
using TCSConfigurator.Logic;

namespace TCSConfigurator.Tests
{
    /// <summary>
    /// Logs from the unit on the given link for 1.5 s and ends while still logging, as the program
    /// does when its window is closed during a log.
    /// </summary>
    static class LoggingProgram
    {
        static void Main(string[] args)
        {
            Properties.Settings.Default.ComPort = args[0];
            Logger.Instance.EnableLogging = true;
            Thread.Sleep(1500);
        }
    }
}
