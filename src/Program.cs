/*
 * Starts the WinForms message loop with visual styles on, running FormMain until its window
 * closes.
 */
namespace UserCmdTester
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// Application entry point
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormMain());
        }
    }
}
