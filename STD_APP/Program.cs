using System;
using System.Windows.Forms;

namespace STD_APP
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
            // StdApp is the main form here, so the constructor's cleaning and loading run before
            // the message loop starts.
            Application.Run(new StdApp());
        }
    }
}
