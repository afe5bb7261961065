// Stand-in for the Network Manager server: starts NetworkManagerServer and runs until the process is ended.
using System;
using System.Threading;

namespace NetworkManagerStandIn
{
    public static class Program
    {
        public static void Main()
        {
            var server = new NetworkManagerServer();
            server.Start();
            Console.WriteLine("Network Manager stand-in: SOAP at http://127.0.0.1:9090/cxf/services/NetworkManager, tunnelling at http://127.0.0.1:8082/SOAPTunneling/0/{va}/0/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
