using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start-up path as the program runs it: boot, login screen, account, role screen, create a role,
    /// the map's HUD, against the server stand-in in this process.</summary>
    public class StartTests
    {
        [Fact]
        public void NewAccountCreatesRoleAndReachesTheMapHud()
        {
            PlayerLoopStandIn.Reset();
            int[] ports = Enumerable.Range(0, 4).Select(_ => FreePort()).ToArray();
            var server = new StandInServer.GameServer(ports[0], ports[1], ports[2], ports[3]);
            server.Start();
            string temp = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N"));
            try
            {
                Start.Boot.BuildScene(Assets(temp, ports[0]), Path.Combine(temp, "persistent"));
                WaitFor("UI/UI_Login/Root/Panel/BtnStartGame");

                // An empty account name gets the code's own tip and no login.
                Do("click UI/UI_Login/Root/Panel/BtnLogin");
                WaitFor("UI/UI_LoginAccount/Root/Panel/BtnLogin");
                Do("click UI/UI_LoginAccount/Root/Panel/BtnLogin");
                WaitFor("UI/UI_CommonTipsAutoFly");
                Assert.Contains("UI_LoginAccount", Start.Boot.Dump());
                Assert.Empty(server.State.Accounts);

                Do("type UI/UI_LoginAccount/Root/Panel/InputAccount alice");
                Do("click UI/UI_LoginAccount/Root/Panel/BtnLogin");
                Do("click UI/UI_Login/Root/Panel/BtnStartGame");
                WaitFor("UI/UI_ChangeProfile/Root/Panel/Anchor_B/NameGroup/Input");
                Do("type UI/UI_ChangeProfile/Root/Panel/Anchor_B/NameGroup/Input Hero1");
                Do("click UI/UI_ChangeProfile/Root/Panel/Anchor_B/NameGroup/Image_Button_OK");

                string info = "UI/UI_Map/Root/Panel/M_Anchor_TL/PlayerInfo/";
                WaitFor(info + "LabelRoleName", 60);
                Assert.Equal("Hero1", Label(info + "LabelRoleName"));
                Assert.Equal(1, server.State.Accounts["alice"].Roles[0].Level);
                Assert.Equal("Lv.1", Label(info + "LabelLevel"));
            }
            finally
            {
                PlayerLoopStandIn.Reset();
                server.Stop();
                try { Directory.Delete(temp, true); } catch (IOException) { }
            }
        }

        static void Do(string line)
        {
            var output = new StringWriter();
            Start.Boot.Command(line, output);
            Assert.Equal("", output.ToString());
        }

        static void WaitFor(string path, double seconds = 30)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (GameObject.Find(path) == null || !GameObject.Find(path).activeInHierarchy)
            {
                Assert.True(DateTime.UtcNow < until, "no " + path + " on the screen:\n" + Start.Boot.Dump());
                Start.Boot.Run(0.2f);
            }
        }

        static string Label(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

        static int FreePort()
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
    }
}
