using System;

namespace TCSConfigurator.Logic.Data
{
    /// <summary>
    /// Bits of log-frame byte 15, as LogFrame.CommonFlags reads it.
    /// </summary>
    [Flags]
    public enum CommonFeedbackFlags
    {
        AntiSlipActive = 1,
        ClutchPressed = 2,
    }
}
