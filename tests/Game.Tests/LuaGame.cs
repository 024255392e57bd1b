using System;
using System.IO;
using System.Threading;
using LuaInterface;
using MELVERIX;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game in this process, for the tests that run Lua chunks: the boot scene's Global, the shipped config rows and
    /// texts as the game makes them, the server stand-in (the client's links connect to it as the start's do), the
    /// message service and LuaScriptMgr. Disposing drops what QGameManager.DoDestroy drops: the next test begins from
    /// nothing.
    /// </summary>
    public class LuaGame : IDisposable
    {
        public readonly StandInServer.GameServer server;
        public readonly LuaScriptMgr mgr = new LuaScriptMgr();
        readonly string persistent = Path.Combine(Path.GetTempPath(), "lua-game-" + Guid.NewGuid().ToString("N"));

        public LuaGame()
        {
            PlayerLoopStandIn.Reset();
            Application.dataPath = Path.GetFullPath(Path.Combine(RepoDir(), "Assets"));
            Application.streamingAssetsPath = Path.Combine(Application.dataPath, "StreamingAssets");
            Application.persistentDataPath = persistent;
            Directory.CreateDirectory(persistent);
            // The boot scene's Global as the start builds it: the pools the scene manager finds, the UI root.
            var global = new GameObject("Global");
            foreach (var path in new[] { "Pool/Face", "Pool/Hero", "Pool/FX", "Pool/UI/Pool/img", "UI" })
            {
                Transform parent = global.transform;
                foreach (var part in path.Split('/'))
                {
                    Transform child = parent.Find(part) ?? new GameObject(part).transform;
                    child.parent = parent;
                    parent = child;
                }
            }
            global.transform.Find("UI").gameObject.AddComponent<UIRoot>();
            QSoundManager.Instance = new GameObject("Sound").AddComponent<QSoundManager>();
            QSceneManager.Instance.Init();
            QUIManager.Instance.Init();
            int done = 0;
            QEventCenter.Event_Handler initDone = p => done |= 1 << (int)p;
            QEventCenter.Instance.RegisterEvent((int)QEventType.CORE_GAME_INIT_DONE, initDone);
            CfgManager.Init();
            QLanguage.Init();
            Pump(() => done == 6);
            QEventCenter.Instance.UnregisterEvent((int)QEventType.CORE_GAME_INIT_DONE, initDone);
            server = Server();
            QMessageService.Instance.Init();
            mgr.Init();
            LuaDLL.luaL_dostring(mgr.lua.L, "function run(chunk) assert(load(chunk))() end");
        }

        public void Dispose()
        {
            QFirstCombat.DestroyInstance();
            mgr.Destroy();
            QGameManager.Instance = null;
            QResourceManager.Instance = null;
            QMessageService.Instance.Destroy();
            QMessageService.Instance.Cleanup();
            server.Stop();
            QYGameDataManager.Destroy();
            QGameModeManager.Destroy();
            QVirtualBattleData.Destroy();
            QFriendData.Destroy();
            QLoginData.Destroy();
            QUIManager.Destroy();
            QSceneManager.Destroy();
            CfgManager.Destroy();
            QEventCenter.Destroy();
            PlayerLoopStandIn.Reset();
            try { Directory.Delete(persistent, true); } catch (IOException) { }
        }

        static string RepoDir([System.Runtime.CompilerServices.CallerFilePath] string file = null)
        {
            return Path.Combine(Path.GetDirectoryName(file), "..", "..");
        }

        /// <summary>The server stand-in on free ports of this machine, started.</summary>
        public static StandInServer.GameServer Server()
        {
            var server = new StandInServer.GameServer(Play.FreePort(), Play.FreePort(), Play.FreePort(), Play.FreePort());
            server.Start();
            return server;
        }

        /// <summary>Runs frames as QGameManager.Update does (event timers, then message routing) until done.</summary>
        public static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 1000 && !done(); i++)
            {
                PlayerLoopStandIn.RunFrame(0.02f);
                QEventCenter.Instance.Update();
                QMessageService.Instance.Update();
                Thread.Sleep(5);
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>Runs a chunk; its Lua error is thrown as LuaScriptException.</summary>
        public void Run(string chunk)
        {
            mgr.CallLuaFunction("run", chunk);
        }

        /// <summary>The game link logged in as a role of the stand-in, as the login leaves it.</summary>
        public StandInServer.State.Role EnterGame(string account = "alice", string role = "Hero1")
        {
            var a = server.State.Login(account);
            var r = server.State.CreateRole(a, role, 1);
            bool up = false, entered = false;
            QEventCenter.Event_Handler onStatus = p => up |= (QNetworkConnectState)p == QNetworkConnectState.GAME_SERVER_CONNECTED;
            QMessageService.Message_Handler onEnter = m => entered = true;
            QEventCenter.Instance.RegisterEvent((int)QEventType.CORE_CONNECTION_STATUS, onStatus);
            QMessageService.Instance.RegisterMsg((int)MsgIdEnum.MSG_ENTER_GAME, onEnter);
            QMessageService.Instance.ConnectServer(QMessageService.GAME, "127.0.0.1", server.GamePort);
            Pump(() => up);
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_LOGIN_GS, new LoginGsRequest { account_id = a.Id, identifying_code = a.Code.ToString() });
            QMessageService.Instance.SendLogicMsg((int)MsgIdEnum.MSG_ENTER_GAME, new EnterGameRequest { player_id = r.Id });
            Pump(() => entered);
            QEventCenter.Instance.UnregisterEvent((int)QEventType.CORE_CONNECTION_STATUS, onStatus);
            QMessageService.Instance.UnregisterMsg((int)MsgIdEnum.MSG_ENTER_GAME, onEnter);
            return r;
        }
    }
}
