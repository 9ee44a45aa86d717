using BASIC_APP;
using BASIC_FORM;
using System;
using System.Windows.Forms;

namespace HFAUTO_REMOTE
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
            // The form constructor loads configuration and validates it before the message loop
            // starts.
            Application.Run(new HFAUTO_Remote_Form());
        }
    }
}
