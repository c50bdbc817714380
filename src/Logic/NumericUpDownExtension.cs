/*
 * Clamps a requested value into the control's Minimum–Maximum range before assigning Value, so an
 * out-of-range value is never assigned.
 */
using System;
using System.Windows.Forms;

namespace TCSConfigurator.Logic
{
    public static class NumericUpDownExtension
    {
        public static void SetValueSafe(this NumericUpDown nud, int value)
        {
            decimal d = value;

            // Example: 150 with range 0–100 becomes 100 here, and -5 becomes 0 on the next line.
            d = Math.Min(d, nud.Maximum);
            d = Math.Max(d, nud.Minimum);
            nud.Value = d;
        }

        public static void SetValueSafe(this NumericUpDown nud, decimal value)
        {
            decimal d = value;

            d = Math.Min(d, nud.Maximum);
            d = Math.Max(d, nud.Minimum);
            nud.Value = d;
        }
    }
}
