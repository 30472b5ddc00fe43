// Starts one of the local stand-ins of servers that can't be had here, by name.
using System;
using System.Threading;

namespace StubServers
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "update")
            {
                int port = args.Length >= 3 ? int.Parse(args[2]) : 8090;
                new UpdateServer(args[1], port).Start();
                Console.WriteLine("update server on http://127.0.0.1:{0}/ serving {1}", port, args[1]);
                Thread.Sleep(Timeout.Infinite);
            }
            if (args.Length >= 3 && args[0] == "icas")
            {
                int port = args.Length >= 4 ? int.Parse(args[3]) : 8091;
                new IcasServer(port, args[1], args[2], args.Length >= 5 ? args[4] : null).Start();
                Console.WriteLine("ICAS service on http://127.0.0.1:{0}/ for {1}", port, args[1]);
                Thread.Sleep(Timeout.Infinite);
            }
            Console.Error.WriteLine("usage: StubServers.exe update <folder> [port]");
            Console.Error.WriteLine("       StubServers.exe icas <e-mail> <password> [port] [data.json]");
            return 1;
        }
    }
}
