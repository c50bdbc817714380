/*
 * Checks that GeneralSettings and WheelConfig carry Settings values both ways when built on their
 * own, without a form: a full round trip through all panels, every clutch flag combination, slip
 * truncation and clamping, the default rollout, and cloning one wheel into another.
 */
using TCSConfigurator.Logic;
using TCSConfigurator.UI;
using Xunit;

namespace TCSConfigurator.Tests
{
    public class PanelTests
    {
        static WheelConfig Wheel(WheelLocation location)
        {
            // WheelLocation is set before any Set or Get, since it picks which wheel's fields the
            // panel reads and writes.
            return new WheelConfig { WheelLocation = location };
        }

        [Fact]
        public void PanelsShowSettingsAndGiveThemBack()
        {
            Settings sett = new Settings(SettingsTests.DeviceImage());
            GeneralSettings general = new GeneralSettings();
            WheelConfig[] wheels = { Wheel(WheelLocation.FL), Wheel(WheelLocation.FR), Wheel(WheelLocation.RL), Wheel(WheelLocation.RR) };

            // Every panel shows the same settings object, each taking only its own fields.
            general.Set(sett);
            foreach (WheelConfig wheel in wheels)
            {
                wheel.Set(sett);
            }
            // Injector count and RPM source have no control, so they keep what the target held.
            Settings back = new Settings { InjectorCount = sett.InjectorCount, UseInjectorsForRPM = sett.UseInjectorsForRPM };
            general.Get(back);
            foreach (WheelConfig wheel in wheels)
            {
                wheel.Get(back);
            }

            // Equal current-settings output shows every field survived the round trip, given the
            // two fields seeded by hand.
            Assert.Equal(sett.GetCurrentSettings(), back.GetCurrentSettings());

            // Slip is shown in whole percent, up to 100.
            general.Set(new Settings { MinSlipThreshold = 12.8f, MaxSlipThreshold = 150 });
            general.Get(back);
            // 12.8 comes back as 12, so the fraction is dropped rather than rounded, and 150 comes
            // back as 100.
            Assert.Equal(12f, back.MinSlipThreshold);
            Assert.Equal(100f, back.MaxSlipThreshold);
        }

        [Fact]
        public void ClutchConfigCodesKeepBothFlags()
        {
            GeneralSettings general = new GeneralSettings();
            // All four pull-down and invert pairs are tried, so two pairs sharing one code would
            // fail here.
            foreach (bool pullDown in new[] { false, true })
            {
                foreach (bool invert in new[] { false, true })
                {
                    general.Set(new Settings { ClutchPullDown = pullDown, InvertClutchLogic = invert, MaxSlipThreshold = 10 });
                    Settings back = new Settings();
                    general.Get(back);

                    Assert.Equal(pullDown, back.ClutchPullDown);
                    Assert.Equal(invert, back.InvertClutchLogic);
                }
            }
        }

        [Fact]
        public void RolloutComesFromTyreSizeAndClonesWithTheWheel()
        {
            WheelConfig frontLeft = Wheel(WheelLocation.FL);
            Settings fresh = new Settings();
            // A new panel's Get writes its default tyre, and the rollout worked out from it, into
            // the FL fields.
            frontLeft.Get(fresh);
            // 15 inch rim, 195/50 tyre.
            Assert.Equal(181, fresh.WheelRolloutFL);

            frontLeft.Set(new Settings(SettingsTests.DeviceImage()));
            WheelConfig frontRight = Wheel(WheelLocation.FR);
            // The clone copies impulses, rim, profile, width and rollout; the rollout comes back
            // as 190, not the 181 of a new panel.
            frontRight.CloneSettings(frontLeft);
            Settings back = new Settings();
            frontRight.Get(back);

            Assert.Equal(new[] { 40, 16, 45, 205, 190 }, new[] { back.ImpPerRevFR, back.RimSizeFR, back.TireProfileFR, back.TireWidthFR, back.WheelRolloutFR });
        }
    }
}
