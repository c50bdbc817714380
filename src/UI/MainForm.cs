/*
 * Main window that moves settings between its panels, the unit through SerialManager, and settings
 * files. Settings.Instance is the shared current settings: ShowSettings replaces it and fills the
 * panels, and CollectSettings writes the panels back into it before a write or a save. The unit
 * and file handlers run their work through RunJob, so a thrown exception becomes the status line
 * plus an error box, while ShowResult reports normal outcomes the same way without the error icon.
 * Window activation is kept in static IsActive, and the plot's log toggle is passed on to Logger.
 */
using System;
using System.IO;
using System.Windows.Forms;

using TCSConfigurator.Logic;
using TCSConfigurator.Logic.Communication;

namespace TCSConfigurator.UI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// True while this window is the active one; the live plot only scrolls then.
        /// </summary>
        public static bool IsActive { get; private set; }

        public MainForm()
        {
            InitializeComponent();
            this.Text = "TCSConfigurator " + Common.BuildDate().ToString("yyyy-MM-dd HH:mm");
            // Called with the port stored in the application settings at the moment the window is
            // built.
            RegistryHelper.FixComPortLatency(Properties.Settings.Default.ComPort);
        }

        /// <summary>
        /// A new array on each access, in FL, FR, RL, RR order; each panel's WheelLocation, set in
        /// the designer, decides which wheel's fields its Set and Get touch.
        /// </summary>
        private WheelConfig[] Wheels
        {
            get
            {
                return new WheelConfig[] { wheelConfigFL, wheelConfigFR, wheelConfigRL, wheelConfigRR };
            }
        }

        /// <summary>
        /// Shows the settings in every panel and keeps them as the current ones.
        /// </summary>
        private void ShowSettings(Settings sett)
        {
            // Replacing the shared instance first means a later CollectSettings writes into these
            // same settings, so fields with no control, such as injector count, keep the values
            // just read or opened.
            Settings.Instance = sett;
            generalSettings1.Set(sett);
            foreach (WheelConfig wheel in Wheels)
            {
                wheel.Set(sett);
            }
        }

        /// <summary>
        /// Copies every panel into the current settings, creating them when there are none yet.
        /// </summary>
        private Settings CollectSettings()
        {
            // With nothing read or opened yet, a fresh Settings supplies the values that no panel
            // sets.
            if (Settings.Instance == null)
            {
                Settings.Instance = new Settings();
            }

            // The general panel and all four wheels write into one object, each filling only its
            // own fields.
            generalSettings1.Get(Settings.Instance);
            foreach (WheelConfig wheel in Wheels)
            {
                wheel.Get(Settings.Instance);
            }
            // Returns the shared instance itself, so the caller and later collects see the same
            // object.
            return Settings.Instance;
        }

        /// <summary>
        /// Runs a job and shows the message of any exception it throws, which the serial code
        /// words for the user.
        /// </summary>
        private void RunJob(Action job)
        {
            try
            {
                job();
            }
            catch (Exception ex)
            {
                // The status line is set before the modal box, so the message stays visible after
                // the box is closed.
                labelStatus.Text = ex.Message;
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowResult(string message)
        {
            labelStatus.Text = message;
            MessageBox.Show(this, message, this.Text);
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            RunJob(() =>
            {
                // A null result is reported as a plain failure, while a thrown exception, such as
                // the "Unable to connect" one when no unit answers, reaches RunJob's error box.
                Settings sett = SerialManager.ReadSettings();
                if (sett == null)
                {
                    ShowResult("Could not read the settings from the unit.");
                    return;
                }

                // The panels are filled before the result box blocks, so they already show the new
                // values.
                ShowSettings(sett);
                ShowResult("Settings read from the unit, firmware version " + sett.Version + ".");
            });
        }

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            RunJob(() =>
            {
                // CollectSettings runs inside the job, so exactly the panel values at click time
                // are sent.
                bool success = SerialManager.WriteSettings(CollectSettings(), 100);
                ShowResult(success ? "Settings written to the unit." : "Could not write the settings to the unit.");
            });
        }

        private void buttonOpenSettings_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Settings (*.xml)|*.xml|All files (*.*)|*.*";
            // Cancelling the dialog does nothing; the job only runs for a chosen file.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                RunJob(() =>
                {
                    // A successful open only updates the status line; a null result also shows a
                    // box.
                    Settings sett = Settings.LoadSettings(ofd.FileName);
                    if (sett == null)
                    {
                        ShowResult("Could not read the settings from " + ofd.FileName + ".");
                        return;
                    }

                    ShowSettings(sett);
                    labelStatus.Text = "Opened " + ofd.FileName;
                });
            }
        }

        private void buttonSaveSettings_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Settings (*.xml)|*.xml|All files (*.*)|*.*";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                RunJob(() =>
                {
                    // Saving also copies the panels into the shared settings, as a write to the
                    // unit does.
                    Settings.SaveSettings(CollectSettings(), sfd.FileName);
                    labelStatus.Text = "Saved " + sfd.FileName;
                });
            }
        }

        private void buttonCopyWheels_Click(object sender, EventArgs e)
        {
            // Front left itself is unchanged, and only the panels change; Settings.Instance sees
            // the copies at the next collect.
            wheelConfigFR.CloneSettings(wheelConfigFL);
            wheelConfigRL.CloneSettings(wheelConfigFL);
            wheelConfigRR.CloneSettings(wheelConfigFL);
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            RunJob(() => ShowResult(SerialManager.ResetDevice() ? "The unit was reset." : "The unit did not answer the reset."));
        }

        private void buttonUpdateFirmware_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Firmware image (raw, up to 32 KB)";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                RunJob(() =>
                {
                    // The whole image is read into memory, and the empty-unit box is read when the
                    // job runs; FirmwareProgress is called back on this thread during the update.
                    bool success = SerialManager.UpdateFirmware(File.ReadAllBytes(ofd.FileName), FirmwareProgress, checkBoxEmptyUnit.Checked);
                    ShowResult(success ? "Firmware updated." : "The firmware update failed.");
                });
            }
        }

        /// <summary>
        /// The update runs on this thread, so the bar and the status line are repainted at once.
        /// </summary>
        private void FirmwareProgress(int percent, string message)
        {
            // A value outside the bar's range, 0 to 100 as the designer leaves it, makes
            // ProgressBar throw.
            progressBarFirmware.Value = percent;
            // An empty message leaves the previous status text in place.
            if (message.Length > 0)
            {
                labelStatus.Text = message;
            }
            // The message loop is blocked while the update runs, so Refresh repaints at once
            // instead of waiting.
            progressBarFirmware.Refresh();
            labelStatus.Refresh();
        }

        private void plot1_EnableLogChanged(object sender, EventArgs e)
        {
            // Copies the plot's current toggle into the Logger singleton, so each click switches
            // logging on or off.
            Logger.Instance.EnableLogging = plot1.EnableLogging;
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            // Static, so the flag is shared by every MainForm instance.
            IsActive = true;
        }

        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            IsActive = false;
        }
    }
}
