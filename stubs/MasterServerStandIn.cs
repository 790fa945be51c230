// A plain stand-in for the game's master server, which no machine here reaches: it is not the
// real server. It listens on UDP 127.0.0.1:8300 and answers every datagram with a datagram to
// its sender, so that MasterServer.check() can time a reply. Run it by itself with
// "mcs stubs/MasterServerStandIn.cs && mono stubs/MasterServerStandIn.exe".
using System;
using System.Net;
using System.Net.Sockets;

namespace TeeworldsMasterServerPinger
{
    class MasterServerStandIn
    {
        private UdpClient udpclient;

        public MasterServerStandIn()
        {
            // Bound here, so that a datagram sent once the constructor returns is not lost.
            udpclient = new UdpClient(new IPEndPoint(IPAddress.Loopback, 8300));
        }

        public void run()
        {
            while (true)
            {
                IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                Byte[] request = udpclient.Receive(ref sender);
                udpclient.Send(request, request.Length, sender);
            }
        }

        static void Main()
        {
            Console.WriteLine("Master server stand-in answering on UDP 127.0.0.1:8300");
            new MasterServerStandIn().run();
        }
    }
}
