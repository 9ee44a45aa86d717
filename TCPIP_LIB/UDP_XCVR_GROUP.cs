namespace TCPIP_LIB
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using CONV_LIB;

    /// <summary>
    /// A group of UDP sockets: one sender to every transmit address, and one receiver on every
    /// receive port, each handing its datagrams as text to the callback on a background thread.
    /// </summary>
    public class UDP_XCVR_GROUP
    {
        #region --- DECLARATIONS ---
        private List<IPEndPoint> m_XmtrAddresses = new List<IPEndPoint>();
        private List<Int32> m_RcvrPorts = new List<Int32>();
        private List<UdpClient> m_Rcvrs = new List<UdpClient>();
        private UdpClient m_Xmtr = new UdpClient();
        private Func<String, Int32> m_Callback;
        private Boolean m_ReuseAddress;
        #endregion // DECLARATIONS

        #region --- METHODS ---
        /// <summary>
        /// The lists are space separated: "a.b.c.d:port ..." and "port ...".
        /// </summary>
        public UDP_XCVR_GROUP(String theXmtrAddressList, String theRcvrPortList, Func<String, Int32> theCallback, Boolean theBroadcast, Boolean theReuseAddress)
        {
            // An entry that does not parse is left out, so an invalid list starts with fewer
            // sockets instead of failing.
            IPAddress ip;
            Int32 port;
            foreach (String address in theXmtrAddressList.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                String[] parts = address.Split(':');
                if (parts.Length == 2 && IPAddress.TryParse(parts[0], out ip) && Int32.TryParse(parts[1], out port))
                {
                    m_XmtrAddresses.Add(new IPEndPoint(ip, port));
                }
            }
            foreach (String rcvrPort in theRcvrPortList.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (Int32.TryParse(rcvrPort, out port))
                {
                    m_RcvrPorts.Add(port);
                }
            }
            m_Callback = theCallback;
            m_Xmtr.EnableBroadcast = theBroadcast;
            m_ReuseAddress = theReuseAddress;
        }

        public void Start()
        {
            foreach (Int32 port in m_RcvrPorts)
            {
                UdpClient rcvr = new UdpClient();
                // With reuse, other programs may listen on the same port too.
                rcvr.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, m_ReuseAddress);
                rcvr.Client.Bind(new IPEndPoint(IPAddress.Any, port));
                m_Rcvrs.Add(rcvr);
                new Thread(Receive) { IsBackground = true }.Start(rcvr);
            }
        }

        public void Send(String theMessage)
        {
            Byte[] bytes = Conv.StringToBytes(theMessage);
            foreach (IPEndPoint address in m_XmtrAddresses)
            {
                m_Xmtr.Send(bytes, bytes.Length, address);
            }
        }

        public void Stop()
        {
            foreach (UdpClient rcvr in m_Rcvrs)
            {
                rcvr.Close();
            }
            m_Rcvrs.Clear();
            m_Xmtr.Close();
        }

        /// <summary>
        /// Hands each datagram to the callback until Stop closes the socket.
        /// </summary>
        private void Receive(Object theRcvr)
        {
            UdpClient rcvr = (UdpClient)theRcvr;
            IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
            try
            {
                while (true)
                {
                    m_Callback(Conv.BytesToString(rcvr.Receive(ref sender)));
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
        #endregion // METHODS
    }
}
