/*
 * Runs a remote panel for an automatic antenna tuner over UDP. Configuration builds
 * space-separated lists of transmit addresses and receive ports. StartNetwork hands those lists
 * and the Receive_UDP_Data callback to a UDP group. Each packet containing <HFAUTO> is parsed into
 * the m_ATU_/m_CAT_ fields, and m_Display_Changed is set whenever a value differs from the stored
 * one. A WinForms timer calls Display_Form, which redraws the status label and button colours only
 * while that flag is set. Button clicks wrap a command word in a small XML document and send it
 * through the same group. Load starts the network before the timers; FormClosing stops the timers
 * before the network.
 */
using BASIC_FORM;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CONV_LIB;
using System.Text.RegularExpressions;
using System.Xml;
using XML_LIB;
using INICFG_LIB;
using TCPIP_LIB;

namespace HFAUTO_REMOTE
{
    public partial class HFAUTO_Remote_Form : STD_APP.StdApp
    {
        #region constants
        private const int C_Default_Expire = -1;               // do not terminate
        /// <summary>
        /// Assigned to Control.CheckForIllegalCrossThreadCalls in InitializeApplication, so
        /// touching a control from a thread other than its creator raises InvalidOperationException
        /// instead of passing silently.
        /// </summary>
        private const bool C_CheckForIllegalCrossThreadCalls = true;
        #endregion

        // Config Network
        private const String C_UDP_Receive = "UDP_Receive";
        private const String C_UDP_Broadcast = "UDP_Broadcast";

        // Config User
        private const String C_User_XML_DocName       = "User.XML_DocName";
        private const String C_User_XML_FreqField     = "User.XML_FreqField";
        private const String C_User_CAT_Source        = "User.CAT_Source";

        /// <summary>
        /// Used only when configuration yields no receive port at all, so the group still listens
        /// on one port.
        /// </summary>
        private const string C_Default_UDP_Receive    = "12030";
        private const string C_Default_UDP_Broadcast  = "";

        // Config Timing
        private const String   C_DisplayPollingInterval     = "Polling.Display";
        /// <summary>
        /// Fallback display timer interval in milliseconds, used when the Timing section gives no
        /// usable value.
        /// </summary>
        private const int      C_Default_DisplayPollingInterval = 50;
        private int            m_DisplayPollingInterval;
        /// <summary>
        /// Created in SetupDisplayTimer during SystemStartup; StopTimers relies on it already
        /// existing.
        /// </summary>
        private System.Windows.Forms.Timer m_DisplayTimer;

        /// <summary>
        /// Stays null until StartNetwork runs from the Load event; Send_XML_Document checks for
        /// null so clicks before then send nothing.
        /// </summary>
        UDP_XCVR_GROUP m_XCVR;
        /// <summary>
        /// Space-separated port numbers, built by ConfigLoad_Section_Network and checked by
        /// ValidateConfiguration.
        /// </summary>
        string m_RCVR_Port_List;
        /// <summary>
        /// Space-separated entries of four dotted numbers, a colon and a port; may be empty.
        /// </summary>
        string m_XMTR_Address_List;

        /// <summary>
        /// Root element name of outgoing command documents; C_CMD is the child element holding the
        /// command word.
        /// </summary>
        string C_EXT_CMD = "EXT_CMD";
        string C_CMD     = "CMD";

        /// <summary>
        /// Dirty flag shared by the decoder, which sets it, and Display_Form, which clears it; it
        /// starts true so the first tick draws the label.
        /// </summary>
        bool m_Display_Changed = true;
        long m_CAT_Frequency = 0;
        string m_CAT_Source = "";
        long m_ATU_Frequency = 0;
        long m_ATU_Antenna_NR = 0;
        string m_ATU_Operating_Mode = "";
        long m_ATU_Capacitor_Value = 0;
        long m_ATU_Inductor_Value = 0;
        int m_ATU_PowerMaximum = 0;
        int m_ATU_PowerPeak = 0;
        int m_ATU_Power = 0;
        double m_ATU_SWR = 0;
        double m_ATU_SWR_AVG = 0;
        string m_ATU_Antenna_Name = "";
        string m_ATU_Band_Name = "";
        string m_ATU_Antenna_Selection_Method = "";

        #region Construct Destruct
        public HFAUTO_Remote_Form()
        {
            // This call is required by the Windows Form Designer.
            // cannot do debug.writeline before this point
            InitializeComponent();

            // Add any constructor code here
            InitializeApplication();

        } /* end constructor StdForm() */

        private void InitializeApplication()
        {
            // The designer also constructs the form, so journal writing and validation are skipped
            // in that mode.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            Control.CheckForIllegalCrossThreadCalls = C_CheckForIllegalCrossThreadCalls;

            // Write Journal File
            Journal_WriteHeader();

            // initialize data
            InitializeData();

            // dependancy checking  
            if (!ValidateConfiguration())
            {
                String L_Module = "";
                String L_Type = "";
                String L_Message = "";

                L_Module = "Validate Configuration";
                L_Type = "Error";
                L_Message = "Invalid Configuration";
                // On failure, the problem is only shown through the base class display helpers;
                // construction carries on and the network still starts on Load.
                DisplayFunction(L_Module);
                DisplayStatusError(L_Type, L_Message);
            }
        }

        private void Journal_WriteHeader()
        {
            Globals.Journal.Clear();
            Globals.Journal.WriteTS("==================================================", 9999);
            Globals.Journal.WriteHeader("===== ALS-1306 Begin Execution", 9999);
        }



        /// <summary>
        /// Initialize Data Items.
        /// </summary>
        private Boolean InitializeData()
        {
            Boolean Result_Status = true;


            // Always true; InitializeApplication ignores the result.
            return Result_Status;
        } /* end function() */

        /// <summary>
        /// Validate Configuration Items.
        /// </summary>
        private Boolean ValidateConfiguration()
        {
            Boolean Result_Status = true;

            // if a pattern has a space is must have at least one number
            string L_Pattern = "";
            // Accepts empty text or digit runs separated by whitespace, with optional trailing
            // whitespace. "12030 12031" matches; "12030,12031" and "12030 x" do not.
            L_Pattern = @"^(((\d+\s+))*\d+\s*)?$";
            if (!Regex.IsMatch(m_RCVR_Port_List, L_Pattern))
            {
                MessageBox.Show(string.Format("RCVR Port List is Invalid:{0}", m_RCVR_Port_List));
                Result_Status = false;
            }

            // if a pattern has a space is must have at least one number after
            // aaa.aaa.aaa.aaa:port
            // are the repeating elements in the list
            L_Pattern = @"^((\d+\.\d+\.\d+\.\d+:\d+\s+)*(\d+\.\d+\.\d+\.\d+:\d+\s*))?$";
            // Each entry needs four dot-separated digit runs and a colon port, with whitespace
            // between entries; an empty list matches. Digit runs of any length pass, so the values
            // themselves are not range-checked here.
            if (!Regex.IsMatch(m_XMTR_Address_List, L_Pattern))
            {
                MessageBox.Show(string.Format("XMTR Address List is Invalid:{0}", m_XMTR_Address_List));
                Result_Status = false;
            }

            // Both checks always run, so a bad port list and a bad address list each produce their
            // own message box.
            return Result_Status;
        } /* end function() */

        private void StartNetwork()
        {
            // The receive callback is passed here, so packets can only reach Decode_HFAUTO_Info
            // after this call.
            m_XCVR = new UDP_XCVR_GROUP(m_XMTR_Address_List, m_RCVR_Port_List, Receive_UDP_Data, true, true);
            m_XCVR.Start();
        }

        private void StopNetwork()
        {
            // Called from SystemShutdown after the timers stop, so no tick redraws while the group
            // is shutting down.
            m_XCVR.Stop();
        }

        #endregion   /* end construct / destruct */

        #region Config

        /// <summary>
        /// Called to load configurations
        /// </summary>
        protected Boolean Config_Load()
        {
            Boolean Result_Status = true;

            // The compound &= always runs both loaders, even when the first one returns false.
            Result_Status &= ConfigLoad_Data();
            Result_Status &= ConfigLoad_Form();

            return Result_Status;
        } /* end function() */
        /// <summary>
        /// Called to load data configurations
        /// </summary>
        protected override Boolean ConfigLoad_Data()
        {
            Boolean Result_Status = true;

            // Cannot Write Application Name because we are overriding to protect settings
            // for this application from default settings and the Network Named Pipes would
            // a new Network (not replicate the default settings)

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return Result_Status;

            // Single configuration items
            Result_Status &= base.ConfigLoad_Data();
            // Network characteristics
            Result_Status &= ConfigLoad_Section_Network();
            // Timing
            Result_Status &= ConfigLoad_Section_Timing();

            return Result_Status;
        } /* end function() */

        private bool ConfigLoad_Section_Network()
        {
            Boolean Result_Status = true;

            // get all the Broadcast Addresses
            m_XMTR_Address_List = "";
            // Matches suffixed keys such as UDP_Broadcast.1 and UDP_Broadcast.2, which are joined
            // with single spaces in the order GetKeys returns them.
            String L_Pattern = string.Format(@"^{0}\..*$", C_UDP_Broadcast);
            ArrayList L_Keys = Globals.ConfigFile.GetKeys("Network", L_Pattern);
            foreach (String L_Key in L_Keys)
            {
                // in the Network section for each key in the pattern 
                String L_Parameter = Globals.ConfigFile.GetParameter("Network", L_Key);
                // add a delimiter if we need to
                if (m_XMTR_Address_List != string.Empty) m_XMTR_Address_List = m_XMTR_Address_List + " ";
                // add the parameter
                m_XMTR_Address_List = m_XMTR_Address_List + L_Parameter;
            }
            // plus the old original one
            String UDP_Broadcast = Globals.ConfigFile.GetParameter("Network", C_UDP_Broadcast);
            // The unsuffixed key is appended last. An empty value is skipped, so no stray
            // delimiter is added.
            if (UDP_Broadcast != string.Empty)
            {
                // add a delimiter if we need to
                if (m_XMTR_Address_List != string.Empty) m_XMTR_Address_List = m_XMTR_Address_List + " ";
                // add the parameter
                m_XMTR_Address_List = m_XMTR_Address_List + UDP_Broadcast;
            }

            // get all the Receive Addresses
            m_RCVR_Port_List = "";
            // Same scheme for ports: with UDP_Receive.A=12031, UDP_Receive.B=12032 and
            // UDP_Receive=12030, the list becomes "12031 12032 12030".
            String L_Pattern2 = string.Format(@"^{0}\..*$", C_UDP_Receive);
            var L_Keys2 = Globals.ConfigFile.GetKeys("Network", L_Pattern2);
            foreach (String L_Key in L_Keys2)
            {
                // in the Network section for each key in the list
                String L_Parameter = Globals.ConfigFile.GetParameter("Network", L_Key);
                // add a delimiter if we need to
                if (m_RCVR_Port_List != string.Empty) m_RCVR_Port_List = m_RCVR_Port_List + " ";
                // add the parameter
                m_RCVR_Port_List = m_RCVR_Port_List + L_Parameter;
            }
            // plus the old original one
            String L_UDP_Receive = Globals.ConfigFile.GetParameter("Network", C_UDP_Receive);
            if (L_UDP_Receive != string.Empty)
            {
                // add a delimiter if we need to
                if (m_RCVR_Port_List != string.Empty) m_RCVR_Port_List = m_RCVR_Port_List + " ";
                // add the parameter
                m_RCVR_Port_List = m_RCVR_Port_List + L_UDP_Receive;
            }

            // do no allow if nothing defined
            if (!(m_XMTR_Address_List.Length > 0)) m_XMTR_Address_List = "";
            // With no receive keys set, the list falls back to the single default port, so the
            // group always has something to listen on.
            if (!(m_RCVR_Port_List.Length > 0)) m_RCVR_Port_List = C_Default_UDP_Receive;

            return Result_Status;
        } /* end function() */

        private bool ConfigLoad_Section_Timing()
        {
            // The Timing value is converted with C_Default_DisplayPollingInterval as the fallback
            // passed to Conv, and it becomes the timer Interval in SetupDisplayTimer.
            Boolean Result_Status = true;

            // get the Display Polling Interval value TimingSection allow NULL
            m_DisplayPollingInterval = Conv.StringToInt32(Globals.ConfigFile.GetParameter("Timing", C_DisplayPollingInterval), C_Default_DisplayPollingInterval);


            return Result_Status;
        } /* end function() */

        /// <summary>
        /// Called to load Form configuration from XML Configuration File
        /// </summary>
        protected override Boolean ConfigLoad_Form()
        {
            Boolean Result_Status = true;

            // Base form values load first; then the dirty flag is raised so the next tick redraws
            // with the restored layout.
            Result_Status &= base.ConfigLoad_Form(); /* begin with base's values */

            // In the subclass set in subject base class's configuration
            m_Display_Changed = true;

            return Result_Status;
        } /* end function() */

        #endregion


        /// <summary>
        /// Callback given to UDP_XCVR_GROUP; its return value is always 0.
        /// </summary>
        int Receive_UDP_Data(string theUDP_Packet)
        {
            // A case-sensitive substring test; any packet without this tag is passed to
            // Decode_PacketIgnore, which does nothing.
            if (theUDP_Packet.Contains("<HFAUTO>"))
                Decode_HFAUTO_Info(theUDP_Packet);
            else
                Decode_PacketIgnore(theUDP_Packet);

            return 0;
        }

        private void Decode_PacketIgnore(string theUDP_Packet)
        {
            return;
        }        

        private void Decode_HFAUTO_Info(string theUDP_Packet)
        {
            XmlDocument L_XmlDocument = new XmlDocument();
            // LoadXml throws XmlException when the packet is not well-formed XML, and nothing here
            // catches it, so it reaches the caller of Receive_UDP_Data.
            L_XmlDocument.LoadXml(theUDP_Packet);

            long L_Number = 0;
            int  L_Power = 0;
            double L_SWR = 0;
            string L_Name = "";

            // Each field follows the same pattern: read the element text, convert it, and raise
            // m_Display_Changed only when the value differs. A packet that repeats the last state
            // causes no redraw.
            L_Number = Conv.StringToInt64(XML.XML_GetDescendantValue(ref L_XmlDocument, "CAT_FREQ"));
            if ( L_Number != m_CAT_Frequency )
            {
                m_CAT_Frequency = L_Number;
                m_Display_Changed = true;
            }

            L_Name = XML.XML_GetDescendantValue(ref L_XmlDocument, "CAT_SRC");
            if ( L_Name != m_CAT_Source)
            {
                m_CAT_Source = L_Name;
                m_Display_Changed = true;
            }

            L_Number = Conv.StringToInt64(XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_ANT_NR"));
            if (L_Number != m_ATU_Antenna_NR)
            {
                m_ATU_Antenna_NR = L_Number;
                m_Display_Changed = true;
            }
            L_Name = XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_OPER_MODE");
            if (L_Name != m_ATU_Operating_Mode)
            {
                m_ATU_Operating_Mode = L_Name;
                m_Display_Changed = true;
            }
            L_Number = Conv.StringToInt64(XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_CAP"));
            if (L_Number != m_ATU_Capacitor_Value)
            {
                m_ATU_Capacitor_Value = L_Number;
                m_Display_Changed = true;
            }
            L_Number = Conv.StringToInt64(XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_IND"));
            if (L_Number != m_ATU_Inductor_Value)
            {
                m_ATU_Inductor_Value = L_Number;
                m_Display_Changed = true;
            }
            L_Number = Conv.StringToInt64(XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_FREQ"));
            if (L_Number != m_ATU_Frequency)
            {
                m_ATU_Frequency = L_Number;
                m_Display_Changed = true;
            }

            L_Power = Conv.StringToInt32(XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_PWR_MAX"));
            if (L_Power != m_ATU_PowerMaximum)
            {
                m_ATU_PowerMaximum = L_Power;
                m_Display_Changed = true;
            }
            L_Power = Conv.StringToInt32(XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_PWR_PEAK"));
            if (L_Power != m_ATU_PowerPeak)
            {
                m_ATU_PowerPeak = L_Power;
                m_Display_Changed = true;
            }
            L_Power = Conv.StringToInt32(XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_PWR"));
            if (L_Power != m_ATU_Power)
            {
                m_ATU_Power = L_Power;
                m_Display_Changed = true;
            }
            // Doubles are compared exactly, so any change in the received digits counts as a
            // change.
            L_SWR = Conv.StringToDouble(XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_SWR"));
            if (L_SWR != m_ATU_SWR)
            {
                m_ATU_SWR = L_SWR;
                m_Display_Changed = true;
            }
            L_SWR = Conv.StringToDouble(XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_SWR_AVG"));
            if (L_SWR != m_ATU_SWR_AVG)
            {
                m_ATU_SWR_AVG = L_SWR;
                m_Display_Changed = true;
            }
            L_Name = XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_ANT_NAME");
            if (L_Name != m_ATU_Antenna_Name)
            {
                m_ATU_Antenna_Name = L_Name;
                m_Display_Changed = true;
            }
            L_Name = XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_BAND");
            if (L_Name != m_ATU_Band_Name)
            {
                m_ATU_Band_Name = L_Name;
                m_Display_Changed = true;
            }
            L_Name = XML.XML_GetDescendantValue(ref L_XmlDocument, "ATU_ANT_SEL_METHOD");
            if (L_Name != m_ATU_Antenna_Selection_Method)
            {
                m_ATU_Antenna_Selection_Method = L_Name;
                m_Display_Changed = true;
            }
        }

        /// <summary>
        /// Called only from the UI timer, so control access stays on the UI thread. The flag is
        /// cleared before drawing, so a packet that lands during drawing is drawn on the next tick.
        /// </summary>
        void Display_Form()
        {
            // Clearing the flag before the label is built means a packet decoded mid-draw sets it
            // again and is shown on the next tick instead of being lost.
            if (!m_Display_Changed) return;
            m_Display_Changed = false;

            // Update ATU STATUS
            StringBuilder L_StringBuilder = new StringBuilder();

            L_StringBuilder.AppendLine("HFAUTO STATUS");
            L_StringBuilder.AppendLine(string.Format("CAT FREQ={0}", m_CAT_Frequency));
            L_StringBuilder.AppendLine(string.Format("CAT SOURCE={0}", m_CAT_Source));
            L_StringBuilder.AppendLine(string.Format("ATU FREQ={0}", m_ATU_Frequency));
            L_StringBuilder.AppendLine(string.Format("ATU ANT#={0}", m_ATU_Antenna_NR));
            L_StringBuilder.AppendLine(string.Format("ATU ANTENNA={0}", m_ATU_Antenna_Name));
            L_StringBuilder.AppendLine(string.Format("ATU BAND={0}", m_ATU_Band_Name));
            L_StringBuilder.AppendLine(string.Format("ATU SELECT={0}", m_ATU_Antenna_Selection_Method));
            L_StringBuilder.AppendLine(string.Format("ATU MODE={0}", m_ATU_Operating_Mode));
            L_StringBuilder.AppendLine(string.Format("ATU CAP={0}", m_ATU_Capacitor_Value));
            L_StringBuilder.AppendLine(string.Format("ATU IND={0}", m_ATU_Inductor_Value));
            L_StringBuilder.AppendLine(string.Format("PWR={0}", m_ATU_Power));
            L_StringBuilder.AppendLine(string.Format("MAX PWR={0}", m_ATU_PowerMaximum));
            L_StringBuilder.AppendLine(string.Format("PEAK PWR={0}", m_ATU_PowerPeak));
            L_StringBuilder.AppendLine(string.Format("SWR={0}", m_ATU_SWR));
            L_StringBuilder.AppendLine(string.Format("SWR AVG={0}", m_ATU_SWR_AVG));

            // default colors
            var L_Default = SystemColors.ButtonFace;
            // Every selectable button goes back to the default colour first, so only the current
            // antenna and mode stay highlighted.
            B_ANT1.BackColor = L_Default;
            B_ANT2.BackColor = L_Default;
            B_ANT3.BackColor = L_Default;
            B_BYPASS.BackColor = L_Default;
            B_MANUAL.BackColor = L_Default;
            B_AUTO.BackColor = L_Default;

            var L_Color = System.Drawing.Color.LightGreen;
            // Only antenna numbers 1 to 3 have buttons; any other number, including 0, leaves all
            // three antenna buttons in the default colour. For example, antenna 2 in AUTO mode
            // turns B_ANT2 and B_AUTO light green.
            switch (m_ATU_Antenna_NR)
            {
                case 1:
                    B_ANT1.BackColor = L_Color;
                    break;
                case 2:
                    B_ANT2.BackColor = L_Color;
                    break;
                case 3:
                    B_ANT3.BackColor = L_Color;
                    break;
                default:
                    break;
            }
            // Matches exact, case-sensitive mode strings; OPERATE and STANDBY are never coloured
            // by this switch.
            switch (m_ATU_Operating_Mode)
            {
                case "MANUAL":
                    B_MANUAL.BackColor = L_Color;
                    break;
                case "BYPASS":
                    B_BYPASS.BackColor = L_Color;
                    break;
                case "AUTO":
                    B_AUTO.BackColor = L_Color;
                    break;
                default:
                    break;
            }

            // Update Textbox
            L_ATU_STATUS.Text = L_StringBuilder.ToString();
        }
        #region Events

        #region Form and STD_APP 
        private void HFAUTO_Remote_Form_Load(object sender, EventArgs e)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            SystemStartup();
        }

        private void HFAUTO_Remote_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            Journal_WriteTrailer();

            // The journal trailer is written first, then shutdown runs, then the form layout is
            // saved through the base class.
            SystemShutdown();

            // Save the Form info
            ConfigSave_Form();
        }

        private void Journal_WriteTrailer()
        {
            Globals.Journal.WriteTrailer("===== ALS-1306 End Execution", 9999);
            Globals.Journal.WriteTS("==================================================", 9999);
        }

        #endregion /* end region Subclass STD_APP */

        #endregion /* end events */

        public void SystemStartup()
        {
            // set the system running
            StartNetwork();
            // Starts after the network, so the first tick may already see decoded data.
            StartTimers();

        }
        public void SystemShutdown()
        {
            // disable the system
            StopTimers();
            StopNetwork();
        }

        #region Timestamp

        private void StartTimers()
        {
            // setup and enable the system timer
            SetupTimers();
            EnableTimers();
        } /* end function() */

        private void StopTimers()
        {
            // Only disables the timer; it is not disposed, and its Tick handler stays attached.
            m_DisplayTimer.Enabled = false;
        } /* end function() */

        private void SetupTimers()
        {
            SetupDisplayTimer();
        } /* end function() */

        private void EnableTimers()
        {
            m_DisplayTimer.Enabled = true;
        } /* end function() */

        private void SetupDisplayTimer()
        {
            m_DisplayTimer = new System.Windows.Forms.Timer();
            // Kept disabled until EnableTimers, so no tick fires before setup is finished.
            m_DisplayTimer.Enabled = false;
            // m_DisplayPollingInterval must already be loaded from Timing, which configuration
            // loading does before Load.
            m_DisplayTimer.Interval = m_DisplayPollingInterval;
            m_DisplayTimer.Tick += new EventHandler(DisplayTimer_Tick);

        }
        private void DisplayTimer_Tick(Object theSender, EventArgs e)
        {
            Display_Form();
        }
        #endregion



        #region Send Command to HF-AUTO

        private void B_ANT1_Click(object sender, EventArgs e)
        {
            Send_HFAUTO_Command("ANT1");
        }
        private void B_ANT2_Click(object sender, EventArgs e)
        {
            Send_HFAUTO_Command("ANT2");
        }
        private void B_ANT3_Click(object sender, EventArgs e)
        {
            Send_HFAUTO_Command("ANT3");
        }

        private void B_BYPASS_Click(object sender, EventArgs e)
        {
            Send_HFAUTO_Command("BYPASS");
        }
        private void B_MANUAL_Click(object sender, EventArgs e)
        {
            Send_HFAUTO_Command("MANUAL");
        }
        private void B_AUTO_Click(object sender, EventArgs e)
        {
            Send_HFAUTO_Command("AUTO");
        }

        private void B_OPERATE_Click(object sender, EventArgs e)
        {
            Send_HFAUTO_Command("OPERATE");
        }
        private void B_STANDBY_Click(object sender, EventArgs e)
        {
            Send_HFAUTO_Command("STANDBY");
        }

        private void Send_HFAUTO_Command(string theCommand)
        {
            
            // For "ANT1" this builds an EXT_CMD root element, with XML_AddElement adding a CMD
            // element that holds ANT1.
            var L_Document = Encode_XML_Document(C_EXT_CMD, C_CMD, theCommand);
            Send_XML_Document(L_Document);
        }

        private void Send_XML_Document(XmlDocument theXmlDocument)
        {
            string L_Msg = theXmlDocument.OuterXml;

            // Sends the outer XML text of the whole document; when the network has not started,
            // the command is dropped without notice.
            if (m_XCVR != null) m_XCVR.Send(L_Msg);
        }

        private XmlDocument Encode_XML_Document(string theDocumentName, string theElementName, string theElementValue)
        {
            // Create an empty XML Document
            XmlDocument L_Document = XML.XML_CreateDocument("", "");
            XmlElement L_Element;
            // The first appended element becomes the document root, so each command document has
            // exactly one root named by theDocumentName.
            L_Element = L_Document.CreateElement(theDocumentName);

            // Append the Element to the document
            L_Document.AppendChild(L_Element);

            XML.XML_AddElement(L_Document, L_Element, theElementName, theElementValue);

            return L_Document;
        }


        #endregion
    }
}
