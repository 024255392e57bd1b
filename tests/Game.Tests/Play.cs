using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Text;
using System.Threading;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    /// <summary>A run of the program as the README gives it: the server stand-in in this process, and the start
    /// as a program of its own (its engine and the game's singletons are process-wide) over a copy of the
    /// repository's Assets, driven by the start's typed commands. Dispose ends both.</summary>
    public sealed class Play : IDisposable
    {
        public readonly StandInServer.GameServer Server;
        readonly string temp;
        readonly Process program;
        readonly StringBuilder log = new StringBuilder();
        readonly bool ownServer;

        /// <summary>With a server, a second run of the program against it (as a player starting the game again);
        /// that server is left running on Dispose.</summary>
        public Play(StandInServer.GameServer server = null)
        {
            ownServer = server == null;
            int[] ports = Enumerable.Range(0, 4).Select(_ => FreePort()).ToArray();
            Server = server ?? new StandInServer.GameServer(ports[0], ports[1], ports[2], ports[3]);
            if (ownServer) Server.Start();
            temp = Path.Combine(Path.GetTempPath(), "play-test-" + Guid.NewGuid().ToString("N"));
            string assets = Assets(temp, Server.HttpPort);
            var info = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                UseShellExecute = false, WorkingDirectory = temp,
            };
            foreach (string arg in new[] { "exec", Path.Combine(AppContext.BaseDirectory, "Start.dll"), Path.Combine(temp, "persistent"), assets })
                info.ArgumentList.Add(arg);
            program = Process.Start(info);
            program.ErrorDataReceived += (o, e) => { lock (log) if (e.Data != null) log.AppendLine(e.Data); };
            program.BeginErrorReadLine();
            WaitFor("UI/UI_Login/Root/Panel/BtnStartGame");
        }

        public void Dispose()
        {
            try
            {
                program.StandardInput.WriteLine("quit");
                if (!program.WaitForExit(5000)) program.Kill(true);
            }
            catch (Exception) { }
            if (ownServer) Server.Stop();
            try { Directory.Delete(temp, true); } catch (IOException) { }
        }

        /// <summary>The program's log (its standard error) so far.</summary>
        public string Log() { lock (log) return log.ToString(); }

        /// <summary>The README's example run: a new account, a new role, the map's HUD.</summary>
        public void ToMap(string account = "alice", string role = "Hero1")
        {
            Do("click UI/UI_Login/Root/Panel/BtnLogin");
            WaitFor("UI/UI_LoginAccount/Root/Panel/BtnLogin");
            Do("type UI/UI_LoginAccount/Root/Panel/InputAccount " + account);
            Do("click UI/UI_LoginAccount/Root/Panel/BtnLogin");
            Do("click UI/UI_Login/Root/Panel/BtnStartGame");
            WaitFor("UI/UI_ChangeProfile/Root/Panel/Anchor_B/NameGroup/Input");
            Do("type UI/UI_ChangeProfile/Root/Panel/Anchor_B/NameGroup/Input " + role);
            Do("click UI/UI_ChangeProfile/Root/Panel/Anchor_B/NameGroup/Image_Button_OK");
            WaitFor("UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/LabelRoleName", 60);
        }

        /// <summary>An account made before logs in again and starts the role the role screen offers.</summary>
        public void StartAgain(string account = "alice")
        {
            Do("click UI/UI_Login/Root/Panel/BtnLogin");
            WaitFor("UI/UI_LoginAccount/Root/Panel/BtnLogin");
            Do("type UI/UI_LoginAccount/Root/Panel/InputAccount " + account);
            Do("click UI/UI_LoginAccount/Root/Panel/BtnLogin");
            Do("click UI/UI_Login/Root/Panel/BtnStartGame");
            WaitFor("UI/UI_ChangeProfile/Root/Panel/Anchor_B/Image_Button_GameStart");
            Do("click UI/UI_ChangeProfile/Root/Panel/Anchor_B/Image_Button_GameStart");
        }

        /// <summary>One typed command of the start, and what it printed. The start prints its usage line for a
        /// command it does not know ("?"), which marks the end of the command's output.</summary>
        public string Command(string line)
        {
            program.StandardInput.WriteLine(line);
            program.StandardInput.WriteLine("?");
            var sb = new StringBuilder();
            string got;
            while ((got = program.StandardOutput.ReadLine()) != null && !got.StartsWith("commands: "))
                sb.AppendLine(got);
            Assert.True(got != null, "the program ended:\n" + Log());
            return sb.ToString();
        }

        /// <summary>One typed command that must print nothing (no missing object).</summary>
        public void Do(string line) { Assert.Equal("", Command(line)); }

        /// <summary>The screen: the start's dump.</summary>
        public string Dump() { return Command("dump"); }

        /// <summary>Whether an object is on the screen (active, under a UI root).</summary>
        public bool Shown(string path) { return Shown(Dump(), path); }

        static bool Shown(string dump, string path)
        {
            foreach (string l in dump.Split('\n'))
                if (l.TrimEnd('\r') == path || l.StartsWith(path + " = \"")) return true;
            return false;
        }

        /// <summary>The text of a label on the screen, or null.</summary>
        public string Label(string path)
        {
            foreach (string l in Dump().Split('\n'))
                if (l.StartsWith(path + " = \"")) return l.TrimEnd('\r').Substring(path.Length + 4).TrimEnd('"');
            return null;
        }

        public void WaitFor(string path, double seconds = 30)
        {
            Until(() => Shown(path), seconds, "no " + path);
        }

        /// <summary>Lets the program run until the condition holds (or fails after the seconds).</summary>
        public void Until(Func<bool> done, double seconds = 30, string what = "timed out")
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.UtcNow < until, what + "; the screen:\n" + Dump() + "\nthe log:\n" + Log());
                Command("wait 0.3");
            }
        }

        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>The repository's Assets, with Ini.txt's resource_url pointed at this test's server.</summary>
        static string Assets(string temp, int httpPort, [System.Runtime.CompilerServices.CallerFilePath] string file = null)
        {
            string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", "..", "Assets"));
            string assets = Path.Combine(temp, "Assets"), streaming = Path.Combine(assets, "StreamingAssets");
            Directory.CreateDirectory(streaming);
            foreach (var name in new[] { "Resources", "Scenes" })
                Directory.CreateSymbolicLink(Path.Combine(assets, name), Path.Combine(repo, name));
            foreach (var name in new[] { "Config", "Lua" })
                Directory.CreateSymbolicLink(Path.Combine(streaming, name), Path.Combine(repo, "StreamingAssets", name));
            File.Copy(Path.Combine(repo, "StreamingAssets", "md5.txt"), Path.Combine(streaming, "md5.txt"));
            string ini = File.ReadAllText(Path.Combine(repo, "StreamingAssets", "Ini.txt"));
            int at = ini.IndexOf("http://127.0.0.1:");
            int end = ini.IndexOf('/', at + "http://".Length);
            File.WriteAllText(Path.Combine(streaming, "Ini.txt"), ini.Substring(0, at) + "http://127.0.0.1:" + httpPort + ini.Substring(end));
            return assets;
        }

        /// <summary>A second player, as another program would be: a plain client of the protocol that logs an
        /// account in, makes a role and enters the game on the game link (and, with chat, the chat link), then
        /// sends requests and reads what comes back.</summary>
        public sealed class Client : IDisposable
        {
            readonly Dictionary<string, Link> links = new Dictionary<string, Link>();
            public int RoleId;

            public Client(StandInServer.GameServer server, string account, string role, bool chat = false)
            {
                using (var login = new Link(server.LoginPort))
                {
                    login.Send(MsgIdEnum.MSG_LOGIN_LS, new LoginLsRequest { win_login_info = new WinLoginDto { account_name = account, password = "1" } });
                    var ls = login.Read<LoginLsResultPush>(MsgIdEnum.PUSH_LOGIN_LS_RESULT);
                    var game = links["game"] = new Link(server.GamePort);
                    game.Send(MsgIdEnum.MSG_LOGIN_GS, new LoginGsRequest { account_id = ls.account_id, identifying_code = ls.identifying_code });
                    game.Read<LoginGsResponse>(MsgIdEnum.MSG_LOGIN_GS);
                    game.Send(MsgIdEnum.MSG_CREATE_PLAYER, new CreatePlayerRequest { player_name = role, profession_id = 1 });
                    RoleId = game.Read<CreatePlayerResponse>(MsgIdEnum.MSG_CREATE_PLAYER).player_id;
                    game.Send(MsgIdEnum.MSG_ENTER_GAME, new EnterGameRequest { player_id = RoleId });
                    game.Read<EnterGameResponse>(MsgIdEnum.MSG_ENTER_GAME);
                    if (chat)
                    {
                        var c = links["chat"] = new Link(server.ChatPort);
                        c.Send(MsgIdEnum.MSG_LOGIN_CHAT_SERVER, new LoginChatServerRequest { player_id = RoleId, identifying_code = ls.identifying_code });
                        c.Read<LoginChatServerResponse>(MsgIdEnum.MSG_LOGIN_CHAT_SERVER);
                    }
                }
            }

            /// <summary>Sends on the "game" or "chat" link.</summary>
            public void Send(MsgIdEnum id, IExtensible msg, string link = "game") { links[link].Send(id, msg); }

            /// <summary>Reads frames on a link until one with this id comes (5 s at most).</summary>
            public T Read<T>(MsgIdEnum id, string link = "game") { return links[link].Read<T>(id); }

            public void Dispose() { foreach (var l in links.Values) l.Dispose(); }

            sealed class Link : IDisposable
            {
                readonly TcpClient socket = new TcpClient();
                readonly NetworkStream stream;

                public Link(int port)
                {
                    socket.Connect(IPAddress.Loopback, port);
                    stream = socket.GetStream();
                }

                public void Send(MsgIdEnum id, IExtensible msg)
                {
                    var body = new MemoryStream();
                    Serializer.NonGeneric.Serialize(body, msg);
                    byte[] b = body.ToArray();
                    var head = new byte[] { 0x7F, 0xAB, (byte)((int)id >> 8), (byte)id, (byte)(b.Length >> 24), (byte)(b.Length >> 16), (byte)(b.Length >> 8), (byte)b.Length };
                    stream.Write(head, 0, 8);
                    stream.Write(b, 0, b.Length);
                }

                public T Read<T>(MsgIdEnum id)
                {
                    var until = DateTime.UtcNow.AddSeconds(5);
                    while (true)
                    {
                        while (!stream.DataAvailable)
                        {
                            Assert.True(DateTime.UtcNow < until, "no reply " + id);
                            Thread.Sleep(20);
                        }
                        byte[] head = Bytes(8);
                        int got = (head[2] << 8) | head[3];
                        byte[] body = Bytes((head[4] << 24) | (head[5] << 16) | (head[6] << 8) | head[7]);
                        if (got == (int)id) return (T)Serializer.NonGeneric.Deserialize(typeof(T), new MemoryStream(body));
                    }
                }

                byte[] Bytes(int n)
                {
                    var b = new byte[n];
                    for (int at = 0; at < n;)
                    {
                        int r = stream.Read(b, at, n - at);
                        if (r <= 0) throw new IOException("closed");
                        at += r;
                    }
                    return b;
                }

                public void Dispose() { socket.Close(); }
            }
        }
    }
}
