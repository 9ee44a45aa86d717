/*
 * StdApp is a base Windows Forms window built on BasicApp. It reads its settings from
 * Globals.ConfigFile and writes to Globals.Journal. When it is built, it records system and screen
 * facts, loads the logging and debugging settings and prunes the journal directory by file age and
 * count. On Load it restores the form's location, size, scroll bars and color for the size index
 * chosen on the TW_SIZE wheel, then shows expiration notices and turns on F1 help. On closing it
 * writes the display settings back. The load and save steps are virtual so derived forms can add
 * sections, and m_ConfigIsLoading stops wheel events from reacting while settings are being
 * applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Security.Policy;
using BASIC_FORM;
using JRNL_LIB;
using CONV_LIB;

namespace STD_APP
{
    /// <summary>
    /// Derived application forms inherit the SIZE button, the size wheel, the configuration round
    /// trip and the expiration checks from this class.
    /// </summary>
    public class StdApp : BASIC_APP.BasicApp
    {
        #region ==============================> Constants <==============================

        #region Configuration File - Ini File

        // [configuration]
        public const string C_Section_ConfigControl = "ConfigControl";
        /// <summary>
        /// Section names passed as the first argument of GetParameter; display settings instead use
        /// the literal section "Display".
        /// </summary>
        public const string C_Section_Debugging     = "Debugging";
        public const string C_Section_Logging       = "Logging";
        public const string C_Section_Network       = "Network";
        public const string C_Section_Serial_IO_    = "Serial_IO";
        public const string C_Section_Timing        = "Timing";
        public const string C_Section_Application   = "Application";
        public const string C_Section_Function      = "Function";
        public const string C_Section_Files         = "Files";
        public const string C_Section_URL           = "URL";
        public const string C_Section_Credentials   = "Credentials";
        public const string C_Section_RoutingIndicators = "RoutingIndicators";

        // [ConfigControl]
        public const string C_Sizes = "Sizes"; 
        /// <summary>
        /// Both this key and C_Sizes are read and written under the "Display" section; C_Sizes
        /// holds the highest size index and this key holds the index last chosen on TW_SIZE.
        /// </summary>
        public const string C_CurrentSize = "CurrentSize";
        // Display
        public const string C_ScrollBars = "ScrollBars"; 
        /// <summary>
        /// Defined here, but no method in this class reads it.
        /// </summary>
        public const string C_ButtonsPerRow = "ButtonsPerRow";
        // Debugging
        public const string C_TestNr = "TestNr";
        // Config_CFG_File
        public const string C_FormLocationX = "Form.Location.X";
        /// <summary>
        /// Form size is stored per size index under keys built as Form.Width.N and Form.Height.N,
        /// so C_FormWidth and C_FormHeight are not used for it; the location keys are shared by all
        /// sizes.
        /// </summary>
        public const string C_FormLocationY = "Form.Location.Y";
        public const string C_FormWidth = "Form.Width";
        public const string C_FormHeight = "Form.Height";
        /// <summary>
        /// Holds a color name such as Red that Color.FromName can resolve; anything else loads as
        /// white.
        /// </summary>
        public const string C_Form_Color = "Form.Color";
        // Default Values
        public const int C_Default_Sizes = 6;
        /// <summary>
        /// A stored location that lies on no screen's working area is replaced by this X and Y
        /// pair, giving (10, 10).
        /// </summary>
        public const int C_Default_PositionX = 10;
        public const int C_Default_PositionY = 10;
        public const int C_Default_FormHeight = 200;
        public const int C_Default_FormWidth = 400;

        // [Logging]
        public const string C_LogLevelDefault = "Log.Level.Default";
        public const string C_LogLevelThreshold = "Log.Level.Threshold";
        public const string C_LogRetentionCount = "Log.Retention.Count";
        public const string C_LogRetentionDays = "Log.Retention.Days";
        public const string C_LogRetentionEnforced = "Log.Retention.Enforced";
        // Default Values
        public const int C_Default_LogLevelDefault = 0;
        public const int C_Default_LogLevelThreshold = 0;
        /// <summary>
        /// Ten files are kept in the journal directory and files older than forty days are removed,
        /// unless the configuration file says otherwise.
        /// </summary>
        public const int C_Default_LogRetentionCount = 10;
        public const int C_Default_LogRetentionDays = 40;
        /// <summary>
        /// With no Log.Retention.Enforced entry, log pruning is off, whatever the field's initial
        /// value.
        /// </summary>
        public const bool C_Default_LogRetentionEnforced = false;

        // [Debugging]
        public const string C_MultipleInstances = "MultipleInstances";
        public const string C_Development = "Development"; 
        public const string C_Debug = "Debug";
        public const string C_Expire = "Expire";
        public const string C_Warning = "Warning";
        public const string C_Cmds = "Cmds";
        // Default Values
        public const int C_Default_ExpirationPeriod = (-1);
        /// <summary>
        /// Days before expiration from which the warning box is shown.
        /// </summary>
        public const int C_Default_WarningPeriod = 7;
        public const bool C_Default_Debug = false;

        //[Credentials]
        public const string C_QRZ_USERID     = "QRZ.USERID";
        public const string C_QRZ_PASSWORD   = "QRZ.PASSWORD";
        public const string C_QRZ_RETRIES    = "QRZ.RETRIES";
        public const string C_QRZ_DELAY      = "QRZ.DELAY";
        public const string C_LOTW_USERID    = "LOTW.USERID";
        public const string C_LOTW_PASSWORD  = "LOTW.PASSWORD";
        #endregion Configuration File - Ini File

        #endregion ==============================> Constants <==============================




        #region ========================> Component System <========================

        public PowerStatus m_PowerStatus;
        /// <summary>
        /// Size of the bounding box around all monitors, taken once at startup.
        /// </summary>
        public Size m_VirtualScreenSize;

        #endregion =====================> Component System <========================

        #region ========================> Component Display <========================

        public System.Windows.Forms.ToolTip toolTip_STD_APP_1;
        public System.Windows.Forms.ToolTip toolTip_STD_APP_2;
        private System.Windows.Forms.HelpProvider m_HelpProvider;
        /// <summary>
        /// Size wheel: its Value picks which stored size set the form uses, and its Maximum is the
        /// highest index that can be picked.
        /// </summary>
        protected System.Windows.Forms.NumericUpDown TW_SIZE;
        protected System.Windows.Forms.Button B_SIZE;

        public bool DevelopmentRelease
        {
            // The properties from here to WarningPeriod only wrap the m_ fields below;
            // ConfigLoad_Section_Debugging overwrites those fields from the file.
            get { return m_DevelopmentRelease; }
            set { m_DevelopmentRelease = value; }
        }
        public bool EnableDebugging
        {
            get { return m_EnableDebugging; }
            set { m_EnableDebugging = value; }
        }
        public int ExpirationPeriod
        {
            get { return m_ExpirationPeriod; }
            set { m_ExpirationPeriod = value; }
        }
        public int WarningPeriod
        {
            get { return m_WarningPeriod; }
            set { m_WarningPeriod = value; }
        }

        #endregion =====================> Component Display <========================

        #region ========================> Variables <========================

        /// <summary>
        /// True while ConfigLoad_Section_Display_FormSizeThumbWheel changes TW_SIZE, so that
        /// TW_SIZE_ValueChanged does not save or reload during the change.
        /// </summary>
        public bool m_ConfigIsLoading = false;

        // Development Release
        public bool m_DevelopmentRelease = false;
        public bool m_EnableDebugging = false;
        public int m_WarningPeriod = 7;
        /// <summary>
        /// Same meaning as C_Default_ExpirationPeriod: -1 means no expiry until the configuration
        /// says otherwise.
        /// </summary>
        public int m_ExpirationPeriod = (-1);

        // Multiple Instances
        public bool m_MultipleInstances = true;

        // API Development
        public int m_TestNumber = 0;

        // Logging
        public bool m_LogRetentionIsEnforced = true;

        // Computer
        public System.Windows.Forms.BootMode m_BootMode = System.Windows.Forms.BootMode.Normal;
        /// <summary>
        /// The fields from here down are filled by GetInformation_System when the form is built,
        /// and are not refreshed later.
        /// </summary>
        public int m_MonitorCount = 0;
        public bool m_Network = false;
        public string m_ComputerName = "";
        public Size m_PrimaryMonitorMaximizedWindowSize = new Size(0, 0);
        public Size m_PrimaryMonitorSize = new Size(0, 0);
        public ScreenOrientation m_ScreenOrientation = System.Windows.Forms.ScreenOrientation.Angle0;
        public string m_UserDomainName = "";
        public string m_UserName = "";
        public Rectangle m_WorkingArea = new Rectangle();

        // Screen
        public Screen[] m_AllScreens = new Screen[] { };
        public Screen m_PrimaryScreen = null;
        public Rectangle m_PrimaryScreen_Bounds = new Rectangle();
        public string m_PrimaryScreen_DeviceName = "";
        public bool m_PrimaryScreen_isPrimary = false;
        public Rectangle m_PrimaryScreen_WorkingArea = new Rectangle();

        #endregion =========================> Variables <========================

        #region ============================================> CONSTRUCTOR <============================================
        /// <summary>
        /// Designer controls are created before any settings are read; settings that need the
        /// form's controls wait for the Load event.
        /// </summary>
        public StdApp() : base()
        {
            InitializeComponent();
            // ConfigLoad_Data is virtual, so an override in a derived form runs here, before that
            // derived form's own constructor body.
            StdAppInitialize();
        }

        public void StdAppInitialize()
        {
            // In the Visual Studio designer UsageMode is Designtime, and the system queries,
            // configuration reads and file deletions are skipped.
            if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            GetInformation_System();
            // Must come before the retention check: ConfigLoad_Section_Logging sets
            // m_LogRetentionIsEnforced and the journal's count and day limits that the pruning
            // uses.
            ConfigLoad_Data();
            if (m_LogRetentionIsEnforced)
                EnforceLogRetentionPolicy();
        }

        public void GetInformation_System()
        {
            // SystemInformation
            m_BootMode = System.Windows.Forms.SystemInformation.BootMode;
            m_ComputerName = System.Windows.Forms.SystemInformation.ComputerName;
            m_MonitorCount = System.Windows.Forms.SystemInformation.MonitorCount;
            m_Network = System.Windows.Forms.SystemInformation.Network;
            // Mono has no power status on this platform and throws; m_PowerStatus stays null then.
            try { m_PowerStatus = System.Windows.Forms.SystemInformation.PowerStatus; } catch (NotImplementedException) { }
            m_PrimaryMonitorMaximizedWindowSize = System.Windows.Forms.SystemInformation.PrimaryMonitorMaximizedWindowSize;
            m_PrimaryMonitorSize = System.Windows.Forms.SystemInformation.PrimaryMonitorSize;
            m_ScreenOrientation = System.Windows.Forms.SystemInformation.ScreenOrientation;
            m_UserDomainName = System.Windows.Forms.SystemInformation.UserDomainName;
            m_UserName = System.Windows.Forms.SystemInformation.UserName;
            m_VirtualScreenSize = System.Windows.Forms.SystemInformation.VirtualScreen.Size;
            m_WorkingArea = System.Windows.Forms.SystemInformation.WorkingArea;

            // GetInformation_PrimaryScreen reads m_PrimaryScreen, so GetInformation_Screen has to
            // run first.
            GetInformation_Screen();
            GetInformation_PrimaryScreen();
        }

        public void GetInformation_Screen()
        {
            m_AllScreens = System.Windows.Forms.Screen.AllScreens;
            m_PrimaryScreen = System.Windows.Forms.Screen.PrimaryScreen;
        }
        public void GetInformation_PrimaryScreen()
        {
            m_PrimaryScreen_Bounds = m_PrimaryScreen.Bounds;
            m_PrimaryScreen_DeviceName = m_PrimaryScreen.DeviceName;
            m_PrimaryScreen_isPrimary = m_PrimaryScreen.Primary;
            m_PrimaryScreen_WorkingArea = m_PrimaryScreen.WorkingArea;
        }

        private void EnforceLogRetentionPolicy()
        {
            // Age pruning runs first, so the count limit applies only to the files left after old
            // ones are removed.
            EnforceLogRetentionDays();
            EnforceLogRetentionCount();
        }

        private void EnforceLogRetentionDays()
        {
            string theDirectory = Globals.Journal.Directory;
            int theLogRetentionDays = Globals.Journal.LogRetentionDays;
            // A negative day count turns age pruning off. Zero removes every file written before
            // now; with 40, a file last written 41 days ago is deleted.
            if (theLogRetentionDays >= 0)
            {
                TimeSpan theLogRetention = new TimeSpan(theLogRetentionDays, 0, 0, 0);
                // ".*" matches every file name, so every file in the journal directory is checked
                // for age.
                string thePattern = ".*";
                Clean_Folder(theDirectory, theLogRetention, thePattern);
            }
        }

        /// <summary>
        /// Keeps the newest LogRetentionCount files in the journal directory and deletes the rest.
        /// A negative count turns this off, and zero deletes every file.
        /// </summary>
        private void EnforceLogRetentionCount()
        {
            string theDirectory = Globals.Journal.Directory;
            int theDefaultCount = Globals.Journal.LogRetentionCount;

            // Must Be A Directory
            if (Directory.Exists(theDirectory))
            {
                // Get List of Files
                string[] theLogFiles = Directory.GetFiles(theDirectory);
                // Oldest last write first, so the newest files are the ones kept.
                theLogFiles = theLogFiles.OrderBy(File.GetLastWriteTime).ToArray();
                // With 13 files and a count of 10, the loop below deletes indexes 0 to 2 of the
                // sorted list, which are the three oldest files.
                int theLogFileCount = theLogFiles.Count();
                if (theDefaultCount >= 0)
                {
                    // More Files Than Threshold Value
                    if (theLogFileCount > theDefaultCount)
                    {
                        // Delete Some Files
                        for (int i = 0; i < (theLogFileCount - theDefaultCount); i++)
                        {
                            // The File.Exists check covers a file that was removed after the
                            // directory listing was taken.
                            string theFileToDelete = theLogFiles[i];

                            // Must Be A File
                            if (File.Exists(theFileToDelete))
                            {
                                File.Delete(theFileToDelete);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every file directly in theFolder whose full path matches thePattern and that was
        /// last written more than theFileAge ago, and logs each deletion. Subfolders are not
        /// searched.
        /// </summary>
        private void Clean_Folder(string theFolder, TimeSpan theFileAge, string thePattern = ".*")
        {
            // Must Be A Directory
            if (Directory.Exists(theFolder))
            {
                // Get List of Files
                string[] theFileList = Directory.GetFiles(theFolder);

                // Review Each File
                foreach (string theFileName in theFileList)
                {
                    // Match Name Pattern?
                    Match theNamePatternMatch = Regex.Match(theFileName, thePattern, RegexOptions.IgnoreCase);
                    // The regex is searched anywhere in the full path, without regard to case, and
                    // is not anchored to the file name.
                    if (theNamePatternMatch.Success)
                    {
                        // Too Old?
                        DateTime theFileLastWriteTime = File.GetLastWriteTime(theFileName);
                        // The comparison is strict, so a file exactly theFileAge old is kept.
                        if ((DateTime.Now - theFileLastWriteTime) > theFileAge)
                        {
                            // Delete Old File
                            File.Delete(theFileName);

                            // Log File Deletion In Journal
                            string theMessage = string.Format("File Cleaned:\r\n {0}\r\n", theFileName);
                            Globals.Journal.WriteTS(theMessage, 9999);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the form's controls: it clears them, runs ResetControls, then has the designer
        /// code create the SIZE button and size wheel again with their events.
        /// </summary>
        protected void ResetControls_StdApp()
        {
            Controls.Clear();
            ResetControls();
            InitializeComponent();
        } // ResetControls()

        /// <summary>
        /// Age is measured in whole days from the executable's last write time. With a period of
        /// 30, 29 days is still valid and 30 days counts as expired.
        /// </summary>
        public bool ApplicationIsExpired() // Expriration
        {
            // Read Executable File Time
            string AppFileName = Application.ExecutablePath;
            FileInfo AppFileInfo = new FileInfo(AppFileName);
            DateTime AppFileDateTime = AppFileInfo.LastWriteTime;

            // Read Current Time
            DateTime NowDateTime = DateTime.Now;

            // Elapsed Time Since Executable Creation
            TimeSpan DateTimeDiff = NowDateTime - AppFileDateTime;
            int DateTimeDiffDays = DateTimeDiff.Days;

            // Objective:  Decide If Application Has Expired
            bool AppIsExpired;
            // A negative period never expires. Zero expires as soon as the file is not dated in
            // the future.
            if (m_ExpirationPeriod < 0) // Expiration Is Not Enforced
                AppIsExpired = false;
            else if (m_ExpirationPeriod > DateTimeDiffDays) // Has Not Yet Expired
                AppIsExpired = false;
            else // Has Expired
                AppIsExpired = true;

            // Result
            return AppIsExpired;
        }

        /// <summary>
        /// Returns the days left before expiry, found as period minus whole days since the
        /// executable was last written. For example, 30 - 25 gives 5, and an expired build gives
        /// zero or less. With no expiration it returns int.MaxValue, which never falls under the
        /// warning threshold.
        /// </summary>
        public int CalculateWarningPeriod()
        {
            // Get File Info to Determine When File Was Created
            string AppFileName = Application.ExecutablePath;
            FileInfo AppFileInfo = new FileInfo(AppFileName);
            DateTime AppFileDateTime = AppFileInfo.LastWriteTime;

            // Determine Current Date
            DateTime NowDateTime = DateTime.Now;

            // Determine Days Since File Creation
            TimeSpan DateTimeDiff = NowDateTime - AppFileDateTime;
            int DateTimeDiffDays = DateTimeDiff.Days;

            //! Expiration Setting is Integer
            //! Warning Setting is Integer
            int WarningDays = m_ExpirationPeriod - DateTimeDiffDays;

            // Warning Period 
            if (m_ExpirationPeriod < 0) 
                return int.MaxValue;
            else
                return WarningDays;
        }

        private void Display_Notices()
        {
            // Both checks run in turn, so an expired build also reaches the warning check with
            // zero or negative days left, and the warning box shows too when m_WarningPeriod is
            // positive.
            Display_Message_Expiration();
            Display_Message_ExpirationWarning();
        }

        public void Display_Message_Expiration()
        {
            // Objective:  Display Warning Message
            if (ApplicationIsExpired())
            {
                string message = "APPLICATION HAS EXPIRED" + "\r\n" + "Download A More Recent Version" + "\r\n" + "from the Developer's WEB Site NOW!";
                MessageBox.Show(message);

                // Close Application Immediately

                CancelEventArgs eCancel = new CancelEventArgs();
                // The exit request is made while the form is still loading; eCancel receives
                // whether any open form cancelled the exit.
                System.Windows.Forms.Application.Exit(eCancel);

            }
        }

        public void Display_Message_ExpirationWarning()
        {
            // Objective:  Determine if Expiration Warning is to be Displayed

            int AppWarning = CalculateWarningPeriod();

            // Warning Period 
            if (AppWarning < m_WarningPeriod)
            {
                string message = string.Format("APPLICATION WILL EXPIRE IN {0} DAYS" + "\r\n" + "Download A More Recent Version" + "\r\n" + "from the Developer's WEB Site SOON!", AppWarning);
                MessageBox.Show(message);
            }
        }
        #endregion =========================> CONSTRUCTOR <========================


        /// <summary>
        /// Display settings are applied in Load, not in the constructor, so the form appears at its
        /// restored place and size. Context help is turned on last so it covers every control
        /// present by then.
        /// </summary>
        private void STD_APP_Form_Load(object sender, EventArgs e)
        {
            if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            ConfigLoad_Form();

            Display_Notices();
            ActivateContextHelp(this, "");
        }

        /// <summary>
        /// F1 on the control, or on any control in it, shows the tool tip that the designer gave it
        /// on toolTip_STD_APP_1; a help file, when one is named, is opened instead.
        /// </summary>
        public void ActivateContextHelp(Control theControl, string theHelpFile)
        {
            // One HelpProvider is made on the first call and shared by all later and recursive
            // calls.
            if (m_HelpProvider == null)
                m_HelpProvider = new HelpProvider();
            // An empty string leaves HelpNamespace as it was; Load passes an empty string, so F1
            // shows only the tool tip text.
            if (theHelpFile != String.Empty)
                m_HelpProvider.HelpNamespace = theHelpFile;
            // A control with no tool tip on toolTip_STD_APP_1 gets an empty help string.
            m_HelpProvider.SetHelpString(theControl, toolTip_STD_APP_1.GetToolTip(theControl));
            m_HelpProvider.SetShowHelp(theControl, true);
            // The recursion reaches nested containers, so controls at any depth get F1 help.
            foreach (Control theChild in theControl.Controls)
                ActivateContextHelp(theChild, theHelpFile);
        }

        /// <summary>
        /// Saves the display settings first, then marks the configuration file's update time.
        /// </summary>
        private void STD_APP_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Configuration Data
            ConfigSave();

            // Configuration File
            Globals.ConfigFile.SetUpdateDateTime();
        }

        /// <summary>
        /// Writes the wheel's Value, not its Maximum, under the Sizes key; in max-setting mode the
        /// Value is the highest index the user has reached.
        /// </summary>
        private void ConfigUpdate_Display_FormSize_MaximumIndex()
        {
            // MaximumIndex Update Config File
            Globals.ConfigFile.SetParameter("Display", C_Sizes,
                TW_SIZE.Value.ToString(),
                "Maximum Number of Form Sizes",
                41);
        }

        private void ConfigUpdate_Display_FormSize_CurrentIndex()
        {
            // FormSizeIndex Update
            Globals.ConfigFile.SetParameter("Display", C_CurrentSize,
                TW_SIZE.Value.ToString(),
                "Current ThumbWheel Size Index",
                41);
        }


        #region ============================> ConfigLoad <============================

        /// <summary>
        /// &amp;= does not short-circuit, so every section loads even after one returns false, and
        /// the result is false if any of them failed.
        /// </summary>
        protected virtual bool ConfigLoad()
        {
            bool result = true;
            result &= ConfigLoad_Data();
            result &= ConfigLoad_Form();
            return result;
        }

        /* Load Configurable Data Items */
        protected virtual bool ConfigLoad_Data()
        {
            bool result = true;
            result &= ConfigLoad_Section_Logging();
            result &= ConfigLoad_Section_Debugging();
            return result;
        } // ConfigLoad_Data

        /* Load Application Parameters associated with Form */
        protected virtual bool ConfigLoad_Form()
        {
            bool result = true;
            result &= ConfigLoad_Section_Display();
            return result;
        } // ConfigLoad_Form

        /// <summary>
        /// The wheel loads first because the size and scroll-bar keys are built from TW_SIZE.Value.
        /// Location and color do not depend on the index.
        /// </summary>
        protected virtual bool ConfigLoad_Section_Display()
        {
            bool result = true;
            result &= ConfigLoad_Section_Display_FormSizeThumbWheel();
            result &= ConfigLoad_Section_Display_FormLocation();
            result &= ConfigLoad_Section_Display_FormSize();
            result &= ConfigLoad_Section_Display_FormColor();

            return result;
        } // ConfigLoad_Section_Display

        private bool ConfigLoad_Section_Display_FormSizeThumbWheel()
        {
            bool result = true;

            // Changing Maximum or Value below can raise ValueChanged; the flag makes that handler
            // skip its save and reload.
            m_ConfigIsLoading = true;

            // SETUP TW_SIZE limits Before Resetting Them

            // Set Minimum Limit
            TW_SIZE.Minimum = 0;

            // Obtain Maximum From Config File
            TW_SIZE.Maximum = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Display", C_Sizes), C_Default_Sizes);

            // Obtain Index Value of Current Size
            decimal tempIndex = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Display", C_CurrentSize), C_Default_Sizes);
            // A stored index above the maximum is clamped. Sizes=6 with CurrentSize=9 gives a
            // Value of 6.
            TW_SIZE.Value = (tempIndex <= TW_SIZE.Maximum) ? tempIndex : TW_SIZE.Maximum;

            m_ConfigIsLoading = false;

            return result;
        } // ConfigLoad_Section_Display_FormSizeThumbWheel()

        protected virtual bool ConfigLoad_Section_Display_FormLocation()
        {
            bool result = true;

            // Form Loaction From CFG File
            Point theLocation = new Point();
            // Each coordinate is paired with its C_Default_Position value in case the entry is
            // missing or unreadable.
            theLocation.X = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Display", C_FormLocationX), C_Default_PositionX);
            theLocation.Y = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Display", C_FormLocationY), C_Default_PositionY);

            // Force Location On Screen
            theLocation = STD_APP.StdApp.ForceFormOnScreen(theLocation, C_Default_PositionX, C_Default_PositionY);

            // ForceFormOnScreen has already replaced a point that lies on no monitor's working
            // area, so the form cannot open out of sight.
            this.Location = theLocation;

            return result;
        } // ConfigLoad_Section_Display_FormLocation()

        protected virtual bool ConfigLoad_Section_Display_FormSize()
        {
            bool result = true;

            // Retrieve Form Size
            Size tempSize = new Size();
            tempSize.Width = this.Width; // Default
            // With the wheel at 2, the keys read are ScrollBars.2, Form.Width.2 and Form.Height.2,
            // so each index keeps its own size and scroll-bar state.
            string theIndex = "ScrollBars." + TW_SIZE.Value.ToString();
            string tempParam_Width = "Form.Width." + TW_SIZE.Value.ToString();
            string tempParam_Height = "Form.Height." + TW_SIZE.Value.ToString();

            this.AutoScroll = Conv.ConvertToBoolean(Globals.ConfigFile.GetParameter("Display", theIndex),
                                           false, "YES,TRUE,1", "NO,FALSE,0");
            tempSize.Width = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Display", tempParam_Width), C_Default_FormWidth);
            // A missing entry gives the default 400 by 200 size.
            tempSize.Height = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Display", tempParam_Height), C_Default_FormHeight);

            // Apply Size
            this.Size = tempSize;

            return result;
        } // ConfigLoad_Section_Display_FormSize()

        protected virtual bool ConfigLoad_Section_Display_FormColor()
        {
            bool result = true;

            string theColorName = "";
            theColorName = Globals.ConfigFile.GetParameter("Display", C_Form_Color);

            // FromName gives a color with ARGB 0 for a name it does not know, so its alpha is not
            // 255.
            Color theColor = Color.FromName(theColorName);
            // Any color that is not fully opaque, whether an unknown name, an empty entry or
            // Transparent, becomes white.
            theColor = (theColor.A != 255) ? Color.White : theColor;
            this.BackColor = theColor;

            return result;
        } // ConfigLoad_Section_Display_FormColor()

        /// <summary>
        /// Copies the level and retention numbers into Globals.Journal, where the pruning methods
        /// read them, and keeps the enforcement switch on this form.
        /// </summary>
        protected virtual bool ConfigLoad_Section_Logging()
        {
            bool result = true;
            int tempConfigValue;

            // Log Level Default
            tempConfigValue = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_Section_Logging, C_LogLevelDefault), C_Default_LogLevelDefault);
            Globals.Journal.LogLevelDefault = tempConfigValue;

            // Log Level Threshold
            tempConfigValue = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_Section_Logging, C_LogLevelThreshold), C_Default_LogLevelThreshold);
            Globals.Journal.LogLevelThreshold = tempConfigValue;

            // Log File Retention Count
            tempConfigValue = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_Section_Logging, C_LogRetentionCount), C_Default_LogRetentionCount);
            Globals.Journal.LogRetentionCount = tempConfigValue;

            // Log File Retention Days
            tempConfigValue = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_Section_Logging, C_LogRetentionDays), C_Default_LogRetentionDays);
            Globals.Journal.LogRetentionDays = tempConfigValue;

            bool tempRetentionEnforced;
            tempRetentionEnforced = Conv.StringToBoolean(Globals.ConfigFile.GetParameter(C_Section_Logging, C_LogRetentionEnforced), C_Default_LogRetentionEnforced,
                "YES,TRUE,1", "NO,FALSE,0");
            m_LogRetentionIsEnforced = tempRetentionEnforced;

            return result;
        }

        /// <summary>
        /// Reads the expiration, warning, release, instance and test settings into fields. Expire
        /// falls back to -1, so an absent entry means no expiry.
        /// </summary>
        protected virtual bool ConfigLoad_Section_Debugging()
        {
            bool result = true;

            // m_Expiration Period
            m_ExpirationPeriod = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_Section_Debugging, C_Expire),
                C_Default_ExpirationPeriod);

            // m_WarningPeriod
            m_WarningPeriod = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_Section_Debugging, C_Warning),
                C_Default_WarningPeriod);

            // Development Release Option
            m_DevelopmentRelease = Conv.ConvertToBoolean(Globals.ConfigFile.GetParameter(C_Section_Debugging, C_Development),
                                           false, "YES,TRUE,1", "NO,FALSE,0");

            // Multiple Instances Option
            m_MultipleInstances = Conv.ConvertToBoolean(Globals.ConfigFile.GetParameter(C_Section_Debugging, C_MultipleInstances),
                                           false, "YES,TRUE,1", "NO,FALSE,0");

            // TEST NUMBER
            m_TestNumber = Conv.StringToInt32(Globals.ConfigFile.GetParameter(C_Section_Debugging, C_TestNr), 0);

            return result;
        }
        #endregion ============================> ConfigLoad <============================

        #region ============================> ConfigSave <============================
        /// <summary>
        /// Saves data first, then the form; &amp;= runs both even if the first returns false.
        /// </summary>
        protected virtual bool ConfigSave()
        {
            bool result = true;

            // Configuration Data
            result &= ConfigSave_Data();

            // Configuration Form (Display)
            result &= ConfigSave_Form();

            return result;
        }

        /// <summary>
        /// Returns true and saves nothing; derived forms override it to store their own data.
        /// </summary>
        protected virtual bool ConfigSave_Data()
        { 
            bool result = true;
            return result;
        }

        protected virtual bool ConfigSave_Form()
        {
            bool result = true;
            result &= ConfigSave_Section_Display();
            return result;
        }
        /// <summary>
        /// Writes the current index, then the size for that index, then the location and maximum
        /// index. It reports the action and status through DisplayFunction and DisplayStatusError.
        /// </summary>
        protected virtual bool ConfigSave_Section_Display()
        {
            bool result = true;
            string action = "";
            string error1 = "";
            string error2 = "";

  
            action = "Save Form Location and Size";
            DisplayFunction(action, null);

            // Save Current Size
            Globals.ConfigFile.SetParameter("Display", C_CurrentSize,
                TW_SIZE.Value.ToString(),
                "Current ThumbWheel Size Index",
                41);

            ConfigSave_Section_Display_FormSize();
            ConfigSave_Section_Display_FormLocation();

            DisplayStatusError(error1, error2);

            return result;
        } // ConfigSave_Display()

        /// <summary>
        /// Only positive coordinates are saved, so a form at zero or a negative position, as a
        /// minimized window is placed, leaves the stored value as it was.
        /// </summary>
        protected virtual bool ConfigSave_Section_Display_FormLocation()
        {
            bool result = true;

            // Save Form Location

            if (this.Location.X > 0)
                Globals.ConfigFile.SetParameter("Display", C_FormLocationX,
                    this.Location.X.ToString(), "Main Form X Location", 41);

            if (this.Location.Y > 0)
                Globals.ConfigFile.SetParameter("Display", C_FormLocationY,
                    this.Location.Y.ToString(), "Main Form Y Location", 41);

            // Writes the wheel's Maximum as the size count. This is read back as TW_SIZE.Maximum
            // on the next load.
            Globals.ConfigFile.SetParameter("Display", C_Sizes,
                TW_SIZE.Maximum.ToString(), "Main Form Maximum Form Sizes", 41);
            return result;
        } // ConfigSave_Display_FormLocation()

        /// <summary>
        /// Saves scroll bars as YES or NO, plus width and height, under keys suffixed with the
        /// current wheel index. These match the keys ConfigLoad_Section_Display_FormSize reads.
        /// </summary>
        protected virtual bool ConfigSave_Section_Display_FormSize()
        {
            bool result = true;

            string theSizeNumber = TW_SIZE.Value.ToString();
            // A minimized form saves the size it returns to, not its minimized one.
            Size theSize = (this.WindowState == FormWindowState.Minimized) ? this.RestoreBounds.Size : this.Size;
            string theIndex_Scrollbar = "ScrollBars." + theSizeNumber;
            string theIndex_Width = "Form.Width." + theSizeNumber;
            string theIndex_Height = "Form.Height." + theSizeNumber;

            // Global File Save Commands
            Globals.ConfigFile.SetParameter("Display", theIndex_Scrollbar,
                Conv.ConvertToString(this.AutoScroll, "YES", "NO"),
                "ScrollBars:  Size #" + theSizeNumber, 41);

            Globals.ConfigFile.SetParameter("Display", theIndex_Width,
                theSize.Width.ToString(), "Form Width:  Size #" + theSizeNumber, 41);

            Globals.ConfigFile.SetParameter("Display", theIndex_Height,
                theSize.Height.ToString(), "Form Height: Size #" + theSizeNumber, 41);


            return result;
        } // ConfigSave_Display_FormSize()
        #endregion ============================> ConfigSave <============================

        #region ============================> Tools <============================

        // Restrain Point (Form Location) To The Usable Portion Of The Desktop
        public static Point ForceFormOnScreen(Point thePoint, int theDefault_X_Location = C_Default_PositionX, int theDefault_Y_Location = C_Default_PositionY)
        {
            /* OBJECTIVE...

                If Point Is Not On Any Screen One Puts It On the Primary Screen
            */

            Point retPoint = thePoint;

            // An empty string from OnWhichScreen means no screen's working area contains the
            // point.
            string theScreen = OnWhichScreen(thePoint);

            // Both coordinates are reset together, even if only one of them was off screen.
            if (String.Empty == theScreen)
            {
                retPoint.X = theDefault_X_Location;
                retPoint.Y = theDefault_Y_Location;
            }

            return retPoint;
        }

        // Determine Primary/Secondary Monitor
        // Reference:  http://www.dotnetperls.com/screen-working-area
        public static string OnWhichScreen(Point thePoint)
        {
            // Returns an empty string when no screen contains the point. Otherwise it returns
            // name,index,PRI or SEC; for example \\.\DISPLAY1 at index 0 that is primary gives
            // DISPLAY1,0,PRI.
            string theScreen = "";
            Screen[] screens = Screen.AllScreens;
            // If more than one working area contained the point, the last match in AllScreens
            // would be the one returned.
            for (int i = 0; i < screens.Length; i++)
            {
                Screen s = screens[i];
                if (s.WorkingArea.Contains(thePoint))
                {
                    theScreen = s.DeviceName;
                    // Trimming removes leading and trailing dots and backslashes only, so
                    // \\.\DISPLAY2 becomes DISPLAY2.
                    theScreen = theScreen.Trim( '.', '\\');
                    theScreen = theScreen + "," + i.ToString();
                    if (s.Primary)
                        theScreen += ",PRI";
                    else
                        theScreen += ",SEC";
                }
            }
            return theScreen;
        }
        #endregion ============================> Tools <============================

        #region ============================> Event Handlers <============================
        #region Event Handlers THUMBWHEEL
        /// <summary>
        /// Red text marks max-setting mode, where each change raises Maximum to Value + 1 and saves
        /// Value as the size count; at Value 4, Maximum becomes 5. Otherwise the new index is saved
        /// and the display section is reloaded, which resizes the form to that index's stored
        /// settings. The loader sets m_ConfigIsLoading, so the wheel changes it makes do not call
        /// this handler's work again.
        /// </summary>
        private void TW_SIZE_ValueChanged(object sender, EventArgs e)
        {
            string action = "";
            string error1 = "";
            string error2 = "";

            // Prevent Cascaded Event Handler Results
            if (!m_ConfigIsLoading)
            {
                // In Maximum Setting Mode
                if (TW_SIZE.ForeColor == System.Drawing.Color.Red)
                {
                    action = "Change Number of Form Sizes";
                    DisplayFunction(action, null);

                    // Reset Maximum Allowable Size Indexes
                    TW_SIZE.Maximum = TW_SIZE.Value + System.Decimal.One;

                    // Update MaxIndex In Config File
                    ConfigUpdate_Display_FormSize_MaximumIndex();

                    // In Form Size Selection Mode
                }
                else
                {
                    action = "Change Form Size";
                    DisplayFunction(action, null);

                    // Update Form Saved Configuration
                    ConfigUpdate_Display_FormSize_CurrentIndex();

                    // Reconfigure Display
                    ConfigLoad_Section_Display();
                }

                // Log Status
                DisplayStatusError(error1, error2);
            }
        } // TW_SIZE_ValueChanged()

        /// <summary>
        /// A right click toggles the wheel's mode. Entering red mode from Value 3 sets Maximum to 4
        /// and Value to 4. That raises ValueChanged, which in red mode makes Maximum 5 and stores 4
        /// as the size count. Leaving red mode reloads the whole form section, which clamps the
        /// wheel to the stored count and applies that index's size, location and color.
        /// </summary>
        private void TW_SIZE_MouseUp(object sender, MouseEventArgs e)
        {
            string action = "";
            string error1 = "";
            string error2 = "";

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Only text in ControlText color enters max-setting mode; any other color,
                // including red, goes back to selection mode.
                if (TW_SIZE.ForeColor == System.Drawing.SystemColors.ControlText)
                {
                    // Toggle Maximum Number of Sizes Setting Mode
                    TW_SIZE.ForeColor = System.Drawing.Color.Red;
                    TW_SIZE.BackColor = System.Drawing.SystemColors.Control;

                    // Set Current Value of Maximum
                    TW_SIZE.Maximum = TW_SIZE.Value + System.Decimal.One;

                    // Increment Value To Trigger New Maximum Event
                    TW_SIZE.Value = TW_SIZE.Maximum;

                    // Maximum Index Update Config File
                    Globals.ConfigFile.SetParameter("Display", C_Sizes,
                        TW_SIZE.Value.ToString(),
                        "Maximum Number of Form Sizes",
                        41);

                    action = @"Change Thumbwheel to Set Number of Sizes";
                    DisplayFunction(action, null);
                }
                else
                {
                    action = @"Change Thumbwheel to Select Current Size";
                    DisplayFunction(action, null);

                    // Toggle Thumbwheel Back To Sizing
                    TW_SIZE.ForeColor = System.Drawing.SystemColors.ControlText;
                    TW_SIZE.BackColor = System.Drawing.SystemColors.Control;

                    // Reconfigure Form
                    ConfigLoad_Form();
                }
                // Log Status
                DisplayStatusError(error1, error2);
            }  // Button==Right
        }

        #endregion Event Handlers THUMBWHEEL
        #region Event Handlers SIZE

        /// <summary>
        /// Saves the current size, location and index for the wheel's selected index, so the user
        /// can set up several layouts, one per index.
        /// </summary>
        private void B_SIZE_Click(object sender, EventArgs e)
        {
            string action = "";
            string error1 = "";
            string error2 = "";

            // Save Current Size
            action = string.Format("Save Form Size={0}", TW_SIZE.Value);
            DisplayFunction(action,null);
            ConfigSave_Section_Display();

            // Log Status
            DisplayStatusError(error1, error2);
        }

        /// <summary>
        /// A right click flips AutoScroll and grows or shrinks the form by one scroll bar's
        /// thickness in each direction, then saves the size for the current index. With 17-pixel
        /// bars, a 400 by 200 form becomes 417 by 217 when scroll bars are turned on. Other buttons
        /// change nothing, and action stays empty.
        /// </summary>
        private void B_SIZE_MouseUp(object sender, MouseEventArgs e)
        {
            string action = "";
            string error1 = "";
            string error2 = "";

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (this.AutoScroll == true)
                {
                    // Toggling Off ScrollBars

                    // Set Scroll Bars Off
                    this.AutoScroll = false;

                    // Log Message
                    action = "Toggle Scroll Bars OFF";

                    // Reset Form Width
                    Size tempSize = this.Size;
                    // Width is changed first by the vertical bar's width, then height by the
                    // horizontal bar's height, and the form is resized after each step.
                    tempSize.Width = tempSize.Width - SystemInformation.VerticalScrollBarWidth;
                    this.Size = tempSize;

                    // Reset Form Height
                    tempSize.Height = tempSize.Height - SystemInformation.HorizontalScrollBarHeight;
                    this.Size = tempSize;

                    // Record Changes
                    ConfigSave_Section_Display_FormSize();
                }
                else
                {
                    // Toggling On ScrollBars

                    // Set Scroll Bars On
                    this.AutoScroll = true;

                    // Log Message 
                    action = "Toggle Scroll Bars ON";

                    // Reset Form Width
                    Size tempSize = this.Size;
                    tempSize.Width = tempSize.Width + SystemInformation.VerticalScrollBarWidth;
                    this.Size = tempSize;

                    // Reset Form Height
                    tempSize.Height = tempSize.Height + SystemInformation.HorizontalScrollBarHeight;
                    this.Size = tempSize;

                    // record Changes
                    ConfigSave_Section_Display_FormSize();
                }
            }  // Button==Right

            // Log Message
            DisplayFunction(action, null);

            // Log Status
            DisplayStatusError(error1, error2);
        }
            #endregion
        #endregion ============================> Event Handlers <============================

        #region ============================> Windows Form Designer <============================

        /// <summary>
        /// Owns the two tool tips, which are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's container only when called from Dispose, not from the finalizer,
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code: it creates the SIZE button and the size wheel, their tool tips and
        /// events, and hooks Load and FormClosing. ResetControls_StdApp calls it again, so it must
        /// keep creating every control it wires.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip_STD_APP_1 = new System.Windows.Forms.ToolTip(this.components);
            this.B_SIZE = new System.Windows.Forms.Button();
            this.TW_SIZE = new System.Windows.Forms.NumericUpDown();
            this.toolTip_STD_APP_2 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TW_SIZE)).BeginInit();
            this.SuspendLayout();
            // 
            // B_SIZE
            // 
            this.B_SIZE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_SIZE.Location = new System.Drawing.Point(213, 1);
            this.B_SIZE.Name = "B_SIZE";
            this.B_SIZE.Size = new System.Drawing.Size(43, 22);
            this.B_SIZE.TabIndex = 29;
            this.B_SIZE.Tag = "STD";
            this.B_SIZE.Text = "SIZE";
            this.toolTip_STD_APP_1.SetToolTip(this.B_SIZE, "Save Size and Location of Form\r\nRight Click Toggle Scroll Bars ON/OFF");
            this.toolTip_STD_APP_2.SetToolTip(this.B_SIZE, "Different Sizes Can Be Saved");
            this.B_SIZE.UseVisualStyleBackColor = true;
            this.B_SIZE.Click += new System.EventHandler(this.B_SIZE_Click);
            this.B_SIZE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.B_SIZE_MouseUp);
            // 
            // TW_SIZE
            // 
            this.TW_SIZE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TW_SIZE.Location = new System.Drawing.Point(174, 2);
            this.TW_SIZE.Name = "TW_SIZE";
            this.TW_SIZE.Size = new System.Drawing.Size(39, 20);
            this.TW_SIZE.TabIndex = 28;
            this.TW_SIZE.Tag = "STD";
            this.TW_SIZE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip_STD_APP_1.SetToolTip(this.TW_SIZE, "Select Size of Form\r\nRight Click Select Number of Sizes");
            this.toolTip_STD_APP_2.SetToolTip(this.TW_SIZE, "Number of Sizes Configurable in Configuration File");
            this.TW_SIZE.ValueChanged += new System.EventHandler(this.TW_SIZE_ValueChanged);
            this.TW_SIZE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TW_SIZE_MouseUp);
            // 
            // toolTip_STD_APP_2
            // 
            this.toolTip_STD_APP_2.AutomaticDelay = 5000;
            this.toolTip_STD_APP_2.IsBalloon = true;
            // 
            // StdApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 89);
            this.Controls.Add(this.B_SIZE);
            this.Controls.Add(this.TW_SIZE);
            this.HelpButton = false;
            this.Name = "StdApp";
            this.Text = "Standard App Form";
            this.toolTipBasicForm1.SetToolTip(this, "Basic Form");
            this.toolTipBasicApp1.SetToolTip(this, "Basic App");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.STD_APP_FormClosing);
            this.Load += new System.EventHandler(this.STD_APP_Form_Load);
            this.Controls.SetChildIndex(this.TW_SIZE, 0);
            this.Controls.SetChildIndex(this.B_SIZE, 0);
            ((System.ComponentModel.ISupportInitialize)(this.TW_SIZE)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion ============================> Windows Form Designer <============================

    } // class StdApp
} // namespace StdApp
