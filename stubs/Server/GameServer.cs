// Stand-in for the game's servers: listeners and framing. See Program.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ProtoBuf;

namespace StandInServer
{
    /// <summary>One client connection: reads frames, hands each to the handlers, writes the replies.</summary>
    public class Session
    {
        public const ushort Magic = 0x7FAB;
        public readonly string Kind;
        public State.Account Account;
        public State.Role Role;
        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly object sendLock = new object();

        public Session(string kind, TcpClient client)
        {
            Kind = kind;
            this.client = client;
            stream = client.GetStream();
        }

        public void Send(int id, IExtensible msg)
        {
            var body = new MemoryStream();
            Serializer.NonGeneric.Serialize(body, msg);
            byte[] b = body.ToArray();
            var head = new byte[8];
            head[0] = Magic >> 8; head[1] = Magic & 0xFF;
            head[2] = (byte)(id >> 8); head[3] = (byte)id;
            head[4] = (byte)(b.Length >> 24); head[5] = (byte)(b.Length >> 16); head[6] = (byte)(b.Length >> 8); head[7] = (byte)b.Length;
            lock (sendLock)
            {
                stream.Write(head, 0, 8);
                stream.Write(b, 0, b.Length);
                stream.Flush();
            }
        }

        public void Run(Handlers handlers)
        {
            handlers.Opened(this);
            try
            {
                var head = new byte[8];
                while (ReadFully(head))
                {
                    int magic = (head[0] << 8) | head[1];
                    int id = (head[2] << 8) | head[3];
                    int len = (head[4] << 24) | (head[5] << 16) | (head[6] << 8) | head[7];
                    if (magic != Magic || len < 0 || len > 1048575) break;
                    var body = new byte[len];
                    if (!ReadFully(body)) break;
                    handlers.Handle(this, id, body);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally { client.Close(); handlers.Closed(this); }
        }

        public void Close() { client.Close(); }

        private bool ReadFully(byte[] buf)
        {
            int n = 0;
            while (n < buf.Length)
            {
                int r = stream.Read(buf, n, buf.Length - n);
                if (r <= 0) return false;
                n += r;
            }
            return true;
        }
    }

    public class GameServer
    {
        public readonly int HttpPort, LoginPort, GamePort, ChatPort;
        public readonly State State = new State();
        private readonly Handlers handlers;
        private readonly List<TcpListener> listeners = new List<TcpListener>();
        private HttpListener http;

        public GameServer(int httpPort, int loginPort, int gamePort, int chatPort)
        {
            HttpPort = httpPort; LoginPort = loginPort; GamePort = gamePort; ChatPort = chatPort;
            handlers = new Handlers(State);
        }

        public void Start()
        {
            Listen("login", LoginPort);
            Listen("game", GamePort);
            Listen("chat", ChatPort);
            http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
            http.Start();
            new Thread(ServeHttp) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            foreach (var l in listeners) l.Stop();
            http?.Close();
            handlers.CloseAll();
        }

        private void Listen(string kind, int port)
        {
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            listeners.Add(l);
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var c = l.AcceptTcpClient();
                        var s = new Session(kind, c);
                        new Thread(() => s.Run(handlers)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        // The resource server: version, server list and notice, as QResourceManager and QResourceLoader read them.
        private void ServeHttp()
        {
            while (http.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = http.GetContext(); } catch (Exception) { return; }
                string path = ctx.Request.Url.AbsolutePath.Trim('/');
                string body;
                int status = 200;
                switch (path)
                {
                    case "version": body = VersionJson(ctx.Request.QueryString["version"]); break;
                    case "server": body = ServerListJson(); break;
                    case "notice": body = State.Notice; break;
                    default: status = 404; body = "not found"; break;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private string VersionJson(string clientVersion)
        {
            // The client's own version is offered back, so no app download is asked for.
            string v = string.IsNullOrEmpty(clientVersion) ? "1" : clientVersion;
            var d = new Dictionary<string, string>
            {
                { "appVersion", v }, { "androidPath", "" }, { "serverListVersion", "1" }, { "noticeVersion", "1" },
                { "resourceVersion", "0" }, { "resourcePath", "" },
                { "currentTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }, { "Enable", "1" }
            };
            return System.Text.Json.JsonSerializer.Serialize(d);
        }

        private string ServerListJson()
        {
            var list = new[]
            {
                new
                {
                    areaname = "Local", group = 1,
                    serverinfo = new[]
                    {
                        new
                        {
                            id = 1, name = State.ServerName, name1 = State.ServerName, state = 1, openTime = State.OpenTime.ToString("yyyy-MM-dd HH:mm:ss"),
                            loginServerIp = "127.0.0.1", loginServerPort = LoginPort,
                            gameServerIp = "127.0.0.1", gameServerPort = GamePort,
                            chatServerIp = "127.0.0.1", chatServerPort = ChatPort,
                            rechargePort = 0, imagePort = 0, areaName = "Local", group = 1
                        }
                    }
                }
            };
            return System.Text.Json.JsonSerializer.Serialize(list);
        }
    }
}
