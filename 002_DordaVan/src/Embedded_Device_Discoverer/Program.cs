using System;
using System.Windows.Forms;

namespace Embedded_Device_Discoverer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must run before any window is created. SetCompatibleTextRenderingDefault
            // throws InvalidOperationException once one exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
