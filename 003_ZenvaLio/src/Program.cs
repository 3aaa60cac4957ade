using System;
using System.Windows.Forms;

namespace ZenvaLio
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
            Application.Run(new BRADATO_Setup());
        }
    }
}
