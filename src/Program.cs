/*
 * Starts the program: turns on visual styles, then opens the main window and runs until it closes.
 */
using System;
using System.Windows.Forms;

namespace PrivoRix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // StateProgressBar paints its own look only where ProgressBarRenderer.IsSupported,
            // which needs visual styles.
            Application.EnableVisualStyles();
            Application.Run(new frmMain());
        }
    }
}
