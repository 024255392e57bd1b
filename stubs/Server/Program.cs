// Stand-in for the game's servers (resource, login, game and chat servers): a plain stand-in, not a game server.
// It speaks the client's framing ([u16 magic 0x7FAB][u16 id][i32 len][protobuf body], big-endian) with the
// project's own message classes, and answers each request a job sends from a small in-memory state.
// usage: Server <httpPort> <loginPort> <gamePort> <chatPort> [playerLimit] [hh:mm]   (all on 127.0.0.1; past the limit a
// login waits in line; with a time of day, the stand-in's clock starts from it: Players.cs)
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using ProtoBuf;

namespace StandInServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int[] ports = args.Take(5).Select(int.Parse).ToArray();
            if (ports.Length < 4 || args.Length > 6) { Console.Error.WriteLine("usage: Server <http> <login> <game> <chat> [playerLimit] [hh:mm]"); return 2; }
            var server = new GameServer(ports[0], ports[1], ports[2], ports[3], ports.Length > 4 ? ports[4] : 0);
            if (args.Length > 5) server.State.Shift = DateTime.Today + TimeSpan.Parse(args[5]) - DateTime.Now;
            server.Start();
            Console.WriteLine("stand-in server: http {0}, login {1}, game {2}, chat {3} on 127.0.0.1", ports[0], ports[1], ports[2], ports[3]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
