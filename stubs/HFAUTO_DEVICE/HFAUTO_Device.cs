// STAND-IN: a plain stand-in for the HF-AUTO antenna tuner, which these machines lack, so that
// HFAUTO_REMOTE can be run end to end. It keeps an antenna (1 to 3) and a mode, sends them as one
// <HFAUTO> status packet once a second and after each command, and takes <EXT_CMD> commands; the
// other status fields are plain fixed values. No tuning is done.
namespace HFAUTO_DEVICE
{
    using System;
    using System.Threading;
    using System.Xml;
    using TCPIP_LIB;
    using XML_LIB;

    class HFAUTO_Device
    {
        private static readonly String[] c_AntennaNames = { "", "DIPOLE", "VERTICAL", "LOOP" };
        private static readonly Object m_Lock = new Object();
        private static UDP_XCVR_GROUP m_XCVR;
        private static Int32 m_Antenna = 1;
        private static String m_Mode = "MANUAL";

        /// <summary>
        /// HFAUTO_DEVICE.exe REMOTE_ADDRESS:PORT COMMAND_PORT, e.g. 127.0.0.1:12030 12031.
        /// </summary>
        static Int32 Main(String[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: HFAUTO_DEVICE.exe REMOTE_ADDRESS:PORT COMMAND_PORT");
                return 1;
            }
            m_XCVR = new UDP_XCVR_GROUP(args[0], args[1], Receive_Command, false, true);
            m_XCVR.Start();
            Console.WriteLine("HF-AUTO stand-in: status to {0}, commands on port {1}", args[0], args[1]);
            while (true)
            {
                Send_Status();
                Thread.Sleep(1000);
            }
        }

        private static Int32 Receive_Command(String thePacket)
        {
            String command = "";
            XmlDocument document = new XmlDocument();
            try
            {
                document.LoadXml(thePacket);
                if (document.DocumentElement.Name == "EXT_CMD")
                {
                    command = XML.XML_GetDescendantValue(ref document, "CMD");
                }
            }
            catch (XmlException)
            {
            }

            lock (m_Lock)
            {
                switch (command)
                {
                    case "ANT1":
                    case "ANT2":
                    case "ANT3":
                        m_Antenna = command[3] - '0';
                        break;
                    case "BYPASS":
                    case "MANUAL":
                    case "AUTO":
                        m_Mode = command;
                        break;
                    case "OPERATE":
                    case "STANDBY":
                        break;
                    default:
                        Console.WriteLine("ignored: {0}", thePacket);
                        return 0;
                }
                Console.WriteLine("command: {0}", command);
            }
            Send_Status();
            return 0;
        }

        private static void Send_Status()
        {
            XmlDocument document = XML.XML_CreateDocument("", "");
            XmlElement status = document.CreateElement("HFAUTO");
            document.AppendChild(status);
            lock (m_Lock)
            {
                XML.XML_AddElement(document, status, "CAT_FREQ", "14074000");
                XML.XML_AddElement(document, status, "CAT_SRC", "STAND-IN");
                XML.XML_AddElement(document, status, "ATU_ANT_NR", m_Antenna.ToString());
                XML.XML_AddElement(document, status, "ATU_OPER_MODE", m_Mode);
                XML.XML_AddElement(document, status, "ATU_CAP", "100");
                XML.XML_AddElement(document, status, "ATU_IND", "20");
                XML.XML_AddElement(document, status, "ATU_FREQ", "14074");
                XML.XML_AddElement(document, status, "ATU_PWR_MAX", "0");
                XML.XML_AddElement(document, status, "ATU_PWR_PEAK", "0");
                XML.XML_AddElement(document, status, "ATU_PWR", "0");
                XML.XML_AddElement(document, status, "ATU_SWR", "1");
                XML.XML_AddElement(document, status, "ATU_SWR_AVG", "1");
                XML.XML_AddElement(document, status, "ATU_ANT_NAME", c_AntennaNames[m_Antenna]);
                XML.XML_AddElement(document, status, "ATU_BAND", "20M");
                XML.XML_AddElement(document, status, "ATU_ANT_SEL_METHOD", "REMOTE");
                m_XCVR.Send(document.OuterXml);
            }
        }
    }
}
