/*
 * SSDP discovery client. Start binds one UDP socket per IPv4 address of the Ethernet and Wi-Fi
 * interfaces, joins the SSDP multicast group on each, and runs a background thread per socket.
 * Each thread parses incoming datagrams as HTTP and reports single-part 200 responses to the
 * listener. TriggerSearch multicasts an M-SEARCH from every socket, and Stop closes the sockets
 * and joins the threads. Start, TriggerSearch and Stop are synchronized on the instance, and a
 * non-empty m_threads marks the server as running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldelio.Comm.intern.Http.Element;
using System.IO;
using Seldelio.Comm.intern.Http;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;

namespace Seldelio.Comm.intern.Ssdp
{
    public class SSDPServer
    {
        public const int DEFAULT_SERVER_PORT = 1900;
        private const String STR_PORT_OUT_OF_RANGE = "Port out of range 0..65535: ";
        private const String STR_SERVER_ALREADY_RUNNING = "Server already running!";
        private const String STR_NO_IP_ADDRESS_ASSIGNED = "No IP address assigned!";
        private const String PROPERTY_IP_VERSION = "ip.version";
        private const String SSDP_IP_4 = "239.255.255.250";
        private const String PORT_SEPARATOR = ":";
        private const String SSDP_DISCOVER_STRING = "\"ssdp:discover\"";
        private const String DEFAULT_MX = "3";

        private const String THREAD_NAME = "UPnP-Server";

        private static byte[] NEW_LINE = { 0x0D, 0x0A };

        /// <summary>
        /// Handles one parsed datagram. Only status 200 with exactly one part is forwarded,
        /// together with the sender address captured on arrival and that part's header properties.
        /// </summary>
        private class HTTPDocumentReceiver : IHTTPDocumentReceiver
        {
            private IPAddress m_ipAddress;
            private OnDiscover m_ssdpListener;

            public HTTPDocumentReceiver(IPAddress ipAddress, OnDiscover ssdpListener)
            {
                m_ipAddress = ipAddress;
                m_ssdpListener = ssdpListener;
            }

            public void OnHTTPDocumentReceived(TcpClient tcpClient, HTTPHeader header, IDictionary<String, HTTPPart> data)
            {
                if (header.GetStatus().Equals(HTTPHeaderStatus.STATUS_200))
                {
                    if (data.Count == 1)
                    {
                        IEnumerator<HTTPPart> iter = data.Values.GetEnumerator();
                        iter.MoveNext();
                        m_ssdpListener.Invoke(m_ipAddress, iter.Current.GetProperties());
                    }
                }
            }
        }
        public delegate void OnDiscover(IPAddress address, IDictionary<String, String> properties);

        /// <summary>
        /// One receive thread and one socket per usable local address; m_udpClients shrinks as
        /// threads end.
        /// </summary>
        private List<Thread> m_threads = new List<Thread>();
        private List<UdpClient> m_udpClients = new List<UdpClient>();
        /// <summary>
        /// Port the M-SEARCH is sent to; the sockets themselves bind to 55444.
        /// </summary>
        private int m_port;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void TriggerSearch(TargetType targetType)
        {
            // With no running threads there is no socket, so the search is skipped silently.
            if (m_threads.Count == 0) return;

            HTTPHeader searchHeader = new HTTPHeader();
            searchHeader.SetType(HTTPHeaderType.M_SEARCH);
            searchHeader.SetURI("*");

            HTTPPart searchPart = new HTTPPart();
            IDictionary<String, String> searchProperties = new Dictionary<String, String>();
            // HOST names the multicast group and port, MAN marks a discovery request, MX is the
            // maximum response delay in seconds under SSDP, and ST carries the search target.
            searchProperties[HTTPAttribute.HOST.GetAttribute()] = SSDP_IP_4 + PORT_SEPARATOR + m_port;
            searchProperties[HTTPAttribute.MAN.GetAttribute()] = SSDP_DISCOVER_STRING;
            searchProperties[HTTPAttribute.MX.GetAttribute()] = DEFAULT_MX;
            searchProperties[HTTPAttribute.ST.GetAttribute()] = targetType.GetTypeString();
            searchPart.SetProperties(searchProperties);
            searchPart.SetContent(NEW_LINE);

            byte[] bytes = HTTPWriter.ToBytes(null, searchHeader, AttachmentType.MIME, ConnectionType.CLOSE, searchPart);
            foreach (UdpClient udpClient in m_udpClients)
            {
                udpClient.Send(bytes, bytes.Length, SSDP_IP_4, m_port);
            }
        }

        public void Start(TargetType targetType, OnDiscover upnpListener)
        {
            this.Start(targetType, upnpListener, DEFAULT_SERVER_PORT);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Start(TargetType targetType, OnDiscover ssdpListener, int port)
        {
            // A second Start without Stop throws. A Start that bound no socket leaves m_threads
            // empty and can be repeated.
            if (m_threads.Count > 0)
                throw new IOException(STR_SERVER_ALREADY_RUNNING);

            m_port = port;

            List<IPAddress> ips = new List<IPAddress>();
            // Takes only IPv4 unicast addresses of Ethernet and Wi-Fi interfaces; loopback and
            // other interface types are skipped.
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ||
                    networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    foreach (UnicastIPAddressInformation addressInformation in networkInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (addressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            ips.Add(addressInformation.Address);
                        }
                    }
                }
            }

            if (ips.Count == 0)
            {
                SimpleLogger.log.WriteLine(STR_NO_IP_ADDRESS_ASSIGNED);
                throw new IOException(STR_NO_IP_ADDRESS_ASSIGNED);
            }

            foreach (IPAddress ip in ips)
            {
                SimpleLogger.log.WriteLine("Discovering on address: " + ip);
                UdpClient udpClient = new UdpClient();
                try
                {                    
                    // With a fixed local port, unicast replies to an M-SEARCH sent from this
                    // socket come back to it. An address that cannot be bound or cannot join the
                    // group is skipped silently.
                    udpClient.Client.Bind(new IPEndPoint(ip, 55444));
                    udpClient.JoinMulticastGroup(IPAddress.Parse(SSDP_IP_4));
                }
                catch (System.Exception)
                {
                    continue;
                }
                m_udpClients.Add(udpClient);

                // Declared inside the loop, so each delegate captures its own flag. Start waits
                // below until the new thread is about to call Receive.
                bool starting = true;
                ThreadStart discoverLoop = delegate
                {
                    try
                    {
                        while (true)
                        {
                            try
                            {
                                IPEndPoint ipExpoint = new IPEndPoint(IPAddress.Any, m_port);
                                starting = false;
                                // Receive overwrites ipExpoint with the sender's endpoint, and
                                // that address goes to the listener.
                                byte[] bytes = udpClient.Receive(ref ipExpoint);
                                HTTPReader processor = new HTTPReader(null, new HTTPDocumentReceiver(ipExpoint.Address, ssdpListener));
                                processor.ProcessBytes(bytes, bytes.Length);
                                processor.EndProcessingBytes();
                            }
                            catch (IOException)
                            {
                                Thread.Sleep(1);
                            }
                        }                        
                    }
                    catch (System.Exception)
                    {

                    }
                    // Repeats Stop's drop and close and ignores their exceptions, because the
                    // socket may already be closed.
                    try
                    {
                        udpClient.DropMulticastGroup(IPAddress.Parse(SSDP_IP_4));
                    }
                    catch (System.Exception)
                    {

                    }
                    try
                    {
                        udpClient.Close();
                    }
                    catch (System.Exception)
                    {

                    }
                    m_udpClients.Remove(udpClient);
                };
                Thread thread = new Thread(discoverLoop);
                thread.Name = THREAD_NAME;
                thread.IsBackground = true;
                thread.Start();
                m_threads.Add(thread);

                while (starting)
                {
                    Thread.Sleep(1);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Stop()
        {
            if (m_threads.Count == 0)
                return;

            // Iterates a copy because ending threads remove their own client from m_udpClients.
            foreach (UdpClient udpClient in new List<UdpClient>(m_udpClients))
            {
                try
                {
                    udpClient.DropMulticastGroup(IPAddress.Parse(SSDP_IP_4));
                }
                catch (System.Exception)
                {

                }
                try
                {
                    udpClient.Close();
                }
                catch (System.Exception)
                {

                }
            }
            m_udpClients.Clear();

            // Closing the sockets unblocks Receive, Interrupt covers a thread sleeping in the
            // retry path, and Join waits until each thread has exited.
            foreach (Thread t in m_threads)
            {
                t.Interrupt();
                try
                {
                    t.Join();
                }
                catch (ThreadInterruptedException)
                {

                }
            }
            m_threads.Clear();
        }
    }
}
