using System;
using System.Windows.Forms;

namespace ZohoMailBackupWizard
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form1 form = new Form1();
            // Mono raises Load while it creates the window, before InvokeRequired can answer
            // true: the window is created first, so the activation worker that Load starts
            // hands its work to this thread as it does under .NET.
            form.Handle.ToString();
            Application.Run(form);
        }
    }
}
