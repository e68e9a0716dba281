// Stand-in for the game's server: starts it on 127.0.0.1 (port 5080, or the one given) with the data
// file beside the program, and prints each request until it is stopped.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            using (Server server = new Server(Path.Combine(AppContext.BaseDirectory, "data.json"), port))
            {
                Console.WriteLine("game server stand-in listening at " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
