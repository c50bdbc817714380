/*
 * Runs SerialManager, Logger and MainForm against a UnitStandIn reached through its Link port
 * name, plus one test with no unit at all. The Serial collection shares one UnitStandIn fixture
 * among the SerialTests tests, and the constructor points the ComPort setting at it before each
 * test. Tests that need another unit, whether empty, unplugged or serving a child process, start
 * their own and point the setting back afterwards. SerialManager and Logger are used as singletons
 * here, so each test depends on the port setting, not on an object it owns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TCSConfigurator.Logic;
using TCSConfigurator.Logic.Communication;
using TCSConfigurator.UI;
using Xunit;

namespace TCSConfigurator.Tests
{
    /// <summary>
    /// xUnit creates one UnitStandIn for the whole collection and hands the same instance to every
    /// test class in it.
    /// </summary>
    [CollectionDefinition("Serial")]
    public class SerialCollection : ICollectionFixture<UnitStandIn>
    {
    }

    /// <summary>
    /// SerialManager and Logger are static, so everything that talks to the unit runs in one
    /// collection against one stand-in.
    /// </summary>
    [Collection("Serial")]
    public class SerialTests
    {
        readonly UnitStandIn unit;

        public SerialTests(UnitStandIn unit)
        {
            this.unit = unit;
            // xUnit builds a new test object for each test, so every test starts pointed at the
            // shared unit, even after an earlier test switched ports and failed before switching
            // back.
            Properties.Settings.Default.ComPort = unit.Link;
        }

        [Fact]
        public void ReadSettingsGivesTheUnitsMemoryAndVersion()
        {
            Settings sett = SerialManager.ReadSettings();

            // The expected values are those held in UnitStandIn's memory; 181 is the same rollout
            // a new wheel panel gives.
            Assert.Equal(UnitStandIn.Version, sett.Version);
            Assert.Equal(5f, sett.MinSlipThreshold);
            Assert.Equal(4, sett.InjectorCount);
            Assert.Equal(181, sett.WheelRolloutRR);
        }

        [Fact]
        public void WrittenSettingsAreReadBack()
        {
            Settings sett = SerialManager.ReadSettings();
            // Two fields are changed so the write is visible; the whole current-settings output is
            // then compared after a fresh read.
            sett.BasicRPMThreshold = sett.BasicRPMThreshold + 100;
            sett.TireWidthRL = 225;

            Assert.True(SerialManager.WriteSettings(sett, 100));

            Assert.Equal(sett.GetCurrentSettings(), SerialManager.ReadSettings().GetCurrentSettings());
        }

        [Fact]
        public void ResetIsAnswered()
        {
            Assert.True(SerialManager.ResetDevice());
        }

        [Fact]
        public void LogFramesComeWithAdvancingTime()
        {
            LogFrame first = NextFrame();
            LogFrame second = NextFrame();

            // TimeStamp must strictly increase between two frames in a row.
            Assert.True(second.TimeStamp > first.TimeStamp);
            Assert.InRange(second.CurrentRPM, 1000, 8000);
        }

        static LogFrame NextFrame()
        {
            // Polls at most 300 times with a 10 ms pause, about 3 s plus call time; a null from
            // GetLogFrame means no frame was ready yet.
            for (int i = 0; i < 300; i++)
            {
                LogFrame frame = SerialManager.GetLogFrame();
                if (frame != null)
                {
                    return frame;
                }
                Thread.Sleep(10);
            }
            throw new TimeoutException("no log frame");
        }

        [Fact]
        public void LoggerWritesALogThatOpens()
        {
            string folder = Common.GetFullPath("Logs");
            // A snapshot of the existing files lets the new log be found as the single difference.
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];

            Logger.Instance.EnableLogging = true;
            Thread.Sleep(1500);
            Logger.Instance.EnableLogging = false;
            // Gives the logger 300 ms after logging is switched off before the file is looked for.
            Thread.Sleep(300);

            // Single fails when no new log, or more than one, appeared.
            string path = Directory.GetFiles(folder, "*.tcslog").Except(before).Single();
            Log log = new Log(path);
            Assert.True(log.Count >= 3);
            Assert.True(log.LogLength > 0);
        }

        static byte[] Firmware()
        {
            byte[] image = new byte[20000];
            // A fixed seed gives the same 20000-byte image on every run, below the 32768 bytes a
            // program holds.
            new Random(3).NextBytes(image);
            return image;
        }

        static void AssertHolds(UnitStandIn target, byte[] image)
        {
            byte[] program = File.ReadAllBytes(target.ProgramFile);
            // The program file always holds 32768 bytes: for the 20000-byte image, those bytes
            // followed by 12768 zeros.
            Assert.Equal(32768, program.Length);
            Assert.Equal(image, program.Take(image.Length).ToArray());
            Assert.True(program.Skip(image.Length).All(b => b == 0));
        }

        [Fact]
        public void FirmwareUpdateFlashesTheRunningUnit()
        {
            byte[] image = Firmware();
            int lastPercent = -1;

            // The callback keeps only the last percent, which must reach 100.
            Assert.True(SerialManager.UpdateFirmware(image, (percent, message) => lastPercent = percent));

            Assert.Equal(100, lastPercent);
            AssertHolds(unit, image);
        }

        [Fact]
        public void FirmwareUpdateFlashesAnEmptyUnit()
        {
            byte[] image = Firmware();
            // This unit is started with the "--empty" argument and disposed on leaving the block.
            using (UnitStandIn empty = new UnitStandIn("--empty"))
            {
                Properties.Settings.Default.ComPort = empty.Link;

                Assert.True(SerialManager.UpdateFirmware(image, (percent, message) => { }, true));

                AssertHolds(empty, image);
            }
            Properties.Settings.Default.ComPort = unit.Link;
        }

        [Fact]
        public void UpdateCutOffByAnUnpluggedUnitLeavesTheNextReadWorking()
        {
            // Not in a using block, since it is disposed from inside the progress callback.
            UnitStandIn unplugged = new UnitStandIn();
            Properties.Settings.Default.ComPort = unplugged.Link;
            bool plugged = true;

            // The update must return false rather than throw when the link vanishes midway.
            Assert.False(SerialManager.UpdateFirmware(Firmware(), (percent, message) =>
            {
                // The flag makes the unplug happen once, at the first report of 10 percent or
                // more.
                if (percent >= 10 && plugged)
                {
                    plugged = false;
                    unplugged.Dispose();
                }
            }));

            Properties.Settings.Default.ComPort = unit.Link;
            // A successful read on the shared unit shows SerialManager recovered its port after
            // the cut.
            Assert.NotNull(SerialManager.ReadSettings());
        }

        [Fact]
        public void LogIsClosedWhenTheProgramEndsWhileLogging()
        {
            // The tests run from a shadow copy; the program runs from the build folder.
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TCSConfigurator.Tests.exe");
            // The folder is created if missing, so listing it before the run cannot fail.
            string folder = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs")).FullName;
            string[] before = Directory.GetFiles(folder);

            using (UnitStandIn own = new UnitStandIn())
            using (Process logging = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1}", program, own.Link)) { UseShellExecute = false }))
            {
                logging.WaitForExit();
            }

            string path = Directory.GetFiles(folder, "*.tcslog").Except(before).Single();
            // The log left by the ended process must open and hold at least three frames.
            Assert.True(new Log(path).Count >= 3);
        }

        [Fact]
        public void EmptyUnitUpdateFailsOnARunningUnit()
        {
            // A framed command first, so the unit is surely running its program.
            Assert.Equal(UnitStandIn.Version, SerialManager.GetVersion());

            // An empty-unit update sent to a unit that is running its program must fail.
            Assert.False(SerialManager.UpdateFirmware(Firmware(), (percent, message) => { }, true));
        }

        [Fact]
        public void MainWindowHandsThePlotsLogButtonOnToLogger()
        {
            using (MainForm form = new MainForm())
            {
                // The window is shown so its controls get handles before the tree is walked.
                form.Show();
                Control[] all = Descendants(form).ToArray();
                Assert.Single(all.OfType<GeneralSettings>());
                // The four wheel panels must cover each location exactly once.
                Assert.Equal(new[] { WheelLocation.FL, WheelLocation.FR, WheelLocation.RL, WheelLocation.RR },
                    all.OfType<WheelConfig>().Select(w => w.WheelLocation).OrderBy(w => w).ToArray());
                // The log button is found by its name inside the single Plot.
                Button logButton = (Button)Descendants(all.OfType<Plot>().Single()).Single(c => c.Name == "buttonEnableLogging");

                // Two clicks toggle Logger on and then off through plot1_EnableLogChanged.
                logButton.PerformClick();
                Assert.True(Logger.Instance.EnableLogging);
                logButton.PerformClick();
                Assert.False(Logger.Instance.EnableLogging);
                form.Close();
            }
        }

        [Fact]
        public void MainWindowShowsEveryControlOfItsPanels()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // Only the settings panels are checked, each against its own direct children.
                foreach (Control panel in Descendants(form).Where(c => c is GeneralSettings || c is WheelConfig))
                {
                    // Scaled children must not reach past the panel's right or bottom edge.
                    foreach (Control child in panel.Controls)
                    {
                        Assert.True(child.Right <= panel.ClientSize.Width && child.Bottom <= panel.ClientSize.Height, panel.Name + " cuts off " + child.Name);
                    }
                }
                form.Close();
            }
        }

        /// <summary>
        /// Depth-first walk that yields each child before its own descendants.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }
    }

    /// <summary>
    /// Runs alone, without the stand-in, since test collections do not run in parallel here.
    /// </summary>
    public class NoUnitTests
    {
        [Fact]
        public void ReadWithoutAUnitThrowsForTheUser()
        {
            // Assert.Throws needs the exact type Exception, so a derived exception type fails the
            // test.
            Exception ex = Assert.Throws<Exception>(() => SerialManager.ReadSettings());

            Assert.StartsWith("Unable to connect", ex.Message);
        }
    }
}
