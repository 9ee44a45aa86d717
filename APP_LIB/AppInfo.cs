namespace APP_LIB
{
    using System;
    using System.IO;

    /// <summary>
    /// Facts about the running program.
    /// </summary>
    public class AppInfo
    {
        /// <summary>
        /// The folder of the executable, where its settings and its Logs folder lie.
        /// </summary>
        public static String GetWorkingDirectory()
        {
            return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        }
    }
}
