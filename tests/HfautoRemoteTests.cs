/*
 * xUnit tests that drive HFAUTO_Remote_Form end to end over loopback UDP. Each test first passes
 * INI lines to Setup.Folder, then builds the form and checks its controls, the journal, the saved
 * settings or the datagrams it sends. Packets to the form are sent as ASCII from plain UdpClient
 * sockets. Controls and private fields are looked up by their names, so renaming them in the form
 * breaks these tests.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using HFAUTO_REMOTE;
using Xunit;

namespace HFAUTO_TESTS
{
    /// <summary>
    /// What the HFAUTO_REMOTE program does, through the real form and its network on loopback.
    /// </summary>
    public class HfautoRemoteTests
    {
        /// <summary>
        /// One complete status packet: antenna 2, mode AUTO, SWR average 1.25. The second test
        /// edits it with string replacements, and "&gt;2&lt;" and "AUTO&lt;" each occur only once
        /// in it, in ATU_ANT_NR and ATU_OPER_MODE.
        /// </summary>
        private const String c_Status = "<HFAUTO><CAT_FREQ>14074000</CAT_FREQ><CAT_SRC>RIG</CAT_SRC><ATU_ANT_NR>2</ATU_ANT_NR>" +
            "<ATU_OPER_MODE>AUTO</ATU_OPER_MODE><ATU_CAP>120</ATU_CAP><ATU_IND>33</ATU_IND><ATU_FREQ>14074</ATU_FREQ>" +
            "<ATU_PWR_MAX>500</ATU_PWR_MAX><ATU_PWR_PEAK>95</ATU_PWR_PEAK><ATU_PWR>90</ATU_PWR><ATU_SWR>1.5</ATU_SWR>" +
            "<ATU_SWR_AVG>1.25</ATU_SWR_AVG><ATU_ANT_NAME>DIPOLE</ATU_ANT_NAME><ATU_BAND>20M</ATU_BAND>" +
            "<ATU_ANT_SEL_METHOD>BAND</ATU_ANT_SEL_METHOD></HFAUTO>";

        /// <summary>
        /// Each entry serves twice: as the button name suffix after "B_" and as the CMD text the
        /// button is expected to send.
        /// </summary>
        private static readonly String[] c_Commands = { "ANT1", "ANT2", "ANT3", "BYPASS", "MANUAL", "AUTO", "OPERATE", "STANDBY" };

        /// <summary>
        /// Port 0 lets the system pick an unused loopback port. The probe socket is closed when the
        /// using block ends, so the form can bind the number that is returned.
        /// </summary>
        private static Int32 FreePort()
        {
            using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            }
        }

        private static void SendTo(Int32 thePort, String thePacket)
        {
            using (UdpClient sender = new UdpClient())
            {
                Byte[] bytes = Encoding.ASCII.GetBytes(thePacket);
                sender.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, thePort));
            }
        }

        /// <summary>
        /// The text of the L_ATU_STATUS label, where the form shows its status.
        /// </summary>
        private static String Status(Form theForm)
        {
            return theForm.Controls["L_ATU_STATUS"].Text;
        }

        /// <summary>
        /// Before any packet arrives, the status label still has to come to start with "HFAUTO
        /// STATUS". PumpUntil keeps the form's messages running until that text appears.
        /// </summary>
        [Fact]
        public void Start_JournalsTheHeader_AndOpensWithTheButtonsAndTheStatus()
        {
            Setup.Folder("[Network]", "UDP_Receive=" + FreePort());
            using (HFAUTO_Remote_Form form = new HFAUTO_Remote_Form())
            {
                form.Show();
                Assert.Contains("===== ALS-1306 Begin Execution", Setup.JournalText());
                Assert.Equal("HFAUTO Remote", form.Text);
                foreach (String command in c_Commands)
                {
                    Assert.Equal(command, form.Controls["B_" + command].Text);
                }
                Assert.True(Setup.PumpUntil(() => Status(form).StartsWith("HFAUTO STATUS")));
                form.Close();
            }
        }

        [Fact]
        public void Status_APacketShowsItsValuesAndLightsItsButtons_AnotherRedraws_AndOthersAreIgnored()
        {
            // Three packets are traced. The first lights ANT2 and AUTO and leaves ANT1 at
            // ButtonFace. The second moves the lights to ANT3 and BYPASS, and AUTO returns to
            // ButtonFace. The third has a root other than HFAUTO and must leave the label
            // unchanged.
            Int32 port = FreePort();
            Setup.Folder("[Network]", "UDP_Receive=" + port);
            using (HFAUTO_Remote_Form form = new HFAUTO_Remote_Form())
            {
                form.Show();
                SendTo(port, c_Status);
                Assert.True(Setup.PumpUntil(() => Status(form).Contains("CAT FREQ=14074000")));
                Assert.Contains("ATU ANTENNA=DIPOLE", Status(form));
                // 1.25 is concatenated as a double, so the expected text uses the current
                // culture's decimal separator.
                Assert.Contains("SWR AVG=" + 1.25, Status(form));
                Assert.Equal(Color.LightGreen, form.Controls["B_ANT2"].BackColor);
                Assert.Equal(Color.LightGreen, form.Controls["B_AUTO"].BackColor);
                Assert.Equal(SystemColors.ButtonFace, form.Controls["B_ANT1"].BackColor);

                SendTo(port, c_Status.Replace(">2<", ">3<").Replace("AUTO<", "BYPASS<"));
                Assert.True(Setup.PumpUntil(() => Status(form).Contains("ATU MODE=BYPASS")));
                Assert.Equal(Color.LightGreen, form.Controls["B_ANT3"].BackColor);
                Assert.Equal(Color.LightGreen, form.Controls["B_BYPASS"].BackColor);
                Assert.Equal(SystemColors.ButtonFace, form.Controls["B_AUTO"].BackColor);

                String shown = Status(form);
                // A condition that is never true makes PumpUntil run for its full 500 limit. This
                // gives the form time to handle the packet before the label is compared.
                SendTo(port, "<OTHER><CAT_FREQ>1</CAT_FREQ></OTHER>");
                Setup.PumpUntil(() => false, 500);
                Assert.Equal(shown, Status(form));
                form.Close();
            }
        }

        [Fact]
        public void Commands_EachButtonSendsItsCommandToEveryBroadcastAddress()
        {
            // Two bound sockets play two tuners. The 5000 ms receive timeout makes a missing
            // datagram throw instead of hanging the test.
            using (UdpClient tuner1 = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (UdpClient tuner2 = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                tuner1.Client.ReceiveTimeout = tuner2.Client.ReceiveTimeout = 5000;
                // UDP_Broadcast and UDP_Broadcast.1 are separate keys, and both addresses must
                // receive every command.
                Setup.Folder("[Network]", "UDP_Receive=" + FreePort(),
                    "UDP_Broadcast=127.0.0.1:" + ((IPEndPoint)tuner1.Client.LocalEndPoint).Port,
                    "UDP_Broadcast.1=127.0.0.1:" + ((IPEndPoint)tuner2.Client.LocalEndPoint).Port);
                using (HFAUTO_Remote_Form form = new HFAUTO_Remote_Form())
                {
                    form.Show();
                    IPEndPoint from = null;
                    foreach (String command in c_Commands)
                    {
                        ((Button)form.Controls["B_" + command]).PerformClick();
                        String expected = "<EXT_CMD><CMD>" + command + "</CMD></EXT_CMD>";
                        // Each click must reach both tuners, in click order, as
                        // <EXT_CMD><CMD>name</CMD></EXT_CMD>.
                        Assert.Equal(expected, Encoding.ASCII.GetString(tuner1.Receive(ref from)));
                        Assert.Equal(expected, Encoding.ASCII.GetString(tuner2.Receive(ref from)));
                    }
                    form.Close();
                }
            }
        }

        [Fact]
        public void ConfigurationCheck_AnInvalidListIsShownAndJournaled_AndTheFormStillOpens()
        {
            // A comma-separated receive list is invalid. The constructor must show exactly one
            // message box and journal the error, yet the form must still open.
            Setup.Folder("[Network]", "UDP_Receive=" + FreePort() + "," + FreePort());
            HFAUTO_Remote_Form form = null;
            Assert.Equal(1, Setup.CloseMessageBoxes(() => form = new HFAUTO_Remote_Form()));
            using (form)
            {
                Assert.Contains("Validate Configuration", Setup.JournalText());
                Assert.Contains("Error Invalid Configuration", Setup.JournalText());
                form.Show();
                Assert.True(form.Visible);
                form.Close();
            }
        }

        [Theory]
        [InlineData("UDP_Receive=12030 12031", "UDP_Broadcast=127.0.0.1:12031 127.0.0.1:12032", 0)]
        [InlineData("UDP_Receive=12030", "UDP_Broadcast=127.0.0.1", 1)]
        public void ConfigurationCheck_ReceiveListIsPorts_AndBroadcastListIsAddressesWithPorts(String theReceive, String theBroadcast, Int32 theMessages)
        {
            Setup.Folder("[Network]", theReceive, theBroadcast);
            HFAUTO_Remote_Form form = null;
            Assert.Equal(theMessages, Setup.CloseMessageBoxes(() => form = new HFAUTO_Remote_Form()));
            form.Dispose();
            Assert.Equal(theMessages > 0, Setup.JournalText().Contains("Invalid Configuration"));
        }

        [Fact]
        public void NetworkSettings_TheNumberedKeysComeFirstInFileOrder_AndTheReceivePortDefaults()
        {
            Setup.Folder("[Network]", "UDP_Receive.2=12032", "UDP_Receive=12030", "UDP_Receive.1=12031",
                "UDP_Broadcast=127.0.0.1:1", "UDP_Broadcast.1=127.0.0.1:2");
            using (HFAUTO_Remote_Form form = new HFAUTO_Remote_Form())
            {
                Assert.Equal("12032 12031 12030", Setup.Field<String>(form, "m_RCVR_Port_List"));
                Assert.Equal("127.0.0.1:2 127.0.0.1:1", Setup.Field<String>(form, "m_XMTR_Address_List"));
            }

            // With no settings at all, the receive list falls back to 12030 and the broadcast list
            // is empty.
            Setup.Folder();
            using (HFAUTO_Remote_Form form = new HFAUTO_Remote_Form())
            {
                Assert.Equal("12030", Setup.Field<String>(form, "m_RCVR_Port_List"));
                Assert.Equal("", Setup.Field<String>(form, "m_XMTR_Address_List"));
            }
        }

        [Fact]
        public void Close_JournalsTheTrailer_StopsTheTimerAndTheNetwork_AndSavesTheForm()
        {
            // After Close, the display timer must be stopped and the trailer journaled.
            // Form.Width.6 and ConfigControl UpdateDateTime must also be in the settings file.
            Int32 port = FreePort();
            Setup.Folder("[Network]", "UDP_Receive=" + port);
            using (HFAUTO_Remote_Form form = new HFAUTO_Remote_Form())
            {
                form.Show();
                form.Close();
                Assert.False(Setup.Field<Timer>(form, "m_DisplayTimer").Enabled);
            }
            Assert.Contains("===== ALS-1306 End Execution", Setup.JournalText());
            Assert.NotEqual("", Setup.Saved("Display", "Form.Width.6"));
            Assert.NotEqual("", Setup.Saved("ConfigControl", "UpdateDateTime"));
            // Binding without address reuse fails while another socket still holds the port.
            // Reaching the end of this block therefore shows that the form's receiver was closed.
            using (UdpClient again = new UdpClient(new IPEndPoint(IPAddress.Any, port)))
            {
            }
        }

        [Fact]
        public void InheritedStdApp_SizeSavesTheSlot_AndF1ShowsTheButtonsToolTip()
        {
            // With CurrentSize=2, clicking B_SIZE must store the width under the key Form.Width.2.
            Setup.Folder("[Network]", "UDP_Receive=" + FreePort(), "[Display]", "CurrentSize=2");
            using (HFAUTO_Remote_Form form = new HFAUTO_Remote_Form())
            {
                form.Show();
                ((Button)form.Controls["B_SIZE"]).PerformClick();
                Assert.Equal(form.Width.ToString(), Setup.Saved("Display", "Form.Width.2"));

                // The help string for B_ANT1 is the text that F1 shows for that button.
                HelpProvider help = Setup.Field<HelpProvider>(form, "m_HelpProvider");
                Assert.Equal("Select ANT1", help.GetHelpString(form.Controls["B_ANT1"]));
                form.Close();
            }
        }
    }
}
