/*
 * Enables visual styles, then runs MainForm's message loop on an STA thread until the window
 * closes.
 */
using System;
using System.Windows.Forms;

using TCSConfigurator.UI;

namespace TCSConfigurator
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
