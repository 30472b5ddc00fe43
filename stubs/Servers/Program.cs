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
            Console.Error.WriteLine("usage: StubServers.exe update <folder> [port]");
            return 1;
        }
    }
}
