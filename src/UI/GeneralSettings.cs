/*
 * Moves settings between a Settings object and this control's inputs: Set copies stored values
 * into the numeric boxes, checkboxes and clutch combo, and Get writes the current input state back
 * onto the object it is given. The clutch combo packs two booleans into the items "0" to "3". The
 * injection time is shown in tenths of the stored unit. A value-changed handler keeps the max slip
 * box above the min slip box.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using TCSConfigurator.Logic;

namespace TCSConfigurator.UI
{
    public partial class GeneralSettings : UserControl
    {
        public GeneralSettings()
        {
            InitializeComponent();
        }

        public void Set(Settings sett)
        {
            SetValueSafe(nudMinRPM, sett.BasicRPMThreshold);
            SetValueSafe(nudMinSpeed, sett.MinimumActivationSpeed);
            SetValueSafe(nudLaunchRPM, sett.LaunchControlRPM);
            SetValueSafe(nudFSRPM, sett.FlatShiftRPM);
            SetValueSafe(nudEventsPerRev, sett.RpmInputDivider);
            // Slip thresholds are floats that are clamped to 0..100 and truncated to whole percent
            // before display, so 12.7 shows as 12.
            SetValueSafe(nudMinSlip,(int) Math.Max(0, Math.Min(100, sett.MinSlipThreshold)));
            SetValueSafe(nudMaxSlip, (int)Math.Max(0, Math.Min(100, sett.MaxSlipThreshold)));
            SetValueSafe(nudAfterLaunchRPM, sett.AfterStartRPM);
            SetValueSafe(nudClutchReleaseDelay, sett.ClutchReleaseDelayTcs);
            SetValueSafe(nudMaxTCSFuelCut, sett.MaxTCSFuelCut);
            // Dividing by a decimal literal keeps the fraction, so a stored 15 shows as 1.5 in the
            // one-decimal box.
            SetValueSafe(nudIgnoreInj, sett.MinimumInjectionTimeForRPM/10.0M);
            SetValueSafe(nudMaxRPMFuelCut, sett.MaxRPMFuelCut);

            // The two clutch flags form a 2-bit code: invert gives 1 and pull-down gives 2. For
            // example, pull-down without invert selects "2" and both flags select "3".
            if (!sett.ClutchPullDown && !sett.InvertClutchLogic)
            {
                cmbClutchConfig.SelectedItem = "0";
            }

            if (!sett.ClutchPullDown && sett.InvertClutchLogic)
            {
                cmbClutchConfig.SelectedItem = "1";
            }

            if (sett.ClutchPullDown && !sett.InvertClutchLogic)
            {
                cmbClutchConfig.SelectedItem = "2";
            }

            if (sett.ClutchPullDown && sett.InvertClutchLogic)
            {
                cmbClutchConfig.SelectedItem = "3";
            }

            checkBoxEnableFS.Checked = sett.EnableFS;
            checkBoxEnableLC.Checked = sett.EnableLC;

            cbOutputEmuPWM.Checked = sett.OutputEmuSignal;

            cbInvertTcsOutput.Checked = sett.InvertTCSOutput;

            cbAntiTheftEnabled.Checked = sett.AntiTheftEnabled;
            cbIsFrontWheelDrive.Checked = sett.IsFronWheelDrive;

            cbFSLCAlwaysOn.Checked = sett.LCFSAlwaysOn;
        }

        public void Get(Settings sett)
        {
            sett.BasicRPMThreshold = (int)nudMinRPM.Value;
            sett.MinimumActivationSpeed = (int)nudMinSpeed.Value;
            sett.LaunchControlRPM = (int)nudLaunchRPM.Value;
            sett.FlatShiftRPM = (int)nudFSRPM.Value;
            sett.RpmInputDivider = (int)nudEventsPerRev.Value;
            sett.MinSlipThreshold = (float)nudMinSlip.Value;
            sett.MaxSlipThreshold = (float)nudMaxSlip.Value;
            // This decodes the combo back into the two flags. Invert is set for the odd items and
            // pull-down for "2" and "3".
            sett.InvertClutchLogic = (cmbClutchConfig.SelectedItem == "1" || cmbClutchConfig.SelectedItem == "3");
            sett.ClutchPullDown = (cmbClutchConfig.SelectedItem == "2" || cmbClutchConfig.SelectedItem == "3");
            sett.AfterStartRPM = (int)nudAfterLaunchRPM.Value;
            sett.EnableFS = checkBoxEnableFS.Checked;
            sett.EnableLC = checkBoxEnableLC.Checked;
            sett.InvertTCSOutput = cbInvertTcsOutput.Checked;
            sett.ClutchReleaseDelayTcs = (int)nudClutchReleaseDelay.Value;
            sett.MaxTCSFuelCut = (int)nudMaxTCSFuelCut.Value;
            sett.AntiTheftEnabled = cbAntiTheftEnabled.Checked;
            sett.IsFronWheelDrive = cbIsFrontWheelDrive.Checked;
            // This reverses the tenths scaling and truncates, so 1.5 is stored as 15.
            sett.MinimumInjectionTimeForRPM = (int)(nudIgnoreInj.Value * 10);
            sett.OutputEmuSignal = cbOutputEmuPWM.Checked;
            sett.LCFSAlwaysOn = cbFSLCAlwaysOn.Checked;
            sett.MaxRPMFuelCut = (int)nudMaxRPMFuelCut.Value;
        }

        /// <summary>
        /// Max slip is only ever raised, to min+1 capped at 100. With min 12 and max 10, max
        /// becomes 13, while max 20 stays 20.
        /// </summary>
        private void nudMinSlip_ValueChanged(object sender, EventArgs e)
        {
            nudMaxSlip.Value = Math.Max(Math.Min(100, nudMinSlip.Value + 1), nudMaxSlip.Value);
        }

        private void SetValueSafe(NumericUpDown nud, int value)
        {
            nud.SetValueSafe(value);
        }

        /// <summary>
        /// This is the decimal overload, which lets the fractional injection time reach the shared
        /// SetValueSafe extension without a cast to int.
        /// </summary>
        private void SetValueSafe(NumericUpDown nud, decimal value)
        {
            nud.SetValueSafe(value);
        }
    }
}
