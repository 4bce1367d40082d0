/*
 * Runs the main form only when no other process shares the current process name; otherwise it
 * shows a warning above other windows and exits. Any exception from startup or the message loop is
 * caught and reported in an error box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ReportDesigner.Switcher.Properties;

namespace ReportDesigner.Switcher
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
              string processName = Process.GetCurrentProcess().ProcessName;
              // get the list of all processes by that name
              Process[] p = Process.GetProcessesByName(processName);
              // The list includes this process itself, so more than one entry means another copy
              // is running.
              if (p.Length > 1)
              {
                using (var form = new Form())
                {
                  // The hidden owner form is topmost so the warning shows above other windows.
                  form.TopMost = true;
                  MessageBox.Show(form, Resources.Error_ApplicationAlreadyRunning, Resources.FormCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
              }
              Application.EnableVisualStyles();
              Application.SetCompatibleTextRenderingDefault(false);
              Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
              MessageBox.Show(string.Format(Resources.Error_UnexpectedExcepiton, ex), Resources.FormCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
