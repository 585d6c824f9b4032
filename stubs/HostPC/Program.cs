// Stand-in for the Host PC server, as a process: answers on the given address and port until it
// is killed (see HostPCServer.cs for the site folder).
//   mono HostPC.exe --data <site folder> [--address 127.0.0.2] [--port 695]
using System;
using System.Net;
using System.Threading;

namespace HostPC
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string folder = null, address = "127.0.0.2";
            int port = 695;
            bool ok = args.Length % 2 == 0;
            for (int i = 0; ok && i < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": folder = args[i + 1]; break;
                    case "--address": address = args[i + 1]; break;
                    case "--port": ok = int.TryParse(args[i + 1], out port); break;
                    default: ok = false; break;
                }
            }
            IPAddress ip;
            if (!ok || folder == null || !IPAddress.TryParse(address, out ip))
            {
                Console.Error.WriteLine("usage: HostPC --data <site folder> [--address 127.0.0.2] [--port 695]");
                return 2;
            }
            new HostPCServer(folder, ip, port).Start();
            Console.WriteLine("Host PC stand-in on " + address + ":" + port + ", site data in " + folder);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
