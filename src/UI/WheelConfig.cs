/*
 * A user control for one wheel's tire width, profile, rim diameter and ABS tooth count, which
 * shows the rolling circumference in centimetres in a read-only box. Any change of width, profile
 * or diameter recomputes the rollout, which is kept only as rounded text and parsed back when
 * read. Set and Get copy between the controls and the Settings fields of the wheel chosen by
 * WheelLocation, which must be set first; for any value other than FL, FR, RL or RR they copy
 * nothing.
 */
using System;
using System.Windows.Forms;
using TCSConfigurator.Logic;

namespace TCSConfigurator.UI
{
    public partial class WheelConfig : UserControl
    {
        private WheelLocation wheel;

        public WheelConfig()
        {
            InitializeComponent();
            // With the designer defaults (rim 15, width 195, profile 50) the box starts at 181.
            CalculateRollout();
        }

        public WheelLocation WheelLocation
        {
            get
            {
                return wheel;
            }

            set
            {
                this.wheel = value;
            }
        }

        public void Set(TCSConfigurator.Logic.Settings settings)
        {

            if (this.wheel == WheelLocation.FL)
            {
                nudToothCount.SetValueSafe(settings.ImpPerRevFL);
                nudDiameter.SetValueSafe(settings.RimSizeFL);
                nudProfile.SetValueSafe(settings.TireProfileFL);
                nudWidth.SetValueSafe(settings.TireWidthFL);
                // Rollout is assigned after the sizes, so the box shows the stored value,
                // replacing any value recomputed from the new sizes.
                this.Rollout = settings.WheelRolloutFL;
            }
            else if (this.wheel == WheelLocation.FR)
            {
                nudToothCount.SetValueSafe(settings.ImpPerRevFR);
                nudDiameter.SetValueSafe(settings.RimSizeFR);
                nudProfile.SetValueSafe(settings.TireProfileFR);
                nudWidth.SetValueSafe(settings.TireWidthFR);
                this.Rollout = settings.WheelRolloutFR;
            }
            else if (this.wheel == WheelLocation.RL)
            {
                nudToothCount.SetValueSafe(settings.ImpPerRevRL);
                nudDiameter.SetValueSafe(settings.RimSizeRL);
                nudProfile.SetValueSafe(settings.TireProfileRL);
                nudWidth.SetValueSafe(settings.TireWidthRL);
                this.Rollout = settings.WheelRolloutRL;
            }
            else if (this.wheel == WheelLocation.RR)
            {
                nudToothCount.SetValueSafe(settings.ImpPerRevRR);
                nudDiameter.SetValueSafe(settings.RimSizeRR);
                nudProfile.SetValueSafe(settings.TireProfileRR);
                nudWidth.SetValueSafe(settings.TireWidthRR);
                this.Rollout = settings.WheelRolloutRR;
            }
        }

        public void Get(TCSConfigurator.Logic.Settings settings)
        {
            //Note that we get guaranteed input validation from the System.Windows.Forms control
            if (this.wheel == WheelLocation.FL)
            {
                // Rollout comes back from the text box, already a whole number.
                settings.WheelRolloutFL = (int)this.Rollout;
                settings.ImpPerRevFL = (int)nudToothCount.Value;
                settings.TireProfileFL = (int)nudProfile.Value;
                settings.RimSizeFL = (int)nudDiameter.Value;
                settings.TireWidthFL = (int)nudWidth.Value;
            }
            else if (this.wheel == WheelLocation.FR)
            {
                settings.WheelRolloutFR = (int)this.Rollout;
                settings.ImpPerRevFR = (int)nudToothCount.Value;
                settings.TireProfileFR = (int)nudProfile.Value;
                settings.RimSizeFR = (int)nudDiameter.Value;
                settings.TireWidthFR = (int)nudWidth.Value;
            }
            else if (this.wheel == WheelLocation.RL)
            {
                settings.WheelRolloutRL = (int)this.Rollout;
                settings.ImpPerRevRL = (int)nudToothCount.Value;
                settings.TireProfileRL = (int)nudProfile.Value;
                settings.RimSizeRL = (int)nudDiameter.Value;
                settings.TireWidthRL = (int)nudWidth.Value;
            }
            else if (this.wheel == WheelLocation.RR)
            {
                settings.WheelRolloutRR = (int)this.Rollout;
                settings.ImpPerRevRR = (int)nudToothCount.Value;
                settings.TireProfileRR = (int)nudProfile.Value;
                settings.RimSizeRR = (int)nudDiameter.Value;
                settings.TireWidthRR = (int)nudWidth.Value;
            }
        }

        /// <summary>
        /// Copies the four sizes and then the rollout from another wheel's control, the rollout
        /// last for the same reason as in Set.
        /// </summary>
        public void CloneSettings(WheelConfig source)
        {
            nudToothCount.SetValueSafe(source.nudToothCount.Value);
            nudDiameter.SetValueSafe(source.nudDiameter.Value);
            nudProfile.SetValueSafe(source.nudProfile.Value);
            nudWidth.SetValueSafe(source.nudWidth.Value);
            this.Rollout = source.Rollout;
        }

        private void nudWidth_ValueChanged(object sender, EventArgs e)
        {
            CalculateRollout();
        }

        private void nudProfile_ValueChanged(object sender, EventArgs e)
        {
            CalculateRollout();
        }

        private void nudDiameter_ValueChanged(object sender, EventArgs e)
        {
            CalculateRollout();
        }

        private void CalculateRollout()
        {
            // Rim diameter in inches × 2.54 gives centimetres; width × profile / 100 is the
            // sidewall in mm, / 10 turns it into cm and × 2 counts both sides; × pi gives the
            // circumference. Example: 15, 195, 50 give (38.1 + 19.5) × 3.141592 = 180.96.
            this.Rollout = ((double)nudDiameter.Value * 2.54 + (double)nudWidth.Value * (double)nudProfile.Value / 100 / 10 * 2) * 3.141592;
        }

        private double Rollout
        {
            get
            {
                // Parsed with the current culture from the text the setter wrote.
                return Double.Parse(textBoxRollout.Text);
            }

            set
            {
                // Math.Round uses round-half-to-even, so 180.5 shows as 180 and 181.5 as 182.
                textBoxRollout.Text = Math.Round(value).ToString("0");
            }
        }

        /// <summary>
        /// Tries each width from Minimum to Maximum in Increment steps (5, 15, ... 355) and sets
        /// the one whose rollout is closest to the current Rollout; with the strict comparison the
        /// smallest width wins a tie.
        /// </summary>
        private void FindBestRolloutSetting()
        {
            decimal bestDimension = 0;
            double bestRollout = 0;

            for (decimal i = nudWidth.Minimum; i <= nudWidth.Maximum; i += nudWidth.Increment)
            {
                double currentRollout = ((double)nudDiameter.Value * 2.54 + (double)i * (double)nudProfile.Value * 2 / 100 / 10) * 3.141592;
                if (Math.Abs(this.Rollout - currentRollout) < Math.Abs(this.Rollout - bestRollout))
                {
                    bestDimension = i;
                    bestRollout = currentRollout;
                }
            }

            nudWidth.SetValueSafe((int)bestDimension);
        }
    }
}
