/*
 * Measures the round-trip time to one named host and shows the result in a three-column list row
 * that it owns. The constructor fills the row with the hostname and "-" placeholders. check()
 * resolves the name, writes the first address into the second column, sends a fixed 14-byte UDP
 * datagram to port 8300, and writes either the elapsed milliseconds or ERROR into the third. The
 * row object is handed out once, so later check() calls update it in place.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;

namespace TeeworldsMasterServerPinger
{
    class MasterServer
    {
        private ListViewItem listviewitem;
        private string hostname;

        public MasterServer(string hostname)
        {
            this.hostname = hostname;
            // Columns are hostname, resolved address and ping.
            listviewitem = new ListViewItem(new String[] { this.hostname, "-", "-" });
        }

        public void check()
        {
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(hostname);

                if (addresses.Length == 0) {
                    listviewitem.SubItems[1].Text = "NO ADDRESS";
                }
                else {
                    listviewitem.SubItems[1].Text = addresses[0].ToString();
                    // Only the first address is used, over a socket of its own family; any send
                    // or receive failure, or no reply within a second, shows ERROR.
                    using (Socket socket = new Socket(addresses[0].AddressFamily, SocketType.Dgram, ProtocolType.Udp) { ReceiveTimeout = 1000 })
                    using (UdpClient udpclient = new UdpClient(addresses[0].AddressFamily) { Client = socket })
                    {
                        try
                        {
                            Stopwatch stopwatch = new Stopwatch();
                            IPEndPoint endpoint = new IPEndPoint(IPAddress.Any, 0);
                            // Connecting sets the default destination, which lets Send be called
                            // without an endpoint.
                            udpclient.Connect(new IPEndPoint(addresses[0], 8300));
                            // Timing covers both the send and the blocking receive. Any datagram
                            // that arrives ends it, since the reply's content is never inspected.
                            stopwatch.Start();
                            udpclient.Send(new Byte[] { 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 0x63, 0x6f, 0x75, 0x32 }, 14);
                            udpclient.Receive(ref endpoint);
                            stopwatch.Stop();

                            listviewitem.SubItems[2].Text = stopwatch.ElapsedMilliseconds.ToString();
                        }
                        catch (Exception)
                        {
                            listviewitem.SubItems[2].Text = "ERROR";
                        }                      
                    }
                }
            }
            catch (Exception)
            {
                // A lookup failure leaves the ping column as it was, either "-" or the result of
                // an earlier check.
                listviewitem.SubItems[1].Text = "NO ADDRESS";
            }
        }

        /// <summary>
        /// The same instance is returned on every call, so results from check() appear wherever the
        /// row was added.
        /// </summary>
        public ListViewItem getListViewItem()
        {
            return listviewitem;
        }
    }
}
