/*
 * Holds the form's shared static state: a cookie container, a lock object, the program name, a log
 * folder path, a day counter starting at zero and a log retention count.
 */
namespace PrivoRix
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private static System.Net.CookieContainer cookieContainer = new System.Net.CookieContainer();
        private static object _locker = new object();
        public static string ProgramName = "LineageM Auto Macro";
        /// <summary>
        /// Resolves to a Log folder beside the executable, e.g. a startup path of C:\App gives
        /// C:\App\Log.
        /// </summary>
        private static string _logPath = System.Windows.Forms.Application.StartupPath + "\\Log";
        private static int _nowDay = 0;
        private static int _delDays = 3;
        public frmMain()
        {
            Text = ProgramName;
        }
        public enum HpColor
        {
            Red,
            Green,
            Purple,
            Gray
        }
        private enum MoveDirection
        {
            /// <summary>
            /// Up is -1 and Down is 1, so each value is a signed one-step offset.
            /// </summary>
            Up = -1,
            Down = 1
        }
    }
}
