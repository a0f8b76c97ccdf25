/*
 * Checks that the program's start opens the main window titled with the program name.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace PrivoRix
{
    public class frmMainTests
    {
        [Fact]
        public void StartOpensMainWindowTitledWithProgramName()
        {
            string title = null;
            EventHandler onIdle = null;
            // Once the message loop is idle, the window that Main opened is read and closed.
            onIdle = (sender, e) =>
            {
                Application.Idle -= onIdle;
                title = Application.OpenForms[0].Text;
                Application.OpenForms[0].Close();
            };
            Application.Idle += onIdle;
            typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);
            Assert.Equal(frmMain.ProgramName, title);
        }
    }
}
