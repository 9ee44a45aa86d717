namespace BASIC_FORM
{
    using System;
    using INICFG_LIB;
    using JRNL_LIB;

    /// <summary>
    /// The journal and the settings file that every form of the program shares, both at their
    /// default paths beside the executable; made before the first form reads them.
    /// </summary>
    public static class Globals
    {
        public static Journal Journal = new Journal();
        public static IniCfg ConfigFile = new IniCfg();
    }
}
