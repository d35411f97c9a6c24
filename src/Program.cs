using Jaltavo.Classes;

using System;
using System.Linq;
using System.Windows.Forms;

namespace Jaltavo {
    /// <summary>
    /// Entry point. Only one copy runs: when another process with the same name already exists, the
    /// program exits without showing a window.
    /// </summary>
    static class Program {

        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [STAThread]
        static void Main() {
            // if Jaltavo is running, for now, we don't allow to open another
            // program
            if (isAppRunning()) {
                new Jaltavo();
            } else {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                try {
                    Application.Run(new Jaltavo());
                } catch (Exception e) {
                    // Any exception escaping the message loop ends the program after this dialog;
                    // only the message text is shown.
                    MessageBox.Show(String.Format(Messages.MSG_INTERNAL_ERROR_MSG,
                        e.Message), "Jaltavo", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Check if Jaltavo is running.
        /// </summary>
        /// <returns>True if Jaltavo is running.</returns>
        private static Boolean isAppRunning() {
            // Matches by process name only, so a different program with the same executable name
            // also counts; the current process is always in the list, hence "> 1".
            String thisprocessname = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            return System.Diagnostics.Process.GetProcesses().Count(p => p.ProcessName == thisprocessname) > 1;
        }
    }
}
