/*
 * Each test builds a MasterServer for one host, calls check(), then reads its ListViewItem:
 * subitem 1 holds the address, subitem 2 the time or ERROR.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace TeeworldsMasterServerPinger
{
    public class MasterServerTests
    {
        [Fact]
        public void an_answering_server_shows_its_address_and_a_time_in_ms()
        {
            MasterServerStandIn standin = new MasterServerStandIn();
            // The thread is a background thread, so the endless run() loop cannot keep the test
            // process alive.
            new Thread(standin.run) { IsBackground = true }.Start();
            MasterServer ms = new MasterServer("127.0.0.1");

            ms.check();

            Assert.Equal("127.0.0.1", ms.getListViewItem().SubItems[1].Text);
            Assert.Matches("^[0-9]+$", ms.getListViewItem().SubItems[2].Text);
        }

        [Fact]
        public void a_server_with_nothing_on_8300_or_that_never_replies_shows_its_address_and_error()
        {
            MasterServer ms = new MasterServer("127.0.0.2");

            ms.check();

            Assert.Equal("127.0.0.2", ms.getListViewItem().SubItems[1].Text);
            Assert.Equal("ERROR", ms.getListViewItem().SubItems[2].Text);

            using (UdpClient silent = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.3"), 8300)))
            {
                MasterServer unanswered = new MasterServer("127.0.0.3");

                unanswered.check();

                Assert.Equal("ERROR", unanswered.getListViewItem().SubItems[2].Text);
            }
        }

        [Fact]
        public void a_name_that_does_not_resolve_shows_no_address()
        {
            MasterServer ms = new MasterServer("master.invalid");

            ms.check();

            // The reserved .invalid top-level domain never resolves, so the address column shows
            // NO ADDRESS.
            Assert.Equal("NO ADDRESS", ms.getListViewItem().SubItems[1].Text);
        }
    }
}
